/*
 * Main window of a Windows Forms tool that records checks of pressure instruments: it holds
 * pressure-range tables, validates the fields that describe two instruments, and saves and reloads
 * its data as XML. The equipment, user and organisation grids are each written to their own XML
 * file, with an embedded schema, in the folder typed into DBPathTxt, and are read back row by row
 * into the same grids. The measurement grid and the protocol header fields go to the folder in
 * _workPath instead. UpdateSPSerNumList, UpdateUsersBoxList and UpdatePSOrgAddr copy grid cells
 * into combo boxes as they stand at the time of the call, so they belong after the matching Open
 * method. ScanDBPath proposes the next protocol number from the numeric subfolders of the database
 * folder, and RebuildMeasHeader reshapes the measurement grid for the chosen output signal and
 * pressure unit, discarding its rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telrofen.Properties;

namespace Telrofen
{
  public partial class MainForm : Form
  {
    private readonly List<byte[]> _respList = new List<byte[]>();
    private readonly SerialPort _port = new SerialPort();
    private Connect EtalonDevice = new Connect();
    /// <summary>
    /// Table of 24 rows, each a pair whose first value is below the second, e.g. row 0 is -100..100
    /// and row 9 is 0..100; the first value is either -100 or 0.
    /// </summary>
    private readonly int[,] _pressRangeAcc0p015 = new[,]
    {
      {
        -100,
        100
      },
      {
        -100,
        160
      },
      {
        -100,
        250
      },
      {
        -100,
        400
      },
      {
        -100,
        600
      },
      {
        -100,
        1000
      },
      {
        -100,
        1600
      },
      {
        -100,
        2500
      },
      {
        -100,
        25000
      },
      {
        0,
        100
      },
      {
        0,
        160
      },
      {
        0,
        250
      },
      {
        0,
        400
      },
      {
        0,
        600
      },
      {
        0,
        1000
      },
      {
        0,
        1600
      },
      {
        0,
        2500
      },
      {
        0,
        4000
      },
      {
        0,
        6000
      },
      {
        0,
        10000
      },
      {
        0,
        16000
      },
      {
        0,
        25000
      },
      {
        0,
        40000
      },
      {
        0,
        60000
      }
    };

    /// <summary>
    /// Table of 25 pairs in the same layout; rows with a lower value of 0 and of -100 are
    /// interleaved rather than grouped, so a row's position says nothing about its sign.
    /// </summary>
    private readonly int[,] _pressRangeAcc0p025 = new[,]
    {
      {
        -100,
        100
      },
      {
        -100,
        160
      },
      {
        -100,
        250
      },
      {
        -100,
        600
      },
      {
        -100,
        0
      },
      {
        0,
        100
      },
      {
        0,
        160
      },
      {
        0,
        250
      },
      {
        0,
        400
      },
      {
        0,
        600
      },
      {
        -100,
        1000
      },
      {
        -100,
        2500
      },
      {
        -100,
        4000
      },
      {
        -100,
        6000
      },
      {
        -100,
        25000
      },
      {
        0,
        1000
      },
      {
        0,
        1600
      },
      {
        0,
        2500
      },
      {
        0,
        4000
      },
      {
        0,
        6000
      },
      {
        0,
        10000
      },
      {
        0,
        16000
      },
      {
        0,
        25000
      },
      {
        0,
        40000
      },
      {
        0,
        60000
      }
    };

    /// <summary>
    /// Table of 37 pairs that also includes symmetric ranges such as -16..16 and ranges up to
    /// 0..250000; _pressRangeAcc0p1 and _pressRangeAcc0p2 below hold the same 37 rows in the same
    /// order.
    /// </summary>
    private readonly int[,] _pressRangeAcc0p05 = new[,]
    {
      {
        -16,
        16
      },
      {
        -20,
        20
      },
      {
        -40,
        40
      },
      {
        -60,
        60
      },
      {
        -100,
        0
      },
      {
        -100,
        60
      },
      {
        -100,
        100
      },
      {
        -100,
        160
      },
      {
        -100,
        250
      },
      {
        -100,
        600
      },
      {
        -100,
        1000
      },
      {
        -100,
        2500
      },
      {
        -100,
        4000
      },
      {
        -100,
        6000
      },
      {
        -100,
        25000
      },
      {
        0,
        16
      },
      {
        0,
        25
      },
      {
        0,
        40
      },
      {
        0,
        60
      },
      {
        0,
        100
      },
      {
        0,
        160
      },
      {
        0,
        250
      },
      {
        0,
        400
      },
      {
        0,
        600
      },
      {
        0,
        1000
      },
      {
        0,
        1600
      },
      {
        0,
        2500
      },
      {
        0,
        4000
      },
      {
        0,
        6000
      },
      {
        0,
        10000
      },
      {
        0,
        16000
      },
      {
        0,
        25000
      },
      {
        0,
        40000
      },
      {
        0,
        60000
      },
      {
        0,
        100000
      },
      {
        0,
        160000
      },
      {
        0,
        250000
      }
    };

    /// <summary>
    /// Same 37 pairs as _pressRangeAcc0p05, row for row.
    /// </summary>
    private readonly int[,] _pressRangeAcc0p1 = new[,]
    {
      {
        -16,
        16
      },
      {
        -20,
        20
      },
      {
        -40,
        40
      },
      {
        -60,
        60
      },
      {
        -100,
        0
      },
      {
        -100,
        60
      },
      {
        -100,
        100
      },
      {
        -100,
        160
      },
      {
        -100,
        250
      },
      {
        -100,
        600
      },
      {
        -100,
        1000
      },
      {
        -100,
        2500
      },
      {
        -100,
        4000
      },
      {
        -100,
        6000
      },
      {
        -100,
        25000
      },
      {
        0,
        16
      },
      {
        0,
        25
      },
      {
        0,
        40
      },
      {
        0,
        60
      },
      {
        0,
        100
      },
      {
        0,
        160
      },
      {
        0,
        250
      },
      {
        0,
        400
      },
      {
        0,
        600
      },
      {
        0,
        1000
      },
      {
        0,
        1600
      },
      {
        0,
        2500
      },
      {
        0,
        4000
      },
      {
        0,
        6000
      },
      {
        0,
        10000
      },
      {
        0,
        16000
      },
      {
        0,
        25000
      },
      {
        0,
        40000
      },
      {
        0,
        60000
      },
      {
        0,
        100000
      },
      {
        0,
        160000
      },
      {
        0,
        250000
      }
    };

    /// <summary>
    /// Same 37 pairs as _pressRangeAcc0p05, row for row.
    /// </summary>
    private readonly int[,] _pressRangeAcc0p2 = new[,]
    {
      {
        -16,
        16
      },
      {
        -20,
        20
      },
      {
        -40,
        40
      },
      {
        -60,
        60
      },
      {
        -100,
        0
      },
      {
        -100,
        60
      },
      {
        -100,
        100
      },
      {
        -100,
        160
      },
      {
        -100,
        250
      },
      {
        -100,
        600
      },
      {
        -100,
        1000
      },
      {
        -100,
        2500
      },
      {
        -100,
        4000
      },
      {
        -100,
        6000
      },
      {
        -100,
        25000
      },
      {
        0,
        16
      },
      {
        0,
        25
      },
      {
        0,
        40
      },
      {
        0,
        60
      },
      {
        0,
        100
      },
      {
        0,
        160
      },
      {
        0,
        250
      },
      {
        0,
        400
      },
      {
        0,
        600
      },
      {
        0,
        1000
      },
      {
        0,
        1600
      },
      {
        0,
        2500
      },
      {
        0,
        4000
      },
      {
        0,
        6000
      },
      {
        0,
        10000
      },
      {
        0,
        16000
      },
      {
        0,
        25000
      },
      {
        0,
        40000
      },
      {
        0,
        60000
      },
      {
        0,
        100000
      },
      {
        0,
        160000
      },
      {
        0,
        250000
      }
    };

    /// <summary>
    /// Folder that the measure.xml and protocol.xml methods join with their file names; it must
    /// hold a folder path before any of them runs.
    /// </summary>
    private string _workPath;
    /// <summary>
    /// Receives the protocol number proposed by ScanDBPath.
    /// </summary>
    private string _lastProtoNum;
    /// <summary>
    /// Starts as an empty array rather than null.
    /// </summary>
    private byte[] _respBuf = new byte[0];
    private bool _valid;
    private double _pressRealVal;
    private double _sigRealVal;
    private int _pressRealUnit;
    private int _sigRealUnit;
    private int _timerDiv;
    private int _needIdentificate;
    private int _recToLoadCnt;
    private int _identificate_cntr;
    private LoadForm _loadDataForm;
    private int kadr;

    private IContainer components;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private TabPage tabPage2;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel toolStripStatusLabel1;
    private Button SaveSettings;
    private GroupBox groupBox5;
    private GroupBox groupBox2;
    private Button BrowseDBBtn;
    private TextBox DBPathTxt;
    private Label label6;
    private GroupBox groupBox4;
    private GroupBox groupBox3;
    private ComboBox SPModelBox;
    private Label SPModelLabel;
    private GroupBox groupBox1;
    private Label SPAddictLabel;
    private RichTextBox SPAddictTxt;
    private ComboBox SPRangeBox;
    private Label SPRangeLabel;
    private Button SPSaveBtn;
    private Button ConnectBtn;
    private TextBox HumTxt;
    private Label HumLabel;
    private TextBox AmbTemp;
    private Label AmbTempLabel;
    private TextBox AtmPressTxt;
    private Label AtmPressLabel;
    private ComboBox SPAccBox;
    private Label SPAccLabel;
    private Label label15;
    private Label label13;
    private Label label14;
    private GroupBox groupBox8;
    private GroupBox groupBox7;
    private GroupBox groupBox10;
    private GroupBox groupBox9;
    private ComboBox SPSerNumBox;
    private Label SPSerNumLabel;
    private TextBox PSSerNumBox;
    private Label PSSerNumLabel;
    private TextBox PSRegNumBox;
    private Label PSRegNumLabel;
    private Label PSProbLabel;
    private Label PSVisualLabel;
    private ComboBox PSProbBox;
    private ComboBox PSVisualBox;
    private Label PSModelLabel;
    private DataGridView MeasureGrid;
    private Label ReleaseTxt;
    private Label label5;
    private Button MakeReportBtn;
    private Label PSOrgLabel;
    private Label PSAccLabel;
    private Label PSRngLabel;
    private Label PSMetodLabel;
    private RichTextBox PSMetodTxt;
    private Button GetValBtn;
    private Button LoadDataBtn;
    private Label RepDateLabel;
    private DateTimePicker RepDatePicker;
    private Button LoadBDBtn;
    private Button UserDelBtn;
    private DataGridView UserBaseGrid;
    private Button EquipDelBtn;
    private DataGridView SPBaseGrid;
    private Label label29;
    private RichTextBox HeaderTxtBox;
    private TextBox ProtNumBox;
    private Label ProtNumLabel;
    private ComboBox UsersBox;
    private Label UsersLabel;
    private GroupBox groupBox6;
    private ComboBox BaudRateList;
    private ComboBox PortList;
    private Label label4;
    private Label label3;
    private ComboBox PSSignalBox;
    private Label PSSignalLabel;
    private Label label32;
    private TextBox PSMaxRngBox;
    private TextBox PSMinRngBox;
    private Button RestartBtn;
    private Label label34;
    private TextBox PSAccBox;
    private Button EquipSaveBtn;
    private Button EquipCnclBtn;
    private Button UserSaveBtn;
    private Button UserCnclBtn;
    private Button UserAddBtn;
    private Button MeasClearBtn;
    private Button DivRangeBtn;
    private TextBox PointsNumBox;
    private Label PointsNumLabel;
    private System.Windows.Forms.Timer MainTimer;
    private ComboBox PressUnitsBox;
    private Label PressUnitsLabel;
    private Button OpenReportBtn;
    private Button CalcDiffBtn;
    private ComboBox PSTypeBox;
    private Label PSTypeLabel;
    private Label PressValLabel;
    private Label label1;
    private Label SigValLabel;
    private Label label7;
    private GroupBox groupBox11;
    private Button OrgAddBtn;
    private Button OrgCnclBtn;
    private Button OrgSaveBtn;
    private Button OrgDelBtn;
    private DataGridView OrgGrid;
    private ComboBox PSOrgTxt;
    private Label PSAddrLabel;
    private RichTextBox PSAddrTxt;
    private Label label9;
    private TextBox VoltTxt;
    private Label label8;
    private DataGridViewTextBoxColumn Org;
    private DataGridViewTextBoxColumn Addr;
    private DataGridViewTextBoxColumn PersName;
    private DataGridViewTextBoxColumn Position;
    private Label PSBrandLabel;
    private TextBox PSBrandTxt;
    private TextBox PSModelTxt;
    private DataGridViewTextBoxColumn SerNum;
    private DataGridViewTextBoxColumn Model;
    private DataGridViewTextBoxColumn AccurClass;
    private DataGridViewTextBoxColumn Range;
    private DataGridViewTextBoxColumn InModel;
    private DataGridViewTextBoxColumn InAcc;
    private DataGridViewTextBoxColumn InRange;
    private DataGridViewTextBoxColumn RegNum;
    private TextBox SPRegNumBox;
    private Label label2;
    private DataGridViewTextBoxColumn NomVal;
    private DataGridViewTextBoxColumn SigNomVal;
    private DataGridViewTextBoxColumn RealDirVal;
    private DataGridViewTextBoxColumn DirVal;
    private DataGridViewTextBoxColumn DirDiff;
    private DataGridViewTextBoxColumn RealRevVal;
    private DataGridViewTextBoxColumn RevVal;
    private DataGridViewTextBoxColumn RevDiff;
    private DataGridViewTextBoxColumn Vari;
    private Button FindPortBtn;
    private System.Windows.Forms.Timer driver_timer;
    private Button button1;
    private CheckBox checkBoxCalibrovka;
    private CheckBox checkBoxPoverka;

    public MainForm()
    {
      // Builds the designer controls declared above, so every control field is used only after
      // this call.
      InitializeComponent();
    }

    /// <summary>
    /// Accepts only characters that char.IsNumber allows, '-', '.' and ','. An empty string passes
    /// because the loop never runs. "1.5" and "-3" also pass, so callers still need a real parse;
    /// ScanDBPath pairs this with int.TryParse, which rejects "1.5" but accepts "-3".
    /// </summary>
    private static bool IsNumberString(string input)
    {
      foreach (var c in input)
      {
        // char.IsNumber also accepts Unicode numerals beyond 0-9, such as superscript digits.
        if (!char.IsNumber(c) && c != '-' && c != '.' && c != ',')
          return false;
      }
      return true;
    }

    /// <summary>
    /// Returns the deviation as a percentage of the span. With nominal = 10, measured = 10.05 and
    /// span = 100, the result is 0.05. A span of 0 gives infinity or NaN, not an exception.
    /// </summary>
    private static double PercentDiff(double nominal, double measured, double span)
    {
      return (measured - nominal) / span * 100.0;
    }

    /// <summary>
    /// Checks the reference-instrument fields in a fixed order (serial number, model, accuracy
    /// class, range) and reports only the first empty one in a message box. Only emptiness is
    /// checked, so a value of spaces passes.
    /// </summary>
    private bool CheckSPValues()
    {
      if (SPSerNumBox.Text.Length == 0)
      {
        MessageBox.Show("Введите заводской номер прибора!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (SPModelBox.Text.Length == 0)
      {
        MessageBox.Show("Выберете модель прибора!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (SPAccBox.Text.Length == 0)
      {
        MessageBox.Show("Выберете класс точности!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      // The last test is inverted: a filled range field ends the method with true, and an empty
      // one falls through to the message.
      if (SPRangeBox.Text.Length != 0)
        return true;
      MessageBox.Show("Выберете диапазон!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      return false;
    }

    /// <summary>
    /// Checks the fields of the instrument under test in a fixed order and stops at the first empty
    /// one with a message box and false. Text is not checked for numbers here, so "abc" passes as a
    /// range bound.
    /// </summary>
    private bool CheckPSValues()
    {
      if (PSSerNumBox.Text.Length == 0)
      {
        MessageBox.Show("Введите заводской номер поверяемого прибора!", "Ошибка", MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
        return false;
      }
      if (PSRegNumBox.Text.Length == 0)
      {
        MessageBox.Show("Выберете номер в госреестре!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (PSBrandTxt.Text.Length == 0)
      {
        MessageBox.Show("Укажите производителя!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      if (PSModelTxt.Text.Length == 0)
      {
        MessageBox.Show("Введите наименование поверяемого прибора!", "Ошибка", MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
        return false;
      }
      if (PSAccBox.Text.Length == 0)
      {
        MessageBox.Show("Введите класс поверяемого прибора!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      // Both range bounds are required; either one being empty fails the check.
      if ((PSMinRngBox.Text.Length == 0) || (PSMaxRngBox.Text.Length == 0))
      {
        MessageBox.Show("Введите диапазон поверяемого прибора!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      // Same inverted last test as in CheckSPValues: a chosen type returns true at once.
      if (PSTypeBox.Text.Length != 0)
        return true;
      MessageBox.Show("Не выбран тип прибора!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      return false;
    }

    /// <summary>
    /// Copies the equipment grid into a DataTable named "equipment" with one string-typed column
    /// per grid column, named after the grid column's Name. It then writes it with the schema to
    /// equip.xml in the database folder, overwriting an existing file.
    /// </summary>
    private void SaveEquipXML()
    {
      var dataTable = new DataTable("equipment");
      for (var index = 0; index < SPBaseGrid.ColumnCount; ++index)
        dataTable.Columns.Add(SPBaseGrid.Columns[index].Name, typeof (string));
      var count = SPBaseGrid.Columns.Count;
      foreach (DataGridViewRow row in SPBaseGrid.Rows)
      {
        var dataRow = dataTable.NewRow();
        // Cells are copied by position, so the DataTable columns line up with the grid columns
        // only because both loops run in the same column order.
        for (var index = 0; index <= count - 1; ++index)
          dataRow[index] = row.Cells[index].Value;
        dataTable.Rows.Add(dataRow);
      }
      // Writing the schema lets OpenEquipXML rebuild the same columns before it reads the rows.
      dataTable.WriteXml(DBPathTxt.Text + "\\equip.xml", XmlWriteMode.WriteSchema);
    }

    /// <summary>
    /// Reloads equip.xml into the equipment grid. A missing file or one that fails to read leaves
    /// the grid untouched and shows nothing.
    /// </summary>
    private void OpenEquipXML()
    {
      var path = DBPathTxt.Text + "\\equip.xml";
      if (!File.Exists(path))
        return;
      var dataTable = new DataTable("equipment");
      try
      {
        // The schema is read first so the table gets the saved columns. ReadXml on a table without
        // columns would have nowhere to put the values.
        dataTable.ReadXmlSchema(path);
        dataTable.ReadXml(path);
      }
      catch
      {
        return;
      }
      // The grid is cleared only after the file has read without error, so a damaged file never
      // wipes the current rows.
      SPBaseGrid.Rows.Clear();
      // Rows are added from ItemArray by position, so the file's column order must match the
      // grid's current column order. A file with more columns than the grid makes Rows.Add fail.
      for (var index = 0; index < dataTable.Rows.Count; ++index)
        SPBaseGrid.Rows.Add(dataTable.Rows[index].ItemArray);
    }

    /// <summary>
    /// Same DataTable round trip as SaveEquipXML, for the user grid, written to users.xml in the
    /// database folder.
    /// </summary>
    private void SaveUsersXML()
    {
      var dataTable = new DataTable("users");
      for (var index = 0; index < UserBaseGrid.ColumnCount; ++index)
        dataTable.Columns.Add(UserBaseGrid.Columns[index].Name, typeof (string));
      var count = UserBaseGrid.Columns.Count;
      foreach (DataGridViewRow row in UserBaseGrid.Rows)
      {
        var dataRow = dataTable.NewRow();
        for (var index = 0; index <= count - 1; ++index)
          dataRow[index] = row.Cells[index].Value;
        dataTable.Rows.Add(dataRow);
      }
      dataTable.WriteXml(DBPathTxt.Text + "\\users.xml", XmlWriteMode.WriteSchema);
    }

    /// <summary>
    /// Reloads users.xml into the user grid, returning silently when the file is absent or
    /// unreadable, as OpenEquipXML does.
    /// </summary>
    private void OpenUsersXML()
    {
      var path = DBPathTxt.Text + "\\users.xml";
      if (!File.Exists(path))
        return;
      var dataTable = new DataTable("users");
      try
      {
        dataTable.ReadXmlSchema(path);
        dataTable.ReadXml(path);
      }
      catch
      {
        return;
      }
      // Cleared only after a successful read, so a bad file keeps the rows already shown.
      UserBaseGrid.Rows.Clear();
      for (var index = 0; index < dataTable.Rows.Count; ++index)
        UserBaseGrid.Rows.Add(dataTable.Rows[index].ItemArray);
    }

    /// <summary>
    /// Same DataTable round trip for the organisation grid, written to orgs.xml in the database
    /// folder.
    /// </summary>
    private void SaveOrgsXML()
    {
      var dataTable = new DataTable("orgs");
      for (var index = 0; index < OrgGrid.ColumnCount; ++index)
        dataTable.Columns.Add(OrgGrid.Columns[index].Name, typeof (string));
      var count = OrgGrid.Columns.Count;
      foreach (DataGridViewRow row in OrgGrid.Rows)
      {
        var dataRow = dataTable.NewRow();
        for (var index = 0; index <= count - 1; ++index)
          dataRow[index] = row.Cells[index].Value;
        dataTable.Rows.Add(dataRow);
      }
      dataTable.WriteXml(DBPathTxt.Text + "\\orgs.xml", XmlWriteMode.WriteSchema);
    }

    /// <summary>
    /// Reloads orgs.xml into the organisation grid, with the same silent return on a missing or
    /// unreadable file.
    /// </summary>
    private void OpenOrgsXML()
    {
      var path = DBPathTxt.Text + "\\orgs.xml";
      if (!File.Exists(path))
        return;
      var dataTable = new DataTable("orgs");
      try
      {
        dataTable.ReadXmlSchema(path);
        dataTable.ReadXml(path);
      }
      catch
      {
        return;
      }
      OrgGrid.Rows.Clear();
      for (var index = 0; index < dataTable.Rows.Count; ++index)
        OrgGrid.Rows.Add(dataTable.Rows[index].ItemArray);
    }

    /// <summary>
    /// Same DataTable round trip for the measurement grid, but the file goes to the _workPath
    /// folder rather than the database folder. Numeric cells are stored as strings, which
    /// OpenMeasureXML converts back.
    /// </summary>
    private void SaveMeasureXML()
    {
      var dataTable = new DataTable("measure");
      for (var index = 0; index < MeasureGrid.ColumnCount; ++index)
        dataTable.Columns.Add(MeasureGrid.Columns[index].Name, typeof (string));
      var count = MeasureGrid.Columns.Count;
      foreach (DataGridViewRow row in MeasureGrid.Rows)
      {
        var dataRow = dataTable.NewRow();
        for (var index = 0; index <= count - 1; ++index)
          dataRow[index] = row.Cells[index].Value;
        dataTable.Rows.Add(dataRow);
      }
      dataTable.WriteXml(_workPath + "\\measure.xml", XmlWriteMode.WriteSchema);
    }

    /// <summary>
    /// Reloads measure.xml from the _workPath folder. Unlike the other Open methods, a read failure
    /// is shown to the user, and the method then returns with the grid unchanged.
    /// </summary>
    private void OpenMeasureXML()
    {
      var path = _workPath + "\\measure.xml";
      if (!File.Exists(path))
        return;
      var dataTable = new DataTable("measure");
      try
      {
        dataTable.ReadXmlSchema(path);
        dataTable.ReadXml(path);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }
      MeasureGrid.Rows.Clear();
      for (var index = 0; index < dataTable.Rows.Count; ++index)
      {
        // Each new row is appended at the end, which is why the conversion loop below addresses
        // the row at RowCount - 1.
        MeasureGrid.Rows.Add(dataTable.Rows[index].ItemArray);
        // Every loaded cell is turned back into a double. A ',' is replaced by '.', then parsed
        // with the invariant culture, so "12,5" and "12.5" both become 12.5 whatever the system
        // locale. An empty cell stays empty; non-numeric text throws.
        for (var columnIndex = 0; columnIndex < MeasureGrid.ColumnCount; ++columnIndex)
          if (!(MeasureGrid.Rows[MeasureGrid.RowCount - 1].Cells[columnIndex].Value is DBNull))
            MeasureGrid.Rows[MeasureGrid.RowCount - 1].Cells[columnIndex].Value =
              Convert.ToDouble(
                MeasureGrid.Rows[MeasureGrid.RowCount - 1].Cells[columnIndex].Value.ToString().Replace(",", "."),
                CultureInfo.InvariantCulture);
      }
      // The point count is set from the rows that were loaded. With rows 0..4 loaded it becomes
      // "5", and with an empty file it becomes "0".
      PointsNumBox.Text = dataTable.Rows.Count.ToString();
    }

    /// <summary>
    /// Saves the protocol header through XmlSerializer to protocol.xml in _workPath, replacing any
    /// existing file. Text fields are stored as their text, and list-only combo boxes as their
    /// SelectedIndex (-1 when nothing is chosen). OpenProtoXML can restore those indexes correctly
    /// only while the lists hold the same items in the same order.
    /// </summary>
    private void SaveProtoXML()
    {
      var protocolFields = new ProtocolFields();
      var xmlSerializer = new XmlSerializer(typeof (ProtocolFields));
      TextWriter textWriter = new StreamWriter(_workPath + "\\protocol.xml");
      // Version is always written as "1"; OpenProtoXML does not read it back.
      protocolFields.Version = "1";
      protocolFields.Num = ProtNumBox.Text;
      protocolFields.AmbTemp = AmbTemp.Text;
      protocolFields.AtmPress = AtmPressTxt.Text;
      protocolFields.Hum = HumTxt.Text;
      protocolFields.PressUnits = PressUnitsBox.SelectedIndex;
      protocolFields.PSAcc = PSAccBox.Text;
      protocolFields.PSMaxRng = PSMaxRngBox.Text;
      protocolFields.PSMetod = PSMetodTxt.Text;
      protocolFields.PSMinRng = PSMinRngBox.Text;
      protocolFields.PSModel = PSModelTxt.Text;
      protocolFields.PSBrand = PSBrandTxt.Text;
      protocolFields.PSOrg = PSOrgTxt.Text;
      protocolFields.PSAddr = PSAddrTxt.Text;
      protocolFields.PSProb = PSProbBox.Text;
      protocolFields.PSRegNum = PSRegNumBox.Text;
      protocolFields.PSSerNum = PSSerNumBox.Text;
      protocolFields.PSSignal = PSSignalBox.SelectedIndex;
      protocolFields.PSType = PSTypeBox.SelectedIndex;
      protocolFields.PSVisual = PSVisualBox.Text;
      protocolFields.SPAcc = SPAccBox.SelectedIndex;
      protocolFields.SPAddict = SPAddictTxt.Text;
      protocolFields.SPModel = SPModelBox.SelectedIndex;
      protocolFields.SPRange = SPRangeBox.SelectedIndex;
      protocolFields.SPSerNum = SPSerNumBox.Text;
      protocolFields.SPRegNum = SPRegNumBox.Text;
      protocolFields.User = UsersBox.Text;
      protocolFields.RepDate = RepDatePicker.Value;
      xmlSerializer.Serialize(textWriter, protocolFields);
      // Closing flushes the StreamWriter; without it the file could be left empty or cut short.
      textWriter.Close();
    }

    /// <summary>
    /// Restores the protocol header written by SaveProtoXML, field by field, into the same
    /// controls. If the file is missing, a message box is shown and no control changes.
    /// </summary>
    private void OpenProtoXML()
    {
      var protocolFields = new ProtocolFields();
      if (File.Exists(_workPath + "\\protocol.xml"))
      {
        var xmlSerializer = new XmlSerializer(typeof (ProtocolFields));
        ProtocolFields fields;
        // The file is closed as soon as it is read, even when a field below throws.
        using (TextReader textReader = new StreamReader(_workPath + "\\protocol.xml"))
          fields = xmlSerializer.Deserialize(textReader) as ProtocolFields;
        ProtNumBox.Text = fields.Num;
        AmbTemp.Text = fields.AmbTemp;
        AtmPressTxt.Text = fields.AtmPress;
        HumTxt.Text = fields.Hum;
        // Setting SelectedIndex to -1 clears the selection. An index at or beyond the list's item
        // count throws ArgumentOutOfRangeException, and so do the other index assignments below.
        PressUnitsBox.SelectedIndex = fields.PressUnits;
        PSAccBox.Text = fields.PSAcc;
        PSMaxRngBox.Text = fields.PSMaxRng;
        PSMetodTxt.Text = fields.PSMetod;
        PSMinRngBox.Text = fields.PSMinRng;
        PSModelTxt.Text = fields.PSModel;
        PSBrandTxt.Text = fields.PSBrand;
        PSOrgTxt.Text = fields.PSOrg;
        PSAddrTxt.Text = fields.PSAddr;
        PSProbBox.Text = fields.PSProb;
        PSRegNumBox.Text = fields.PSRegNum;
        PSSerNumBox.Text = fields.PSSerNum;
        PSSignalBox.SelectedIndex = fields.PSSignal;
        PSTypeBox.SelectedIndex = fields.PSType;
        PSVisualBox.Text = fields.PSVisual;
        SPSerNumBox.Text = fields.SPSerNum;
        SPModelBox.SelectedIndex = fields.SPModel;
        SPAccBox.SelectedIndex = fields.SPAcc;
        SPRangeBox.SelectedIndex = fields.SPRange;
        SPAddictTxt.Text = fields.SPAddict;
        SPRegNumBox.Text = fields.SPRegNum;
        UsersBox.Text = fields.User;
        // DateTimePicker.Value throws when the date lies outside MinDate..MaxDate. XmlSerializer
        // leaves RepDate at DateTime.MinValue when the element is missing, which is below the
        // picker's minimum.
        RepDatePicker.Value = fields.RepDate;
      }
      else
      {
        MessageBox.Show("Не удается открыть protocol.xml!", "Ошибка", MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Rebuilds the serial-number list from cell 0 of every equipment row, in grid order, so it
    /// reflects the grid only as of this call.
    /// </summary>
    private void UpdateSPSerNumList()
    {
      SPSerNumBox.Items.Clear();
      for (var index = 0; index < SPBaseGrid.Rows.Count; ++index)
        SPSerNumBox.Items.Add(SPBaseGrid.Rows[index].Cells[0].Value);
    }

    /// <summary>
    /// Fills the user list with cells 0 and 1 of each user row joined by ':'. A row with cells "A"
    /// and "B" becomes "A:B", and an empty cell contributes nothing on its side of the colon.
    /// </summary>
    private void UpdateUsersBoxList()
    {
      UsersBox.Items.Clear();
      for (var index = 0; index < UserBaseGrid.Rows.Count; ++index)
        UsersBox.Items.Add(
          UserBaseGrid.Rows[index].Cells[0].Value + ":" + UserBaseGrid.Rows[index].Cells[1].Value);
    }

    /// <summary>
    /// Fills the organisation list from cell 0 of each organisation row. Convert.ToString turns a
    /// null cell into an empty string rather than adding null.
    /// </summary>
    private void UpdatePSOrgAddr()
    {
      PSOrgTxt.Items.Clear();
      for (var index = 0; index < OrgGrid.Rows.Count; ++index)
        PSOrgTxt.Items.Add(Convert.ToString(OrgGrid.Rows[index].Cells[0].Value));
    }

    /// <summary>
    /// Rearranges the measurement grid for the selected output signal and pressure unit. It first
    /// shows a modal dialog when the custom signal entry is chosen. It then clears every
    /// measurement row, so calling it discards unsaved readings. Column headers are reset to their
    /// base text on each call before unit suffixes are added, so repeated calls do not stack
    /// suffixes.
    /// </summary>
    private void RebuildMeasHeader()
    {
      if (PSSignalBox.Text == "Пользовательский")
      {
        var signalForm = new customInputSignalForm();
        signalForm.ShowDialog();
      }
      MeasureGrid.Rows.Clear();
      MeasureGrid.Columns["NomVal"].HeaderText = "Номинал. значение давления, " +
                                                 PressUnitsBox.Text;
      MeasureGrid.Columns["SigNomVal"].HeaderText = "Номинал. значение сигнала";
      MeasureGrid.Columns["DirVal"].HeaderText = "Показания, прямой ход";
      MeasureGrid.Columns["RevVal"].HeaderText = "Показания, обратный ход";
      MeasureGrid.Columns["RealDirVal"].HeaderText =
        "Измерен. значение давления прямой ход, " + PressUnitsBox.Text;
      MeasureGrid.Columns["RealRevVal"].HeaderText =
        "Измерен. значение давления обратный ход, " + PressUnitsBox.Text;
      // A signal must be selected: an index of -1 makes this array lookup throw. A third value of
      // 0 selects a layout with pressure readings only.
      if (_outSignalType[PSSignalBox.SelectedIndex, 2] == 0)
      {
        // With no separate signal, only the nominal pressure and the two readings stay visible.
        // Those three columns are widened to 136, twice the 68 used in the other layout, and the
        // readings take the pressure unit.
        MeasureGrid.Columns["SigNomVal"].Visible = false;
        MeasureGrid.Columns["RealDirVal"].Visible = false;
        MeasureGrid.Columns["RealRevVal"].Visible = false;
        MeasureGrid.Columns["NomVal"].Width = 136;
        MeasureGrid.Columns["DirVal"].Width = 136;
        MeasureGrid.Columns["RevVal"].Width = 136;
        MeasureGrid.Columns["DirVal"].HeaderText =
          MeasureGrid.Columns["DirVal"].HeaderText + ", " + PressUnitsBox.Text;
        MeasureGrid.Columns["RevVal"].HeaderText =
          MeasureGrid.Columns["RevVal"].HeaderText + ", " + PressUnitsBox.Text;
      }
      else
      {
        // When the third value is 4, no unit suffix is added and row 6 of _outSignalType keeps its
        // previous contents.
        if (_outSignalType[PSSignalBox.SelectedIndex, 2] != 4)
        {
          MeasureGrid.Columns["SigNomVal"].HeaderText = MeasureGrid.Columns["SigNomVal"].HeaderText + ", " +
                                                        GetSigUnitStr(
                                                          _outSignalType[
                                                            PSSignalBox
                                                              .SelectedIndex, 2]);
          MeasureGrid.Columns["DirVal"].HeaderText = MeasureGrid.Columns["DirVal"].HeaderText + ", " +
                                                     GetSigUnitStr(
                                                       _outSignalType[
                                                         PSSignalBox.SelectedIndex,
                                                         2]);
          MeasureGrid.Columns["RevVal"].HeaderText = MeasureGrid.Columns["RevVal"].HeaderText + ", " +
                                                     GetSigUnitStr(
                                                       _outSignalType[
                                                         PSSignalBox.SelectedIndex,
                                                         2]);
          // Row 6 of _outSignalType is overwritten with all three values of the selected row.
          // After choosing a row holding {a, b, c}, row 6 also holds {a, b, c} until another
          // choice replaces it.
          _outSignalType[6, 0] = _outSignalType[PSSignalBox.SelectedIndex, 0];
          _outSignalType[6, 1] = _outSignalType[PSSignalBox.SelectedIndex, 1];
          _outSignalType[6, 2] = _outSignalType[PSSignalBox.SelectedIndex, 2];
        }
        // This layout shows the nominal signal and both measured-pressure columns, and narrows the
        // shared columns back to 68.
        MeasureGrid.Columns["SigNomVal"].Visible = true;
        MeasureGrid.Columns["RealDirVal"].Visible = true;
        MeasureGrid.Columns["RealRevVal"].Visible = true;
        MeasureGrid.Columns["NomVal"].Width = 68;
        MeasureGrid.Columns["DirVal"].Width = 68;
        MeasureGrid.Columns["RevVal"].Width = 68;
      }
    }

    /// <summary>
    /// Proposes the next protocol number from the subfolders of the database folder whose names are
    /// whole numbers. Folders "3", "10" and "abc" give "11", and no numeric folder gives "1".
    /// GetDirectories throws when the folder does not exist.
    /// </summary>
    private void ScanDBPath()
    {
      var intList = new List<int>();
      foreach (var directory in new DirectoryInfo(Path.GetFullPath(DBPathTxt.Text)).GetDirectories())
      {
        int number;
        // Both tests are needed: IsNumberString lets "1.5" through, and int.TryParse then rejects
        // it. A name such as "-4" passes both and takes part in the maximum.
        if (IsNumberString(directory.Name) && int.TryParse(directory.Name, out number))
          intList.Add(number);
      }
      if (intList.Count != 0)
      {
        // After an ascending sort, the last element is the largest number found.
        intList.Sort();
        ProtNumBox.Text = (intList[intList.Count - 1] + 1).ToString();
      }
      else
        ProtNumBox.Text = "1";
      // The proposed number is kept in _lastProtoNum as well as shown in the box.
      _lastProtoNum = ProtNumBox.Text;
    }

    /// <summary>
    /// Plain data carrier for protocol.xml. XmlSerializer needs its public parameterless
    /// constructor and public read-write properties, and writes each property as an element named
    /// after it. The Serializable attribute has no effect on XmlSerializer.
    /// </summary>
    [Serializable]
    public class ProtocolFields
    {
      /// <summary>
      /// Written as "1" on save and not checked on load.
      /// </summary>
      public string Version { get; set; }

      public string Num { get; set; }

      public string AmbTemp { get; set; }

      public string AtmPress { get; set; }

      public string Hum { get; set; }

      /// <summary>
      /// The int properties hold combo-box SelectedIndex values, not text, so -1 means nothing was
      /// selected.
      /// </summary>
      public int PressUnits { get; set; }

      public string PSAcc { get; set; }

      public string PSMaxRng { get; set; }

      public string PSMetod { get; set; }

      public string PSMinRng { get; set; }

      public string PSModel { get; set; }

      public string PSBrand { get; set; }

      public string PSOrg { get; set; }

      public string PSAddr { get; set; }

      public string PSProb { get; set; }

      public string PSRegNum { get; set; }

      public string PSSerNum { get; set; }

      /// <summary>
      /// Index into the output-signal list; OpenProtoXML restores it before the model and accuracy
      /// indexes.
      /// </summary>
      public int PSSignal { get; set; }

      public int PSType { get; set; }

      public string PSVisual { get; set; }

      public int SPAcc { get; set; }

      public string SPAddict { get; set; }

      public int SPModel { get; set; }

      public int SPRange { get; set; }

      public string SPSerNum { get; set; }

      public string SPRegNum { get; set; }

      public string User { get; set; }

      /// <summary>
      /// Left at DateTime.MinValue when absent from the file, which the date picker rejects on
      /// load.
      /// </summary>
      public DateTime RepDate { get; set; }
    }
  }
}
