/*
 * Event handlers of the main form. On load it fills the lists from fixed values and saved
 * settings, reloads the equipment, user and organisation directories from the database folder,
 * opens the serial port and then starts MainTimer; saving the settings repeats the reload and the
 * port opening. The measurement table is built by splitting the pressure range into evenly spaced
 * points, each with its output signal. The report handler checks the inputs, recomputes the
 * differences, saves the protocol and measurements into a folder named by the protocol number, and
 * writes a PDF from the form's fields and the table's visible columns. ConnectBtn's caption serves
 * as the connection state that saving and closing consult.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Telrofen.Properties;

namespace Telrofen
{
  public partial class MainForm
  {
    /// <summary>
    /// One row per PSSignalBox item: {signal at the lower end of the range, at the upper end, unit
    /// code of GetSigUnitStr}. Code 0 means the readings are pressures. Row 6 is the custom signal,
    /// edited by customInputSignalForm.
    /// </summary>
    internal static readonly int[,] _outSignalType =
    {
      { 0, 0, 0 },
      { 4, 20, 8 },
      { 0, 20, 8 },
      { 0, 5, 8 },
      { 0, 10, 9 },
      { 0, 1, 4 },
      { 4, 20, 8 }
    };

    private void MainForm_Load(object sender, EventArgs e)
    {
      // An empty saved path falls back to a DB folder beside the executable.
      DBPathTxt.Text = Settings.Default.DBPath.Length != 0
        ? Settings.Default.DBPath
        : Path.Combine(Application.StartupPath, "DB");
      BaudRateList.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
      // Runs the port search first so that PortList is filled before the saved port name is put
      // into it.
      FindPortBtn_Click(sender, e);
      PortList.Text = Settings.Default.PortName;
      BaudRateList.Text = Settings.Default.BaudRate;
      HeaderTxtBox.Text = Settings.Default.ReportHeader;
      // Codes 8 and 9 are left out, so from index 8 on the item index no longer equals the unit
      // code: index 8 is code 10, index 10 is code 12.
      foreach (var unit in new[] { 0, 1, 2, 3, 4, 5, 6, 7, 10, 11, 12 })
        PressUnitsBox.Items.Add(GetPressUnitStr(unit));
      PSSignalBox.Items.AddRange(new object[]
        { "Давление", "4-20 мА", "0-20 мА", "0-5 мА", "0-10 В", "Контакт", "Пользовательский" });
      SPAccBox.Items.AddRange(new object[] { "0,015", "0,025", "0,05", "0,1", "0,2" });
      // Index 0 is pressure mode, row 0 of _outSignalType, whose signal range is 0..0.
      PSSignalBox.SelectedIndex = 0;
      // Index 7 is unit code 7, since codes 0 to 7 are added in order.
      PressUnitsBox.SelectedIndex = 7;
      LoadDB();
      _loadDataForm = new LoadForm();
      ReleaseTxt.Text = "Версия: " + Application.ProductVersion;
      // Subscribed before OpenPort so that data arriving right after the port opens reaches
      // port_DataReceived.
      _port.DataReceived += port_DataReceived;
      OpenPort();
      // The timer starts last, once the database is loaded and the port opening has been tried.
      MainTimer.Start();
    }

    /// <summary>
    /// Creates the DB folder when missing (ScanDBPath needs it), reloads the three directories
    /// from it and proposes the next protocol number.
    /// </summary>
    private void LoadDB()
    {
      Directory.CreateDirectory(DBPathTxt.Text);
      SPBaseGrid.Rows.Clear();
      UserBaseGrid.Rows.Clear();
      OrgGrid.Rows.Clear();
      OpenEquipXML();
      OpenUsersXML();
      OpenOrgsXML();
      // The selection lists are rebuilt from the grids just reloaded, so they follow the new
      // folder.
      UpdateSPSerNumList();
      UpdateUsersBoxList();
      UpdatePSOrgAddr();
      ScanDBPath();
    }

    /// <summary>
    /// Opens the program's own port on the chosen port and speed and asks for identification. A
    /// port that cannot be opened stays closed.
    /// </summary>
    private void OpenPort()
    {
      // SerialPort refuses a change of PortName while open, so an open port is closed before the
      // new name and speed are set.
      if (_port.IsOpen)
        _port.Close();
      try
      {
        _port.PortName = PortList.Text;
        // An empty or non-numeric speed throws here; the catch below leaves the port closed.
        _port.BaudRate = Convert.ToInt32(BaudRateList.Text);
        _port.Open();
        // Identification is requested only after a successful Open.
        _needIdentificate = 1;
      }
      catch (Exception)
      {
      }
    }

    private void SaveSettings_Click(object sender, EventArgs e)
    {
      Settings.Default.DBPath = DBPathTxt.Text;
      Settings.Default.PortName = PortList.Text;
      Settings.Default.BaudRate = BaudRateList.Text;
      Settings.Default.ReportHeader = HeaderTxtBox.Text;
      Settings.Default.Save();
      LoadDB();
      // Reopens the port only while ConnectBtn shows the connect caption; with the other caption
      // the port is left untouched.
      if (ConnectBtn.Text == @"Подключить")
        OpenPort();
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (ConnectBtn.Text == @"Отключить")
      {
        // The driver timer is stopped before EtalonDevice is deinitialised and disconnected, so no
        // further tick reaches the released device.
        driver_timer.Enabled = false;
        EtalonDevice.DeinitDevice();
        EtalonDevice.DisconnectDevice();
      }
      // The port is closed whatever the caption.
      _port.Close();
    }

    private void URLLabel_Click(object sender, EventArgs e)
    {
      ShellOpen("http://example.com");
    }

    /// <summary>
    /// Opens a file or an address with the desktop's program. Mono 6 no longer hands them to the
    /// desktop itself (its Process.Start throws), so there xdg-open does it; a missing file throws
    /// as on Windows.
    /// </summary>
    private static void ShellOpen(string target)
    {
      // Type.GetType("Mono.Runtime") is non-null only when running on Mono.
      if (Type.GetType("Mono.Runtime") == null)
      {
        Process.Start(target);
        return;
      }
      // Web addresses skip the file check; the quotes keep a path with spaces as one argument, and
      // backslashes become the platform separator.
      if (!target.StartsWith("http") && !File.Exists(target))
        throw new FileNotFoundException(target);
      Process.Start(new ProcessStartInfo("xdg-open", "\"" + target.Replace('\\', Path.DirectorySeparatorChar) + "\"") { UseShellExecute = false });
    }

    #region Средства поверки

    private void SPAccBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The tables are in the same order as the SPAccBox items, so the selected index picks the
      // matching accuracy table.
      var tables = new[] { _pressRangeAcc0p015, _pressRangeAcc0p025, _pressRangeAcc0p05, _pressRangeAcc0p1, _pressRangeAcc0p2 };
      SPRangeBox.Items.Clear();
      // After Clear, a missing selection leaves the range list empty.
      if (SPAccBox.SelectedIndex < 0)
        return;
      var table = tables[SPAccBox.SelectedIndex];
      for (var i = 0; i < table.GetLength(0); i++)
        SPRangeBox.Items.Add(table[i, 0] + "..." + table[i, 1] + " кПа");
    }

    private void SPModelBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Memory records are asked only of models 0 and 2 (MainTimer_Tick).
      LoadDataBtn.Enabled = SPModelBox.SelectedIndex == 0 || SPModelBox.SelectedIndex == 2;
    }

    private void SPSaveBtn_Click(object sender, EventArgs e)
    {
      if (!CheckSPValues())
        return;
      var serial = SPSerNumBox.Text;
      // Column order of SPBaseGrid: serial, the three texts, the three list indices that
      // SPSerNumBox_SelectedIndexChanged selects again, then the register number.
      var values = new object[]
      {
        serial, SPModelBox.Text, SPAccBox.Text, SPRangeBox.Text, SPModelBox.SelectedIndex.ToString(),
        SPAccBox.SelectedIndex.ToString(), SPRangeBox.SelectedIndex.ToString(), SPRegNumBox.Text
      };
      var found = false;
      // Every row with the same serial is overwritten, so a duplicate serial in the grid is
      // updated in all its rows.
      foreach (DataGridViewRow row in SPBaseGrid.Rows)
        if (Convert.ToString(row.Cells[0].Value) == serial)
        {
          row.SetValues(values);
          found = true;
        }
      if (!found)
        SPBaseGrid.Rows.Add(values);
      SaveEquipXML();
      UpdateSPSerNumList();
      // The serial list has just been rebuilt, so the saved serial is put back into the box.
      SPSerNumBox.Text = serial;
    }

    private void SPSerNumBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (SPSerNumBox.SelectedIndex < 0)
        return;
      // Assumes the serial list items follow the SPBaseGrid rows in the same order, so the item
      // index is also the row index.
      var row = SPBaseGrid.Rows[SPSerNumBox.SelectedIndex];
      SPModelBox.SelectedIndex = Convert.ToInt32(row.Cells["InModel"].Value);
      SPAccBox.SelectedIndex = Convert.ToInt32(row.Cells["InAcc"].Value);
      SPRangeBox.SelectedIndex = Convert.ToInt32(row.Cells["InRange"].Value);
      SPRegNumBox.Text = Convert.ToString(row.Cells["RegNum"].Value);
    }

    private void EquipDelBtn_Click(object sender, EventArgs e)
    {
      DeleteSelectedRows(SPBaseGrid);
    }

    private void EquipSaveBtn_Click(object sender, EventArgs e)
    {
      SaveEquipXML();
      UpdateSPSerNumList();
    }

    private void EquipCnclBtn_Click(object sender, EventArgs e)
    {
      // Discards unsaved grid edits by reloading the equipment file.
      OpenEquipXML();
    }

    #endregion

    #region Поверители

    private void UserAddBtn_Click(object sender, EventArgs e)
    {
      UserBaseGrid.Rows.Add();
    }

    private void UserDelBtn_Click(object sender, EventArgs e)
    {
      DeleteSelectedRows(UserBaseGrid);
    }

    private void UserSaveBtn_Click(object sender, EventArgs e)
    {
      SaveUsersXML();
      UpdateUsersBoxList();
    }

    private void UserCnclBtn_Click(object sender, EventArgs e)
    {
      OpenUsersXML();
    }

    #endregion

    #region Таблица измерений

    private void PointsNumBox_TextChanged(object sender, EventArgs e)
    {
      // Empty or non-numeric text is replaced by the default of 5 points.
      if (PointsNumBox.Text.Length == 0 || !IsNumberString(PointsNumBox.Text))
        PointsNumBox.Text = @"5";
    }

    private void DivRangeBtn_Click(object sender, EventArgs e)
    {
      // Commas are turned into dots so both decimal separators parse; text that is still not a
      // number throws.
      var minval = Convert.ToDouble(PSMinRngBox.Text.Replace(",", "."), CultureInfo.InvariantCulture);
      var maxval = Convert.ToDouble(PSMaxRngBox.Text.Replace(",", "."), CultureInfo.InvariantCulture);
      int points;
      // A refused split also drops a transfer from LoadForm (MainTimer_Tick) that waits for it.
      if (minval == maxval)
      {
        _loadDataForm.NeedDivRange = 0;
        MessageBox.Show("Неверный диапазон!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      // At least two points are needed, since the share below divides by points − 1.
      if (!int.TryParse(PointsNumBox.Text, out points) || points < 2)
      {
        _loadDataForm.NeedDivRange = 0;
        MessageBox.Show("Неверное количество точек!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      // A minimum above the maximum is allowed and gives a descending table.
      var signal = PSSignalBox.SelectedIndex;
      MeasureGrid.Rows.Clear();
      for (var i = 0; i < points; i++)
      {
        // Example: 0..10 with 5 points and signal 4-20 mA gives shares 0, 0.25, 0.5, 0.75, 1,
        // nominal values 0, 2.5, 5, 7.5, 10 and signals 4, 8, 12, 16, 20.
        var share = (double) i / (points - 1);
        var nominal = Math.Round(minval + (maxval - minval) * share, 5);
        // The measured pressures start at the nominal one; a reading taken with a signal replaces
        // them (GetValBtn_Click), and CalcDiffBtn_Click reads them in signal mode.
        MeasureGrid.Rows.Add(nominal,
          Math.Round(_outSignalType[signal, 0] + (_outSignalType[signal, 1] - _outSignalType[signal, 0]) * share, 5),
          nominal, null, null, nominal);
      }
    }

    /// <summary>A reading of the table, up or down, is still empty.</summary>
    private bool ReadingsMissing()
    {
      foreach (DataGridViewRow row in MeasureGrid.Rows)
        if (Convert.ToString(row.Cells["DirVal"].Value) == "" || Convert.ToString(row.Cells["RevVal"].Value) == "")
          return true;
      return false;
    }

    private void MeasClearBtn_Click(object sender, EventArgs e)
    {
      MeasureGrid.Rows.Clear();
    }

    #endregion

    #region Протокол

    private void ProtNumBox_TextChanged(object sender, EventArgs e)
    {
      // Invalid text reverts to _lastProtoNum, the number proposed by the last scan.
      if (ProtNumBox.Text.Length == 0 || !IsNumberString(ProtNumBox.Text))
        ProtNumBox.Text = _lastProtoNum;
    }

    private void RestartBtn_Click(object sender, EventArgs e)
    {
      MeasureGrid.Rows.Clear();
      PSSerNumBox.Text = "";
      RepDatePicker.Value = DateTime.Today;
      // Rescanning proposes the next protocol number for the new protocol.
      ScanDBPath();
    }

    private void MakeReportBtn_Click(object sender, EventArgs e)
    {
      if (!CheckSPValues() || !CheckPSValues())
        return;
      CalcDiffBtn_Click(sender, e);
      // Where CalcDiffBtn_Click refused (no readings, or a range of zero span), nothing is written.
      if (MeasureGrid.Rows.Count == 0 || ReadingsMissing() || ConvertToDouble(PSMaxRngBox.Text) == ConvertToDouble(PSMinRngBox.Text))
        return;
      // The protocol folder is named by the protocol number inside the database folder; an
      // existing one is reused.
      _workPath = Path.Combine(DBPathTxt.Text, ProtNumBox.Text);
      Directory.CreateDirectory(_workPath);
      SaveProtoXML();
      SaveMeasureXML();

      // A TrueType font with Cyrillic from the system's fonts folder.
      var baseFont = BaseFont.CreateFont(
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf"),
        BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
      var normal = new Font(baseFont, 10);
      var bold = new Font(baseFont, 12, iTextSharp.text.Font.BOLD);
      var small = new Font(baseFont, 8);
      var document = new Document(PageSize.A4, 40, 40, 40, 40);
      // FileMode.Create overwrites a report already there.
      using (var stream = new FileStream(ReportPath(), FileMode.Create))
      {
        // The writer is attached before document.Open, as iTextSharp needs it to write the opened
        // document.
        PdfWriter.GetInstance(document, stream);
        document.Open();
        // Small helpers: add writes one aligned paragraph, line writes a "label: value" paragraph
        // in the normal font.
        Action<string, Font, int> add = (text, font, align) =>
          document.Add(new Paragraph(text, font) { Alignment = align, SpacingAfter = 2 });
        Action<string, string> line = (label, value) => add(label + ": " + value, normal, Element.ALIGN_LEFT);

        add(HeaderTxtBox.Text, normal, Element.ALIGN_CENTER);
        add(ReportTitle() + " № " + ProtNumBox.Text + " от " + RepDatePicker.Text, bold, Element.ALIGN_CENTER);
        add("Поверяемое средство измерений", bold, Element.ALIGN_LEFT);
        line("Тип", PSTypeBox.Text);
        line("Наименование", PSModelTxt.Text);
        line("Производитель", PSBrandTxt.Text);
        line("Заводской номер", PSSerNumBox.Text);
        line("Номер в госреестре", PSRegNumBox.Text);
        line("Диапазон", PSMinRngBox.Text + "..." + PSMaxRngBox.Text + " " + PressUnitsBox.Text);
        line("Класс точности", PSAccBox.Text + " %");
        line("Выходной сигнал", PSSignalBox.Text);
        line("Владелец", PSOrgTxt.Text + ", " + PSAddrTxt.Text);
        line("Методика поверки", PSMetodTxt.Text);
        add("Средства поверки", bold, Element.ALIGN_LEFT);
        line(SPModelBox.Text + ", зав. № " + SPSerNumBox.Text + ", рег. № " + SPRegNumBox.Text,
          "класс точности " + SPAccBox.Text + " %, диапазон " + SPRangeBox.Text);
        line("Дополнительные средства", SPAddictTxt.Text);
        add("Условия поверки", bold, Element.ALIGN_LEFT);
        line("Температура окружающего воздуха", AmbTemp.Text + " °C");
        line("Атмосферное давление", AtmPressTxt.Text + " кПа");
        line("Относительная влажность", HumTxt.Text + " %");
        line("Напряжение питания", VoltTxt.Text + " В");
        add("Результаты поверки", bold, Element.ALIGN_LEFT);
        line("Внешний осмотр", PSVisualBox.Text);
        line("Опробование", PSProbBox.Text);

        // Only visible grid columns go into the PDF table, with their header texts in the small
        // font.
        var columns = new List<DataGridViewColumn>();
        foreach (DataGridViewColumn column in MeasureGrid.Columns)
          if (column.Visible)
            columns.Add(column);
        var table = new PdfPTable(columns.Count) { WidthPercentage = 100, SpacingBefore = 6, SpacingAfter = 6 };
        foreach (var column in columns)
          table.AddCell(new PdfPCell(new Phrase(column.HeaderText, small)));
        // Cells are taken by column.Index, so hidden columns are skipped while visible ones keep
        // their grid positions.
        foreach (DataGridViewRow row in MeasureGrid.Rows)
          foreach (var column in columns)
            table.AddCell(new PdfPCell(new Phrase(Convert.ToString(row.Cells[column.Index].Value), normal)));
        document.Add(table);

        // The conclusion follows _valid as it stands after CalcDiffBtn_Click ran above.
        line("Заключение", _valid
          ? "средство измерений соответствует установленным требованиям"
          : "средство измерений не соответствует установленным требованиям");
        line("Поверитель", UsersBox.Text + "    ______________");
        // Closing the document inside the using finishes the PDF before the file stream is closed.
        document.Close();
      }
    }

    #endregion
  }
}
