using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telrofen
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds both tabs; the two checkboxes are created without the this prefix and then added
        /// to the report group.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.RestartBtn = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.OpenReportBtn = new System.Windows.Forms.Button();
            this.ProtNumBox = new System.Windows.Forms.TextBox();
            this.ProtNumLabel = new System.Windows.Forms.Label();
            this.UsersBox = new System.Windows.Forms.ComboBox();
            this.UsersLabel = new System.Windows.Forms.Label();
            this.RepDateLabel = new System.Windows.Forms.Label();
            this.RepDatePicker = new System.Windows.Forms.DateTimePicker();
            this.LoadBDBtn = new System.Windows.Forms.Button();
            this.MakeReportBtn = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SigValLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.PressValLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.CalcDiffBtn = new System.Windows.Forms.Button();
            this.DivRangeBtn = new System.Windows.Forms.Button();
            this.PointsNumBox = new System.Windows.Forms.TextBox();
            this.PointsNumLabel = new System.Windows.Forms.Label();
            this.MeasClearBtn = new System.Windows.Forms.Button();
            this.GetValBtn = new System.Windows.Forms.Button();
            this.LoadDataBtn = new System.Windows.Forms.Button();
            this.MeasureGrid = new System.Windows.Forms.DataGridView();
            this.NomVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SigNomVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RealDirVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DirVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DirDiff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RealRevVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RevVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RevDiff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Vari = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.VoltTxt = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.HumTxt = new System.Windows.Forms.TextBox();
            this.HumLabel = new System.Windows.Forms.Label();
            this.AmbTemp = new System.Windows.Forms.TextBox();
            this.AmbTempLabel = new System.Windows.Forms.Label();
            this.AtmPressTxt = new System.Windows.Forms.TextBox();
            this.AtmPressLabel = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.PSBrandTxt = new System.Windows.Forms.TextBox();
            this.PSModelTxt = new System.Windows.Forms.TextBox();
            this.PSBrandLabel = new System.Windows.Forms.Label();
            this.PSAddrLabel = new System.Windows.Forms.Label();
            this.PSAddrTxt = new System.Windows.Forms.RichTextBox();
            this.PSOrgLabel = new System.Windows.Forms.Label();
            this.PSTypeBox = new System.Windows.Forms.ComboBox();
            this.PSTypeLabel = new System.Windows.Forms.Label();
            this.PSOrgTxt = new System.Windows.Forms.ComboBox();
            this.PressUnitsBox = new System.Windows.Forms.ComboBox();
            this.PressUnitsLabel = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.PSAccBox = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.PSMaxRngBox = new System.Windows.Forms.TextBox();
            this.PSMinRngBox = new System.Windows.Forms.TextBox();
            this.PSSignalBox = new System.Windows.Forms.ComboBox();
            this.PSSignalLabel = new System.Windows.Forms.Label();
            this.PSMetodLabel = new System.Windows.Forms.Label();
            this.PSMetodTxt = new System.Windows.Forms.RichTextBox();
            this.PSAccLabel = new System.Windows.Forms.Label();
            this.PSRngLabel = new System.Windows.Forms.Label();
            this.PSModelLabel = new System.Windows.Forms.Label();
            this.PSProbBox = new System.Windows.Forms.ComboBox();
            this.PSVisualBox = new System.Windows.Forms.ComboBox();
            this.PSProbLabel = new System.Windows.Forms.Label();
            this.PSVisualLabel = new System.Windows.Forms.Label();
            this.PSRegNumBox = new System.Windows.Forms.TextBox();
            this.PSRegNumLabel = new System.Windows.Forms.Label();
            this.PSSerNumBox = new System.Windows.Forms.TextBox();
            this.PSSerNumLabel = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.SPRegNumBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SPSerNumBox = new System.Windows.Forms.ComboBox();
            this.SPSerNumLabel = new System.Windows.Forms.Label();
            this.SPAccBox = new System.Windows.Forms.ComboBox();
            this.SPAccLabel = new System.Windows.Forms.Label();
            this.SPSaveBtn = new System.Windows.Forms.Button();
            this.ConnectBtn = new System.Windows.Forms.Button();
            this.SPAddictLabel = new System.Windows.Forms.Label();
            this.SPAddictTxt = new System.Windows.Forms.RichTextBox();
            this.SPRangeBox = new System.Windows.Forms.ComboBox();
            this.SPRangeLabel = new System.Windows.Forms.Label();
            this.SPModelBox = new System.Windows.Forms.ComboBox();
            this.SPModelLabel = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.OrgAddBtn = new System.Windows.Forms.Button();
            this.OrgCnclBtn = new System.Windows.Forms.Button();
            this.OrgSaveBtn = new System.Windows.Forms.Button();
            this.OrgDelBtn = new System.Windows.Forms.Button();
            this.OrgGrid = new System.Windows.Forms.DataGridView();
            this.Org = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Addr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.FindPortBtn = new System.Windows.Forms.Button();
            this.BaudRateList = new System.Windows.Forms.ComboBox();
            this.PortList = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.UserAddBtn = new System.Windows.Forms.Button();
            this.UserCnclBtn = new System.Windows.Forms.Button();
            this.UserSaveBtn = new System.Windows.Forms.Button();
            this.UserDelBtn = new System.Windows.Forms.Button();
            this.UserBaseGrid = new System.Windows.Forms.DataGridView();
            this.PersName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Position = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.EquipCnclBtn = new System.Windows.Forms.Button();
            this.EquipSaveBtn = new System.Windows.Forms.Button();
            this.EquipDelBtn = new System.Windows.Forms.Button();
            this.SPBaseGrid = new System.Windows.Forms.DataGridView();
            this.SerNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Model = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccurClass = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Range = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InAcc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RegNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.BrowseDBBtn = new System.Windows.Forms.Button();
            this.DBPathTxt = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ReleaseTxt = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.HeaderTxtBox = new System.Windows.Forms.RichTextBox();
            this.SaveSettings = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.MainTimer = new System.Windows.Forms.Timer(this.components);
            this.driver_timer = new System.Windows.Forms.Timer(this.components);
            checkBoxPoverka = new CheckBox();
            checkBoxCalibrovka = new CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MeasureGrid)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OrgGrid)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UserBaseGrid)).BeginInit();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SPBaseGrid)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tabControl1.ItemSize = new System.Drawing.Size(70, 24);
            this.tabControl1.Location = new System.Drawing.Point(2, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1162, 635);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPage1.Controls.Add(this.RestartBtn);
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.ForeColor = System.Drawing.Color.Black;
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1154, 603);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Измерения";
            // 
            // RestartBtn
            // 
            this.RestartBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.RestartBtn.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.RestartBtn.ForeColor = System.Drawing.Color.Black;
            this.RestartBtn.Location = new System.Drawing.Point(12, 561);
            this.RestartBtn.Name = "RestartBtn";
            this.RestartBtn.Size = new System.Drawing.Size(238, 28);
            this.RestartBtn.TabIndex = 26;
            this.RestartBtn.Text = "Сбросить и создать новый протокол";
            this.RestartBtn.UseVisualStyleBackColor = false;
            this.RestartBtn.Click += new System.EventHandler(this.RestartBtn_Click);
            // 
            // groupBox8
            //
            this.groupBox8.Controls.Add(checkBoxCalibrovka);
            this.groupBox8.Controls.Add(checkBoxPoverka);
            this.groupBox8.Controls.Add(this.OpenReportBtn);
            this.groupBox8.Controls.Add(this.ProtNumBox);
            this.groupBox8.Controls.Add(this.ProtNumLabel);
            this.groupBox8.Controls.Add(this.UsersBox);
            this.groupBox8.Controls.Add(this.UsersLabel);
            this.groupBox8.Controls.Add(this.RepDateLabel);
            this.groupBox8.Controls.Add(this.RepDatePicker);
            this.groupBox8.Controls.Add(this.LoadBDBtn);
            this.groupBox8.Controls.Add(this.MakeReportBtn);
            this.groupBox8.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox8.ForeColor = System.Drawing.Color.Black;
            this.groupBox8.Location = new System.Drawing.Point(518, 477);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(628, 123);
            this.groupBox8.TabIndex = 25;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Отчет";
            // 
            // OpenReportBtn
            // 
            this.OpenReportBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.OpenReportBtn.ForeColor = System.Drawing.Color.Black;
            this.OpenReportBtn.Location = new System.Drawing.Point(422, 50);
            this.OpenReportBtn.Name = "OpenReportBtn";
            this.OpenReportBtn.Size = new System.Drawing.Size(200, 28);
            this.OpenReportBtn.TabIndex = 46;
            this.OpenReportBtn.Text = "Открыть PDF";
            this.OpenReportBtn.UseVisualStyleBackColor = false;
            this.OpenReportBtn.Click += new System.EventHandler(this.OpenReportBtn_Click);
            // 
            // ProtNumBox
            // 
            this.ProtNumBox.BackColor = System.Drawing.Color.White;
            this.ProtNumBox.ForeColor = System.Drawing.Color.Black;
            this.ProtNumBox.Location = new System.Drawing.Point(95, 53);
            this.ProtNumBox.Name = "ProtNumBox";
            this.ProtNumBox.Size = new System.Drawing.Size(81, 23);
            this.ProtNumBox.TabIndex = 44;
            this.ProtNumBox.Text = "1";
            this.ProtNumBox.TextChanged += new System.EventHandler(this.ProtNumBox_TextChanged);
            // 
            // ProtNumLabel
            // 
            this.ProtNumLabel.AutoSize = true;
            this.ProtNumLabel.Location = new System.Drawing.Point(6, 56);
            this.ProtNumLabel.Name = "ProtNumLabel";
            this.ProtNumLabel.Size = new System.Drawing.Size(68, 16);
            this.ProtNumLabel.TabIndex = 43;
            this.ProtNumLabel.Text = "Протокол:";
            // 
            // UsersBox
            //             
            this.UsersBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.UsersBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.UsersBox.BackColor = System.Drawing.Color.White;
            this.UsersBox.DropDownWidth = 260;
            this.UsersBox.ForeColor = System.Drawing.Color.Black;
            this.UsersBox.FormattingEnabled = true;
            this.UsersBox.Location = new System.Drawing.Point(95, 19);
            this.UsersBox.Name = "UsersBox";
            this.UsersBox.Size = new System.Drawing.Size(306, 24);
            this.UsersBox.TabIndex = 30;            
            // 
            // UsersLabel
            // 
            this.UsersLabel.AutoSize = true;
            this.UsersLabel.Location = new System.Drawing.Point(6, 22);
            this.UsersLabel.Name = "UsersLabel";
            this.UsersLabel.Size = new System.Drawing.Size(83, 16);
            this.UsersLabel.TabIndex = 29;
            this.UsersLabel.Text = "Поверитель:";
            // 
            // RepDateLabel
            // 
            this.RepDateLabel.AutoSize = true;
            this.RepDateLabel.Location = new System.Drawing.Point(185, 58);
            this.RepDateLabel.Name = "RepDateLabel";
            this.RepDateLabel.Size = new System.Drawing.Size(42, 16);
            this.RepDateLabel.TabIndex = 5;
            this.RepDateLabel.Text = "Дата:";
            // 
            // RepDatePicker
            // 
            this.RepDatePicker.CalendarForeColor = System.Drawing.Color.Black;
            this.RepDatePicker.CalendarMonthBackground = System.Drawing.Color.White;
            this.RepDatePicker.Location = new System.Drawing.Point(233, 53);
            this.RepDatePicker.Name = "RepDatePicker";
            this.RepDatePicker.Size = new System.Drawing.Size(168, 23);
            this.RepDatePicker.TabIndex = 4;
            // 
            // LoadBDBtn
            // 
            this.LoadBDBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.LoadBDBtn.ForeColor = System.Drawing.Color.Black;
            this.LoadBDBtn.Location = new System.Drawing.Point(422, 84);
            this.LoadBDBtn.Name = "LoadBDBtn";
            this.LoadBDBtn.Size = new System.Drawing.Size(200, 28);
            this.LoadBDBtn.TabIndex = 3;
            this.LoadBDBtn.Text = "Загрузить из БД";
            this.LoadBDBtn.UseVisualStyleBackColor = false;
            this.LoadBDBtn.Click += new System.EventHandler(this.LoadBDBtn_Click);
            // 
            // MakeReportBtn
            // 
            this.MakeReportBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.MakeReportBtn.ForeColor = System.Drawing.Color.Black;
            this.MakeReportBtn.Location = new System.Drawing.Point(422, 16);
            this.MakeReportBtn.Name = "MakeReportBtn";
            this.MakeReportBtn.Size = new System.Drawing.Size(200, 28);
            this.MakeReportBtn.TabIndex = 1;
            this.MakeReportBtn.Text = "Сформировать";
            this.MakeReportBtn.UseVisualStyleBackColor = false;
            this.MakeReportBtn.Click += new System.EventHandler(this.MakeReportBtn_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.button1);
            this.groupBox7.Controls.Add(this.SigValLabel);
            this.groupBox7.Controls.Add(this.label7);
            this.groupBox7.Controls.Add(this.PressValLabel);
            this.groupBox7.Controls.Add(this.label1);
            this.groupBox7.Controls.Add(this.CalcDiffBtn);
            this.groupBox7.Controls.Add(this.DivRangeBtn);
            this.groupBox7.Controls.Add(this.PointsNumBox);
            this.groupBox7.Controls.Add(this.PointsNumLabel);
            this.groupBox7.Controls.Add(this.MeasClearBtn);
            this.groupBox7.Controls.Add(this.GetValBtn);
            this.groupBox7.Controls.Add(this.LoadDataBtn);
            this.groupBox7.Controls.Add(this.MeasureGrid);
            this.groupBox7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox7.Location = new System.Drawing.Point(518, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(633, 465);
            this.groupBox7.TabIndex = 24;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Измерения";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(170, 425);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(57, 28);
            this.button1.TabIndex = 17;
            this.button1.Text = "ГПМ";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // SigValLabel
            // 
            this.SigValLabel.AutoSize = true;
            this.SigValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.SigValLabel.ForeColor = System.Drawing.Color.RoyalBlue;
            this.SigValLabel.Location = new System.Drawing.Point(319, 376);
            this.SigValLabel.Name = "SigValLabel";
            this.SigValLabel.Size = new System.Drawing.Size(14, 13);
            this.SigValLabel.TabIndex = 16;
            this.SigValLabel.Text = "0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(211, 374);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 16);
            this.label7.TabIndex = 15;
            this.label7.Text = "Выходной сигнал:";
            // 
            // PressValLabel
            // 
            this.PressValLabel.AutoSize = true;
            this.PressValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.PressValLabel.ForeColor = System.Drawing.Color.RoyalBlue;
            this.PressValLabel.Location = new System.Drawing.Point(72, 376);
            this.PressValLabel.Name = "PressValLabel";
            this.PressValLabel.Size = new System.Drawing.Size(14, 13);
            this.PressValLabel.TabIndex = 14;
            this.PressValLabel.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 374);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "Давление:";
            // 
            // CalcDiffBtn
            // 
            this.CalcDiffBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CalcDiffBtn.ForeColor = System.Drawing.Color.Black;
            this.CalcDiffBtn.Location = new System.Drawing.Point(214, 426);
            this.CalcDiffBtn.Name = "CalcDiffBtn";
            this.CalcDiffBtn.Size = new System.Drawing.Size(200, 28);
            this.CalcDiffBtn.TabIndex = 12;
            this.CalcDiffBtn.Text = "Рассчитать погрешности";
            this.CalcDiffBtn.UseVisualStyleBackColor = false;
            this.CalcDiffBtn.Click += new System.EventHandler(this.CalcDiffBtn_Click);
            // 
            // DivRangeBtn
            // 
            this.DivRangeBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.DivRangeBtn.ForeColor = System.Drawing.Color.Black;
            this.DivRangeBtn.Location = new System.Drawing.Point(9, 425);
            this.DivRangeBtn.Name = "DivRangeBtn";
            this.DivRangeBtn.Size = new System.Drawing.Size(197, 28);
            this.DivRangeBtn.TabIndex = 11;
            this.DivRangeBtn.Text = "Разбить диапазон";
            this.DivRangeBtn.UseVisualStyleBackColor = false;
            this.DivRangeBtn.Click += new System.EventHandler(this.DivRangeBtn_Click);
            // 
            // PointsNumBox
            // 
            this.PointsNumBox.BackColor = System.Drawing.Color.White;
            this.PointsNumBox.ForeColor = System.Drawing.Color.Black;
            this.PointsNumBox.Location = new System.Drawing.Point(170, 396);
            this.PointsNumBox.Name = "PointsNumBox";
            this.PointsNumBox.Size = new System.Drawing.Size(36, 23);
            this.PointsNumBox.TabIndex = 10;
            this.PointsNumBox.Text = "5";
            this.PointsNumBox.TextChanged += new System.EventHandler(this.PointsNumBox_TextChanged);
            // 
            // PointsNumLabel
            // 
            this.PointsNumLabel.AutoSize = true;
            this.PointsNumLabel.Location = new System.Drawing.Point(6, 399);
            this.PointsNumLabel.Name = "PointsNumLabel";
            this.PointsNumLabel.Size = new System.Drawing.Size(118, 16);
            this.PointsNumLabel.TabIndex = 9;
            this.PointsNumLabel.Text = "Количество точек:";
            // 
            // MeasClearBtn
            // 
            this.MeasClearBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.MeasClearBtn.ForeColor = System.Drawing.Color.Black;
            this.MeasClearBtn.Location = new System.Drawing.Point(422, 426);
            this.MeasClearBtn.Name = "MeasClearBtn";
            this.MeasClearBtn.Size = new System.Drawing.Size(200, 28);
            this.MeasClearBtn.TabIndex = 8;
            this.MeasClearBtn.Text = "Очистить";
            this.MeasClearBtn.UseVisualStyleBackColor = false;
            this.MeasClearBtn.Click += new System.EventHandler(this.MeasClearBtn_Click);
            // 
            // GetValBtn
            // 
            this.GetValBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.GetValBtn.ForeColor = System.Drawing.Color.Black;
            this.GetValBtn.Location = new System.Drawing.Point(214, 393);
            this.GetValBtn.Name = "GetValBtn";
            this.GetValBtn.Size = new System.Drawing.Size(200, 28);
            this.GetValBtn.TabIndex = 2;
            this.GetValBtn.Text = "Получить значение";
            this.GetValBtn.UseVisualStyleBackColor = false;
            this.GetValBtn.Click += new System.EventHandler(this.GetValBtn_Click);
            // 
            // LoadDataBtn
            // 
            this.LoadDataBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.LoadDataBtn.Enabled = false;
            this.LoadDataBtn.ForeColor = System.Drawing.Color.Black;
            this.LoadDataBtn.Location = new System.Drawing.Point(422, 393);
            this.LoadDataBtn.Name = "LoadDataBtn";
            this.LoadDataBtn.Size = new System.Drawing.Size(200, 28);
            this.LoadDataBtn.TabIndex = 1;
            this.LoadDataBtn.Text = "Загрузить из прибора";
            this.LoadDataBtn.UseVisualStyleBackColor = false;
            this.LoadDataBtn.Click += new System.EventHandler(this.LoadDataBtn_Click);
            // 
            // MeasureGrid
            // 
            this.MeasureGrid.AllowUserToAddRows = false;
            this.MeasureGrid.AllowUserToDeleteRows = false;
            this.MeasureGrid.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.MeasureGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MeasureGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NomVal,
            this.SigNomVal,
            this.RealDirVal,
            this.DirVal,
            this.DirDiff,
            this.RealRevVal,
            this.RevVal,
            this.RevDiff,
            this.Vari});
            this.MeasureGrid.Location = new System.Drawing.Point(6, 19);
            this.MeasureGrid.MultiSelect = false;
            this.MeasureGrid.Name = "MeasureGrid";
            this.MeasureGrid.RowHeadersVisible = false;
            this.MeasureGrid.RowHeadersWidth = 24;
            this.MeasureGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MeasureGrid.Size = new System.Drawing.Size(616, 349);
            this.MeasureGrid.TabIndex = 0;
            // 
            // NomVal
            // 
            dataGridViewCellStyle1.Format = "0.#####";
            this.NomVal.DefaultCellStyle = dataGridViewCellStyle1;
            this.NomVal.HeaderText = "Номинал. значение давления";
            this.NomVal.Name = "NomVal";
            this.NomVal.ToolTipText = "Нажмите для сортировки";
            this.NomVal.Width = 136;
            // 
            // SigNomVal
            // 
            dataGridViewCellStyle2.Format = "0.#####";
            this.SigNomVal.DefaultCellStyle = dataGridViewCellStyle2;
            this.SigNomVal.HeaderText = "Номинал. значение сигнала";
            this.SigNomVal.Name = "SigNomVal";
            this.SigNomVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SigNomVal.Visible = false;
            this.SigNomVal.Width = 68;
            // 
            // RealDirVal
            // 
            dataGridViewCellStyle3.Format = "0.#####";
            this.RealDirVal.DefaultCellStyle = dataGridViewCellStyle3;
            this.RealDirVal.HeaderText = "Измерен. значение давления прямой ход";
            this.RealDirVal.Name = "RealDirVal";
            this.RealDirVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RealDirVal.Visible = false;
            this.RealDirVal.Width = 68;
            // 
            // DirVal
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle4.Format = "0.#####";
            this.DirVal.DefaultCellStyle = dataGridViewCellStyle4;
            this.DirVal.HeaderText = "Показания, прямой ход";
            this.DirVal.Name = "DirVal";
            this.DirVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DirVal.Width = 136;
            // 
            // DirDiff
            // 
            dataGridViewCellStyle5.Format = "0.#####";
            this.DirDiff.DefaultCellStyle = dataGridViewCellStyle5;
            this.DirDiff.HeaderText = "Погрешн., прямой ход, %";
            this.DirDiff.Name = "DirDiff";
            this.DirDiff.ReadOnly = true;
            this.DirDiff.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DirDiff.Width = 68;
            // 
            // RealRevVal
            // 
            dataGridViewCellStyle6.Format = "0.#####";
            this.RealRevVal.DefaultCellStyle = dataGridViewCellStyle6;
            this.RealRevVal.HeaderText = "Измерен. значение давления прямой ход";
            this.RealRevVal.Name = "RealRevVal";
            this.RealRevVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RealRevVal.Visible = false;
            this.RealRevVal.Width = 68;
            // 
            // RevVal
            // 
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle7.Format = "0.#####";
            this.RevVal.DefaultCellStyle = dataGridViewCellStyle7;
            this.RevVal.HeaderText = "Показания, обратный ход";
            this.RevVal.Name = "RevVal";
            this.RevVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RevVal.Width = 136;
            // 
            // RevDiff
            // 
            dataGridViewCellStyle8.Format = "0.#####";
            this.RevDiff.DefaultCellStyle = dataGridViewCellStyle8;
            this.RevDiff.HeaderText = "Погрешн., обратный ход, %";
            this.RevDiff.Name = "RevDiff";
            this.RevDiff.ReadOnly = true;
            this.RevDiff.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RevDiff.Width = 68;
            // 
            // Vari
            // 
            dataGridViewCellStyle9.Format = "0.#####";
            this.Vari.DefaultCellStyle = dataGridViewCellStyle9;
            this.Vari.HeaderText = "Вариация, %";
            this.Vari.Name = "Vari";
            this.Vari.ReadOnly = true;
            this.Vari.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Vari.Width = 68;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.VoltTxt);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.HumTxt);
            this.groupBox1.Controls.Add(this.HumLabel);
            this.groupBox1.Controls.Add(this.AmbTemp);
            this.groupBox1.Controls.Add(this.AmbTempLabel);
            this.groupBox1.Controls.Add(this.AtmPressTxt);
            this.groupBox1.Controls.Add(this.AtmPressLabel);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox1.Location = new System.Drawing.Point(6, 386);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 162);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Условия поверки";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(221, 120);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 16);
            this.label9.TabIndex = 29;
            this.label9.Text = "В";
            // 
            // VoltTxt
            // 
            this.VoltTxt.BackColor = System.Drawing.Color.White;
            this.VoltTxt.ForeColor = System.Drawing.Color.Black;
            this.VoltTxt.Location = new System.Drawing.Point(158, 117);
            this.VoltTxt.Name = "VoltTxt";
            this.VoltTxt.Size = new System.Drawing.Size(57, 23);
            this.VoltTxt.TabIndex = 28;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 120);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(139, 16);
            this.label8.TabIndex = 27;
            this.label8.Text = "Напряжение питания:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(217, 91);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 16);
            this.label15.TabIndex = 26;
            this.label15.Text = "кПа";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(217, 39);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(22, 16);
            this.label13.TabIndex = 20;
            this.label13.Text = "°C";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(220, 65);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(20, 16);
            this.label14.TabIndex = 25;
            this.label14.Text = "%";
            // 
            // HumTxt
            // 
            this.HumTxt.BackColor = System.Drawing.Color.White;
            this.HumTxt.ForeColor = System.Drawing.Color.Black;
            this.HumTxt.Location = new System.Drawing.Point(158, 62);
            this.HumTxt.Name = "HumTxt";
            this.HumTxt.Size = new System.Drawing.Size(57, 23);
            this.HumTxt.TabIndex = 19;
            this.HumTxt.Text = "50";
            // 
            // HumLabel
            // 
            this.HumLabel.AutoSize = true;
            this.HumLabel.Location = new System.Drawing.Point(7, 65);
            this.HumLabel.Name = "HumLabel";
            this.HumLabel.Size = new System.Drawing.Size(120, 16);
            this.HumLabel.TabIndex = 18;
            this.HumLabel.Text = "Относ. влажность:";
            // 
            // AmbTemp
            // 
            this.AmbTemp.BackColor = System.Drawing.Color.White;
            this.AmbTemp.ForeColor = System.Drawing.Color.Black;
            this.AmbTemp.Location = new System.Drawing.Point(158, 36);
            this.AmbTemp.Name = "AmbTemp";
            this.AmbTemp.Size = new System.Drawing.Size(57, 23);
            this.AmbTemp.TabIndex = 17;
            this.AmbTemp.Text = "20";
            // 
            // AmbTempLabel
            // 
            this.AmbTempLabel.AutoSize = true;
            this.AmbTempLabel.Location = new System.Drawing.Point(6, 39);
            this.AmbTempLabel.Name = "AmbTempLabel";
            this.AmbTempLabel.Size = new System.Drawing.Size(111, 16);
            this.AmbTempLabel.TabIndex = 16;
            this.AmbTempLabel.Text = "Температура ОС:";
            // 
            // AtmPressTxt
            // 
            this.AtmPressTxt.BackColor = System.Drawing.Color.White;
            this.AtmPressTxt.ForeColor = System.Drawing.Color.Black;
            this.AtmPressTxt.Location = new System.Drawing.Point(158, 88);
            this.AtmPressTxt.Name = "AtmPressTxt";
            this.AtmPressTxt.Size = new System.Drawing.Size(57, 23);
            this.AtmPressTxt.TabIndex = 15;
            this.AtmPressTxt.Text = "100";
            // 
            // AtmPressLabel
            // 
            this.AtmPressLabel.AutoSize = true;
            this.AtmPressLabel.Location = new System.Drawing.Point(6, 91);
            this.AtmPressLabel.Name = "AtmPressLabel";
            this.AtmPressLabel.Size = new System.Drawing.Size(99, 16);
            this.AtmPressLabel.TabIndex = 14;
            this.AtmPressLabel.Text = "Атм. давление:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.PSBrandTxt);
            this.groupBox4.Controls.Add(this.PSModelTxt);
            this.groupBox4.Controls.Add(this.PSBrandLabel);
            this.groupBox4.Controls.Add(this.PSAddrLabel);
            this.groupBox4.Controls.Add(this.PSAddrTxt);
            this.groupBox4.Controls.Add(this.PSOrgLabel);
            this.groupBox4.Controls.Add(this.PSTypeBox);
            this.groupBox4.Controls.Add(this.PSTypeLabel);
            this.groupBox4.Controls.Add(this.PSOrgTxt);
            this.groupBox4.Controls.Add(this.PressUnitsBox);
            this.groupBox4.Controls.Add(this.PressUnitsLabel);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.PSAccBox);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this.PSMaxRngBox);
            this.groupBox4.Controls.Add(this.PSMinRngBox);
            this.groupBox4.Controls.Add(this.PSSignalBox);
            this.groupBox4.Controls.Add(this.PSSignalLabel);
            this.groupBox4.Controls.Add(this.PSMetodLabel);
            this.groupBox4.Controls.Add(this.PSMetodTxt);
            this.groupBox4.Controls.Add(this.PSAccLabel);
            this.groupBox4.Controls.Add(this.PSRngLabel);
            this.groupBox4.Controls.Add(this.PSModelLabel);
            this.groupBox4.Controls.Add(this.PSProbBox);
            this.groupBox4.Controls.Add(this.PSVisualBox);
            this.groupBox4.Controls.Add(this.PSProbLabel);
            this.groupBox4.Controls.Add(this.PSVisualLabel);
            this.groupBox4.Controls.Add(this.PSRegNumBox);
            this.groupBox4.Controls.Add(this.PSRegNumLabel);
            this.groupBox4.Controls.Add(this.PSSerNumBox);
            this.groupBox4.Controls.Add(this.PSSerNumLabel);
            this.groupBox4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox4.ForeColor = System.Drawing.Color.Black;
            this.groupBox4.Location = new System.Drawing.Point(262, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(250, 594);
            this.groupBox4.TabIndex = 23;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Поверяемое средство";
            // 
            // PSBrandTxt
            // 
            this.PSBrandTxt.Location = new System.Drawing.Point(121, 107);
            this.PSBrandTxt.Name = "PSBrandTxt";
            this.PSBrandTxt.Size = new System.Drawing.Size(123, 23);
            this.PSBrandTxt.TabIndex = 65;
            // 
            // PSModelTxt
            // 
            this.PSModelTxt.Location = new System.Drawing.Point(121, 136);
            this.PSModelTxt.Name = "PSModelTxt";
            this.PSModelTxt.Size = new System.Drawing.Size(123, 23);
            this.PSModelTxt.TabIndex = 64;
            // 
            // PSBrandLabel
            // 
            this.PSBrandLabel.AutoSize = true;
            this.PSBrandLabel.Location = new System.Drawing.Point(6, 110);
            this.PSBrandLabel.Name = "PSBrandLabel";
            this.PSBrandLabel.Size = new System.Drawing.Size(103, 16);
            this.PSBrandLabel.TabIndex = 63;
            this.PSBrandLabel.Text = "Производитель:";
            // 
            // PSAddrLabel
            // 
            this.PSAddrLabel.AutoSize = true;
            this.PSAddrLabel.Location = new System.Drawing.Point(5, 500);
            this.PSAddrLabel.Name = "PSAddrLabel";
            this.PSAddrLabel.Size = new System.Drawing.Size(111, 16);
            this.PSAddrLabel.TabIndex = 61;
            this.PSAddrLabel.Text = "Адрес заказчика:";
            // 
            // PSAddrTxt
            // 
            this.PSAddrTxt.BackColor = System.Drawing.Color.White;
            this.PSAddrTxt.ForeColor = System.Drawing.Color.Black;
            this.PSAddrTxt.Location = new System.Drawing.Point(6, 519);
            this.PSAddrTxt.Name = "PSAddrTxt";
            this.PSAddrTxt.Size = new System.Drawing.Size(238, 64);
            this.PSAddrTxt.TabIndex = 60;
            this.PSAddrTxt.Text = "";
            // 
            // PSOrgLabel
            // 
            this.PSOrgLabel.AutoSize = true;
            this.PSOrgLabel.Location = new System.Drawing.Point(6, 451);
            this.PSOrgLabel.Name = "PSOrgLabel";
            this.PSOrgLabel.Size = new System.Drawing.Size(162, 16);
            this.PSOrgLabel.TabIndex = 44;
            this.PSOrgLabel.Text = "Наименование заказчика:";
            // 
            // PSTypeBox
            // 
            this.PSTypeBox.BackColor = System.Drawing.Color.White;
            this.PSTypeBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.PSTypeBox.DropDownWidth = 400;
            this.PSTypeBox.ForeColor = System.Drawing.Color.Black;
            this.PSTypeBox.FormattingEnabled = true;
            this.PSTypeBox.Items.AddRange(new object[] {
            "Манометр",
            "Манометр абсолютного давления",
            "Манометр цифровой",
            "Манометр образцовый",
            "Манометр электроконтактный",
            "Дифманометр",
            "Вакуумметр",
            "Мановакуумметр",
            "Напоромер",
            "Перепадомер",
            "Тягомер",
            "Тягонапоромер",
            "Преобразователь дифференциального давления",
            "Преобразователь избыточного давления",
            "Преобразователь абсолютного давления",
            "Калибратор, контроллер (задатчик) давления",
            "Контроллер (задатчик) давления",
            "Калибратор давления",
            "Реле давления",
            "Барометр"});
            this.PSTypeBox.Location = new System.Drawing.Point(47, 77);
            this.PSTypeBox.Name = "PSTypeBox";
            this.PSTypeBox.Size = new System.Drawing.Size(197, 24);
            this.PSTypeBox.TabIndex = 58;
            this.PSTypeBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
            // 
            // PSTypeLabel
            // 
            this.PSTypeLabel.AutoSize = true;
            this.PSTypeLabel.Location = new System.Drawing.Point(6, 80);
            this.PSTypeLabel.Name = "PSTypeLabel";
            this.PSTypeLabel.Size = new System.Drawing.Size(35, 16);
            this.PSTypeLabel.TabIndex = 57;
            this.PSTypeLabel.Text = "Тип:";
            // 
            // PSOrgTxt
            // 
            this.PSOrgTxt.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.PSOrgTxt.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.PSOrgTxt.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.PSOrgTxt.DropDownWidth = 400;
            this.PSOrgTxt.FormattingEnabled = true;
            this.PSOrgTxt.Location = new System.Drawing.Point(6, 470);
            this.PSOrgTxt.Name = "PSOrgTxt";
            this.PSOrgTxt.Size = new System.Drawing.Size(238, 24);
            this.PSOrgTxt.TabIndex = 59;
            this.PSOrgTxt.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
            this.PSOrgTxt.SelectedIndexChanged += new System.EventHandler(this.PSOrgTxt_SelectedIndexChanged);
            // 
            // PressUnitsBox
            // 
            this.PressUnitsBox.BackColor = System.Drawing.Color.White;
            this.PressUnitsBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.PressUnitsBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PressUnitsBox.ForeColor = System.Drawing.Color.Black;
            this.PressUnitsBox.FormattingEnabled = true;
            this.PressUnitsBox.Location = new System.Drawing.Point(121, 229);
            this.PressUnitsBox.Name = "PressUnitsBox";
            this.PressUnitsBox.Size = new System.Drawing.Size(123, 24);
            this.PressUnitsBox.TabIndex = 56;
            this.PressUnitsBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
            this.PressUnitsBox.SelectedIndexChanged += new System.EventHandler(this.PressUnitsBox_SelectedIndexChanged);
            // 
            // PressUnitsLabel
            // 
            this.PressUnitsLabel.AutoSize = true;
            this.PressUnitsLabel.Location = new System.Drawing.Point(6, 232);
            this.PressUnitsLabel.Name = "PressUnitsLabel";
            this.PressUnitsLabel.Size = new System.Drawing.Size(64, 16);
            this.PressUnitsLabel.TabIndex = 55;
            this.PressUnitsLabel.Text = "Единицы:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(175, 174);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(20, 16);
            this.label34.TabIndex = 54;
            this.label34.Text = "%";
            // 
            // PSAccBox
            //             
            this.PSAccBox.BackColor = System.Drawing.Color.White;
            this.PSAccBox.ForeColor = System.Drawing.Color.Black;
            this.PSAccBox.Location = new System.Drawing.Point(121, 171);
            this.PSAccBox.Name = "PSAccBox";
            this.PSAccBox.Size = new System.Drawing.Size(44, 23);
            this.PSAccBox.TabIndex = 53;
            this.PSAccBox.TextChanged += new System.EventHandler(this.PSAccBox_TextChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(175, 203);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(13, 16);
            this.label32.TabIndex = 51;
            this.label32.Text = "-";
            // 
            // PSMaxRngBox
            // 
            this.PSMaxRngBox.BackColor = System.Drawing.Color.White;
            this.PSMaxRngBox.ForeColor = System.Drawing.Color.Black;
            this.PSMaxRngBox.Location = new System.Drawing.Point(200, 200);
            this.PSMaxRngBox.Name = "PSMaxRngBox";
            this.PSMaxRngBox.Size = new System.Drawing.Size(44, 23);
            this.PSMaxRngBox.TabIndex = 50;
            this.PSMaxRngBox.Text="0";
            this.PSMaxRngBox.TextChanged += new System.EventHandler(this.PSMaxRngBox_TextChanged);
           // 
            // PSMinRngBox
            // 
            this.PSMinRngBox.BackColor = System.Drawing.Color.White;
            this.PSMinRngBox.ForeColor = System.Drawing.Color.Black;
            this.PSMinRngBox.Location = new System.Drawing.Point(121, 200);
            this.PSMinRngBox.Name = "PSMinRngBox";
            this.PSMinRngBox.Size = new System.Drawing.Size(44, 23);
            this.PSMinRngBox.TabIndex = 49;
            this.PSMinRngBox.Text="0";
            this.PSMinRngBox.TextChanged += new System.EventHandler(this.PSMinRngBox_TextChanged);
            // 
            // PSSignalBox
            // 
            this.PSSignalBox.BackColor = System.Drawing.Color.White;
            this.PSSignalBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.PSSignalBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PSSignalBox.ForeColor = System.Drawing.Color.Black;
            this.PSSignalBox.FormattingEnabled = true;
            this.PSSignalBox.Location = new System.Drawing.Point(121, 259);
            this.PSSignalBox.Name = "PSSignalBox";
            this.PSSignalBox.Size = new System.Drawing.Size(123, 24);
            this.PSSignalBox.TabIndex = 48;
            this.PSSignalBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
            this.PSSignalBox.SelectedIndexChanged += new System.EventHandler(this.PSSignalBox_SelectedIndexChanged);
            // 
            // PSSignalLabel
            // 
            this.PSSignalLabel.AutoSize = true;
            this.PSSignalLabel.Location = new System.Drawing.Point(6, 264);
            this.PSSignalLabel.Name = "PSSignalLabel";
            this.PSSignalLabel.Size = new System.Drawing.Size(113, 16);
            this.PSSignalLabel.TabIndex = 47;
            this.PSSignalLabel.Text = "Выходной сигнал:";
            // 
            // PSMetodLabel
            // 
            this.PSMetodLabel.AutoSize = true;
            this.PSMetodLabel.Location = new System.Drawing.Point(6, 293);
            this.PSMetodLabel.Name = "PSMetodLabel";
            this.PSMetodLabel.Size = new System.Drawing.Size(210, 16);
            this.PSMetodLabel.TabIndex = 46;
            this.PSMetodLabel.Text = "Наименование методики поверки:";
            // 
            // PSMetodTxt
            // 
            this.PSMetodTxt.BackColor = System.Drawing.Color.White;
            this.PSMetodTxt.ForeColor = System.Drawing.Color.Black;
            this.PSMetodTxt.Location = new System.Drawing.Point(6, 312);
            this.PSMetodTxt.Name = "PSMetodTxt";
            this.PSMetodTxt.Size = new System.Drawing.Size(238, 56);
            this.PSMetodTxt.TabIndex = 45;
            this.PSMetodTxt.Text = "";
            // 
            // PSAccLabel
            // 
            this.PSAccLabel.AutoSize = true;
            this.PSAccLabel.Location = new System.Drawing.Point(6, 174);
            this.PSAccLabel.Name = "PSAccLabel";
            this.PSAccLabel.Size = new System.Drawing.Size(103, 16);
            this.PSAccLabel.TabIndex = 41;
            this.PSAccLabel.Text = "Класс точности:";
            // 
            // PSRngLabel
            // 
            this.PSRngLabel.AutoSize = true;
            this.PSRngLabel.Location = new System.Drawing.Point(6, 203);
            this.PSRngLabel.Name = "PSRngLabel";
            this.PSRngLabel.Size = new System.Drawing.Size(70, 16);
            this.PSRngLabel.TabIndex = 39;
            this.PSRngLabel.Text = "Диапазон:";
            // 
            // PSModelLabel
            // 
            this.PSModelLabel.AutoSize = true;
            this.PSModelLabel.Location = new System.Drawing.Point(6, 139);
            this.PSModelLabel.Name = "PSModelLabel";
            this.PSModelLabel.Size = new System.Drawing.Size(99, 16);
            this.PSModelLabel.TabIndex = 38;
            this.PSModelLabel.Text = "Наименование:";
            // 
            // PSProbBox
            // 
            this.PSProbBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.PSProbBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.PSProbBox.BackColor = System.Drawing.Color.White;
            this.PSProbBox.ForeColor = System.Drawing.Color.Black;
            this.PSProbBox.FormattingEnabled = true;
            this.PSProbBox.Items.AddRange(new object[] {
            "соответствует",
            "не соответствует"});
            this.PSProbBox.Location = new System.Drawing.Point(121, 410);
            this.PSProbBox.Name = "PSProbBox";
            this.PSProbBox.Size = new System.Drawing.Size(123, 24);
            this.PSProbBox.TabIndex = 36;
            this.PSProbBox.Text = "соответствует";
            // 
            // PSVisualBox
            // 
            this.PSVisualBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.PSVisualBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.PSVisualBox.BackColor = System.Drawing.Color.White;
            this.PSVisualBox.ForeColor = System.Drawing.Color.Black;
            this.PSVisualBox.FormattingEnabled = true;
            this.PSVisualBox.Items.AddRange(new object[] {
            "соответствует",
            "не соответствует"});
            this.PSVisualBox.Location = new System.Drawing.Point(121, 380);
            this.PSVisualBox.Name = "PSVisualBox";
            this.PSVisualBox.Size = new System.Drawing.Size(123, 24);
            this.PSVisualBox.TabIndex = 35;
            this.PSVisualBox.Text = "соответствует";
            // 
            // PSProbLabel
            // 
            this.PSProbLabel.AutoSize = true;
            this.PSProbLabel.Location = new System.Drawing.Point(6, 413);
            this.PSProbLabel.Name = "PSProbLabel";
            this.PSProbLabel.Size = new System.Drawing.Size(92, 16);
            this.PSProbLabel.TabIndex = 34;
            this.PSProbLabel.Text = "Опробование:";
            // 
            // PSVisualLabel
            // 
            this.PSVisualLabel.AutoSize = true;
            this.PSVisualLabel.Location = new System.Drawing.Point(6, 383);
            this.PSVisualLabel.Name = "PSVisualLabel";
            this.PSVisualLabel.Size = new System.Drawing.Size(110, 16);
            this.PSVisualLabel.TabIndex = 33;
            this.PSVisualLabel.Text = "Внешний осмотр:";
            // 
            // PSRegNumBox
            // 
            this.PSRegNumBox.BackColor = System.Drawing.Color.White;
            this.PSRegNumBox.ForeColor = System.Drawing.Color.Black;
            this.PSRegNumBox.Location = new System.Drawing.Point(142, 48);
            this.PSRegNumBox.Name = "PSRegNumBox";
            this.PSRegNumBox.Size = new System.Drawing.Size(102, 23);
            this.PSRegNumBox.TabIndex = 32;
            // 
            // PSRegNumLabel
            // 
            this.PSRegNumLabel.AutoSize = true;
            this.PSRegNumLabel.Location = new System.Drawing.Point(6, 51);
            this.PSRegNumLabel.Name = "PSRegNumLabel";
            this.PSRegNumLabel.Size = new System.Drawing.Size(130, 16);
            this.PSRegNumLabel.TabIndex = 31;
            this.PSRegNumLabel.Text = "Номер в госреестре:";
            // 
            // PSSerNumBox
            // 
            this.PSSerNumBox.BackColor = System.Drawing.Color.White;
            this.PSSerNumBox.ForeColor = System.Drawing.Color.Black;
            this.PSSerNumBox.Location = new System.Drawing.Point(142, 19);
            this.PSSerNumBox.Name = "PSSerNumBox";
            this.PSSerNumBox.Size = new System.Drawing.Size(102, 23);
            this.PSSerNumBox.TabIndex = 30;
            // 
            // PSSerNumLabel
            // 
            this.PSSerNumLabel.AutoSize = true;
            this.PSSerNumLabel.Location = new System.Drawing.Point(6, 22);
            this.PSSerNumLabel.Name = "PSSerNumLabel";
            this.PSSerNumLabel.Size = new System.Drawing.Size(114, 16);
            this.PSSerNumLabel.TabIndex = 29;
            this.PSSerNumLabel.Text = "Заводской номер:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.SPRegNumBox);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.SPSerNumBox);
            this.groupBox3.Controls.Add(this.SPSerNumLabel);
            this.groupBox3.Controls.Add(this.SPAccBox);
            this.groupBox3.Controls.Add(this.SPAccLabel);
            this.groupBox3.Controls.Add(this.SPSaveBtn);
            this.groupBox3.Controls.Add(this.ConnectBtn);
            this.groupBox3.Controls.Add(this.SPAddictLabel);
            this.groupBox3.Controls.Add(this.SPAddictTxt);
            this.groupBox3.Controls.Add(this.SPRangeBox);
            this.groupBox3.Controls.Add(this.SPRangeLabel);
            this.groupBox3.Controls.Add(this.SPModelBox);
            this.groupBox3.Controls.Add(this.SPModelLabel);
            this.groupBox3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox3.ForeColor = System.Drawing.Color.Black;
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(250, 374);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Средства поверки";
            // 
            // SPRegNumBox
            // 
            this.SPRegNumBox.BackColor = System.Drawing.Color.White;
            this.SPRegNumBox.ForeColor = System.Drawing.Color.Black;
            this.SPRegNumBox.Location = new System.Drawing.Point(126, 154);
            this.SPRegNumBox.Name = "SPRegNumBox";
            this.SPRegNumBox.Size = new System.Drawing.Size(118, 23);
            this.SPRegNumBox.TabIndex = 31;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(7, 157);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 16);
            this.label2.TabIndex = 30;
            this.label2.Text = "Рег. номер:";
            // 
            // SPSerNumBox
            // 
            this.SPSerNumBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.SPSerNumBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.SPSerNumBox.BackColor = System.Drawing.Color.White;
            this.SPSerNumBox.ForeColor = System.Drawing.Color.Black;
            this.SPSerNumBox.FormattingEnabled = true;
            this.SPSerNumBox.Location = new System.Drawing.Point(126, 64);
            this.SPSerNumBox.Name = "SPSerNumBox";
            this.SPSerNumBox.Size = new System.Drawing.Size(118, 24);
            this.SPSerNumBox.TabIndex = 29;
            this.SPSerNumBox.SelectedIndexChanged += new System.EventHandler(this.SPSerNumBox_SelectedIndexChanged);
            // 
            // SPSerNumLabel
            // 
            this.SPSerNumLabel.AutoSize = true;
            this.SPSerNumLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.SPSerNumLabel.ForeColor = System.Drawing.Color.Black;
            this.SPSerNumLabel.Location = new System.Drawing.Point(7, 67);
            this.SPSerNumLabel.Name = "SPSerNumLabel";
            this.SPSerNumLabel.Size = new System.Drawing.Size(114, 16);
            this.SPSerNumLabel.TabIndex = 28;
            this.SPSerNumLabel.Text = "Заводской номер:";
            // 
            // SPAccBox
            // 
            this.SPAccBox.BackColor = System.Drawing.Color.White;
            this.SPAccBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SPAccBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SPAccBox.ForeColor = System.Drawing.Color.Black;
            this.SPAccBox.FormattingEnabled = true;
            this.SPAccBox.Location = new System.Drawing.Point(126, 94);
            this.SPAccBox.Name = "SPAccBox";
            this.SPAccBox.Size = new System.Drawing.Size(118, 24);
            this.SPAccBox.TabIndex = 26;
            this.SPAccBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
            this.SPAccBox.SelectedIndexChanged += new System.EventHandler(this.SPAccBox_SelectedIndexChanged);
            // 
            // SPAccLabel
            // 
            this.SPAccLabel.AutoSize = true;
            this.SPAccLabel.Location = new System.Drawing.Point(6, 97);
            this.SPAccLabel.Name = "SPAccLabel";
            this.SPAccLabel.Size = new System.Drawing.Size(103, 16);
            this.SPAccLabel.TabIndex = 25;
            this.SPAccLabel.Text = "Класс точности:";
            // 
            // SPSaveBtn
            // 
            this.SPSaveBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.SPSaveBtn.ForeColor = System.Drawing.Color.Black;
            this.SPSaveBtn.Location = new System.Drawing.Point(129, 193);
            this.SPSaveBtn.Name = "SPSaveBtn";
            this.SPSaveBtn.Size = new System.Drawing.Size(115, 28);
            this.SPSaveBtn.TabIndex = 24;
            this.SPSaveBtn.Text = "Сохранить";
            this.SPSaveBtn.UseVisualStyleBackColor = false;
            this.SPSaveBtn.Click += new System.EventHandler(this.SPSaveBtn_Click);
            // 
            // ConnectBtn
            // 
            this.ConnectBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConnectBtn.ForeColor = System.Drawing.Color.Black;
            this.ConnectBtn.Location = new System.Drawing.Point(6, 193);
            this.ConnectBtn.Name = "ConnectBtn";
            this.ConnectBtn.Size = new System.Drawing.Size(115, 28);
            this.ConnectBtn.TabIndex = 22;
            this.ConnectBtn.Text = "Подключить";
            this.ConnectBtn.UseVisualStyleBackColor = false;
            this.ConnectBtn.Click += new System.EventHandler(this.ConnectBtn_Click);
            // 
            // SPAddictLabel
            // 
            this.SPAddictLabel.AutoSize = true;
            this.SPAddictLabel.Location = new System.Drawing.Point(6, 226);
            this.SPAddictLabel.Name = "SPAddictLabel";
            this.SPAddictLabel.Size = new System.Drawing.Size(171, 16);
            this.SPAddictLabel.TabIndex = 21;
            this.SPAddictLabel.Text = "Дополнительные средства:";
            // 
            // SPAddictTxt
            // 
            this.SPAddictTxt.BackColor = System.Drawing.Color.White;
            this.SPAddictTxt.ForeColor = System.Drawing.Color.Black;
            this.SPAddictTxt.Location = new System.Drawing.Point(6, 245);
            this.SPAddictTxt.Name = "SPAddictTxt";
            this.SPAddictTxt.Size = new System.Drawing.Size(238, 123);
            this.SPAddictTxt.TabIndex = 20;
            this.SPAddictTxt.Text = "";
            // 
            // SPRangeBox
            // 
            this.SPRangeBox.BackColor = System.Drawing.Color.White;
            this.SPRangeBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SPRangeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SPRangeBox.ForeColor = System.Drawing.Color.Black;
            this.SPRangeBox.FormattingEnabled = true;
            this.SPRangeBox.Location = new System.Drawing.Point(126, 124);
            this.SPRangeBox.Name = "SPRangeBox";
            this.SPRangeBox.Size = new System.Drawing.Size(118, 24);
            this.SPRangeBox.TabIndex = 19;
            this.SPRangeBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
            // 
            // SPRangeLabel
            // 
            this.SPRangeLabel.AutoSize = true;
            this.SPRangeLabel.Location = new System.Drawing.Point(6, 127);
            this.SPRangeLabel.Name = "SPRangeLabel";
            this.SPRangeLabel.Size = new System.Drawing.Size(70, 16);
            this.SPRangeLabel.TabIndex = 18;
            this.SPRangeLabel.Text = "Диапазон:";
            // 
            // SPModelBox
            // 
            this.SPModelBox.BackColor = System.Drawing.Color.White;
            this.SPModelBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SPModelBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SPModelBox.ForeColor = System.Drawing.Color.Black;
            this.SPModelBox.FormattingEnabled = true;
            this.SPModelBox.Items.AddRange(new object[] {
            "IXRITRO 100 (RS232)",
            "IXRITRO 110 (RS232)",
            "IXRITRO 100 (USB)",
            "MC100 (USB)",
            "MC110 (USB)"});
            this.SPModelBox.Location = new System.Drawing.Point(106, 34);
            this.SPModelBox.Name = "SPModelBox";
            this.SPModelBox.Size = new System.Drawing.Size(138, 24);
            this.SPModelBox.TabIndex = 11;
            this.SPModelBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
            this.SPModelBox.SelectedIndexChanged += new System.EventHandler(this.SPModelBox_SelectedIndexChanged);
            // 
            // SPModelLabel
            // 
            this.SPModelLabel.AutoSize = true;
            this.SPModelLabel.Location = new System.Drawing.Point(7, 37);
            this.SPModelLabel.Name = "SPModelLabel";
            this.SPModelLabel.Size = new System.Drawing.Size(58, 16);
            this.SPModelLabel.TabIndex = 10;
            this.SPModelLabel.Text = "Модель:";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPage2.Controls.Add(this.groupBox11);
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Controls.Add(this.groupBox10);
            this.tabPage2.Controls.Add(this.groupBox9);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.ReleaseTxt);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.SaveSettings);
            this.tabPage2.ForeColor = System.Drawing.Color.Black;
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1154, 603);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Настройки";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.OrgAddBtn);
            this.groupBox11.Controls.Add(this.OrgCnclBtn);
            this.groupBox11.Controls.Add(this.OrgSaveBtn);
            this.groupBox11.Controls.Add(this.OrgDelBtn);
            this.groupBox11.Controls.Add(this.OrgGrid);
            this.groupBox11.Location = new System.Drawing.Point(529, 6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(617, 434);
            this.groupBox11.TabIndex = 25;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Справочник организаций";
            // 
            // OrgAddBtn
            // 
            this.OrgAddBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.OrgAddBtn.Location = new System.Drawing.Point(6, 403);
            this.OrgAddBtn.Name = "OrgAddBtn";
            this.OrgAddBtn.Size = new System.Drawing.Size(97, 25);
            this.OrgAddBtn.TabIndex = 9;
            this.OrgAddBtn.Text = "Добавить";
            this.OrgAddBtn.UseVisualStyleBackColor = false;
            this.OrgAddBtn.Click += new System.EventHandler(this.OrgAddBtn_Click);
            // 
            // OrgCnclBtn
            // 
            this.OrgCnclBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.OrgCnclBtn.Location = new System.Drawing.Point(212, 403);
            this.OrgCnclBtn.Name = "OrgCnclBtn";
            this.OrgCnclBtn.Size = new System.Drawing.Size(97, 25);
            this.OrgCnclBtn.TabIndex = 8;
            this.OrgCnclBtn.Text = "Отменить";
            this.OrgCnclBtn.UseVisualStyleBackColor = false;
            this.OrgCnclBtn.Click += new System.EventHandler(this.OrgCnclBtn_Click);
            // 
            // OrgSaveBtn
            // 
            this.OrgSaveBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.OrgSaveBtn.Location = new System.Drawing.Point(514, 403);
            this.OrgSaveBtn.Name = "OrgSaveBtn";
            this.OrgSaveBtn.Size = new System.Drawing.Size(97, 25);
            this.OrgSaveBtn.TabIndex = 7;
            this.OrgSaveBtn.Text = "Сохранить";
            this.OrgSaveBtn.UseVisualStyleBackColor = false;
            this.OrgSaveBtn.Click += new System.EventHandler(this.OrgSaveBtn_Click);
            // 
            // OrgDelBtn
            // 
            this.OrgDelBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.OrgDelBtn.Location = new System.Drawing.Point(109, 403);
            this.OrgDelBtn.Name = "OrgDelBtn";
            this.OrgDelBtn.Size = new System.Drawing.Size(97, 25);
            this.OrgDelBtn.TabIndex = 5;
            this.OrgDelBtn.Text = "Удалить";
            this.OrgDelBtn.UseVisualStyleBackColor = false;
            this.OrgDelBtn.Click += new System.EventHandler(this.OrgDelBtn_Click);
            // 
            // OrgGrid
            // 
            this.OrgGrid.AllowUserToAddRows = false;
            this.OrgGrid.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.OrgGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.OrgGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Org,
            this.Addr});
            this.OrgGrid.Location = new System.Drawing.Point(6, 19);
            this.OrgGrid.Name = "OrgGrid";
            this.OrgGrid.RowHeadersVisible = false;
            this.OrgGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.OrgGrid.Size = new System.Drawing.Size(605, 378);
            this.OrgGrid.TabIndex = 3;
            // 
            // Org
            // 
            this.Org.HeaderText = "Организация";
            this.Org.Name = "Org";
            this.Org.Width = 252;
            // 
            // Addr
            // 
            this.Addr.HeaderText = "Адрес";
            this.Addr.Name = "Addr";
            this.Addr.Width = 350;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.FindPortBtn);
            this.groupBox6.Controls.Add(this.BaudRateList);
            this.groupBox6.Controls.Add(this.PortList);
            this.groupBox6.Controls.Add(this.label4);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Location = new System.Drawing.Point(529, 446);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(617, 54);
            this.groupBox6.TabIndex = 24;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Коммуникации";
            // 
            // FindPortBtn
            // 
            this.FindPortBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.FindPortBtn.Location = new System.Drawing.Point(457, 21);
            this.FindPortBtn.Name = "FindPortBtn";
            this.FindPortBtn.Size = new System.Drawing.Size(141, 25);
            this.FindPortBtn.TabIndex = 10;
            this.FindPortBtn.Text = "Найти порт";
            this.FindPortBtn.UseVisualStyleBackColor = false;
            this.FindPortBtn.Click += new System.EventHandler(this.FindPortBtn_Click);
            // 
            // BaudRateList
            // 
            this.BaudRateList.BackColor = System.Drawing.Color.White;
            this.BaudRateList.ForeColor = System.Drawing.Color.Black;
            this.BaudRateList.FormattingEnabled = true;
            this.BaudRateList.Location = new System.Drawing.Point(314, 22);
            this.BaudRateList.Name = "BaudRateList";
            this.BaudRateList.Size = new System.Drawing.Size(100, 24);
            this.BaudRateList.TabIndex = 51;
            // 
            // PortList
            // 
            this.PortList.BackColor = System.Drawing.Color.White;
            this.PortList.ForeColor = System.Drawing.Color.Black;
            this.PortList.FormattingEnabled = true;
            this.PortList.Location = new System.Drawing.Point(106, 22);
            this.PortList.Name = "PortList";
            this.PortList.Size = new System.Drawing.Size(100, 24);
            this.PortList.TabIndex = 50;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(241, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 16);
            this.label4.TabIndex = 49;
            this.label4.Text = "Скорость:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 16);
            this.label3.TabIndex = 48;
            this.label3.Text = "Порт прибора:";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.UserAddBtn);
            this.groupBox10.Controls.Add(this.UserCnclBtn);
            this.groupBox10.Controls.Add(this.UserSaveBtn);
            this.groupBox10.Controls.Add(this.UserDelBtn);
            this.groupBox10.Controls.Add(this.UserBaseGrid);
            this.groupBox10.Location = new System.Drawing.Point(6, 232);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(517, 220);
            this.groupBox10.TabIndex = 23;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Поверители";
            // 
            // UserAddBtn
            // 
            this.UserAddBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.UserAddBtn.Location = new System.Drawing.Point(6, 189);
            this.UserAddBtn.Name = "UserAddBtn";
            this.UserAddBtn.Size = new System.Drawing.Size(97, 25);
            this.UserAddBtn.TabIndex = 9;
            this.UserAddBtn.Text = "Добавить";
            this.UserAddBtn.UseVisualStyleBackColor = false;
            this.UserAddBtn.Click += new System.EventHandler(this.UserAddBtn_Click);
            // 
            // UserCnclBtn
            // 
            this.UserCnclBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.UserCnclBtn.Location = new System.Drawing.Point(212, 189);
            this.UserCnclBtn.Name = "UserCnclBtn";
            this.UserCnclBtn.Size = new System.Drawing.Size(97, 25);
            this.UserCnclBtn.TabIndex = 8;
            this.UserCnclBtn.Text = "Отменить";
            this.UserCnclBtn.UseVisualStyleBackColor = false;
            this.UserCnclBtn.Click += new System.EventHandler(this.UserCnclBtn_Click);
            // 
            // UserSaveBtn
            // 
            this.UserSaveBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.UserSaveBtn.Location = new System.Drawing.Point(414, 189);
            this.UserSaveBtn.Name = "UserSaveBtn";
            this.UserSaveBtn.Size = new System.Drawing.Size(97, 25);
            this.UserSaveBtn.TabIndex = 7;
            this.UserSaveBtn.Text = "Сохранить";
            this.UserSaveBtn.UseVisualStyleBackColor = false;
            this.UserSaveBtn.Click += new System.EventHandler(this.UserSaveBtn_Click);
            // 
            // UserDelBtn
            // 
            this.UserDelBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.UserDelBtn.Location = new System.Drawing.Point(109, 189);
            this.UserDelBtn.Name = "UserDelBtn";
            this.UserDelBtn.Size = new System.Drawing.Size(97, 25);
            this.UserDelBtn.TabIndex = 5;
            this.UserDelBtn.Text = "Удалить";
            this.UserDelBtn.UseVisualStyleBackColor = false;
            this.UserDelBtn.Click += new System.EventHandler(this.UserDelBtn_Click);
            // 
            // UserBaseGrid
            // 
            this.UserBaseGrid.AllowUserToAddRows = false;
            this.UserBaseGrid.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.UserBaseGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.UserBaseGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PersName,
            this.Position});
            this.UserBaseGrid.Location = new System.Drawing.Point(6, 19);
            this.UserBaseGrid.Name = "UserBaseGrid";
            this.UserBaseGrid.RowHeadersVisible = false;
            this.UserBaseGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.UserBaseGrid.Size = new System.Drawing.Size(505, 164);
            this.UserBaseGrid.TabIndex = 3;
            // 
            // PersName
            // 
            this.PersName.HeaderText = "Фамилия и инициалы";
            this.PersName.Name = "PersName";
            this.PersName.Width = 190;
            // 
            // Position
            // 
            this.Position.HeaderText = "Должность";
            this.Position.Name = "Position";
            this.Position.Width = 310;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.EquipCnclBtn);
            this.groupBox9.Controls.Add(this.EquipSaveBtn);
            this.groupBox9.Controls.Add(this.EquipDelBtn);
            this.groupBox9.Controls.Add(this.SPBaseGrid);
            this.groupBox9.Location = new System.Drawing.Point(6, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(517, 220);
            this.groupBox9.TabIndex = 22;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Эталонные средства измерения";
            // 
            // EquipCnclBtn
            // 
            this.EquipCnclBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.EquipCnclBtn.Location = new System.Drawing.Point(109, 189);
            this.EquipCnclBtn.Name = "EquipCnclBtn";
            this.EquipCnclBtn.Size = new System.Drawing.Size(97, 25);
            this.EquipCnclBtn.TabIndex = 4;
            this.EquipCnclBtn.Text = "Отменить";
            this.EquipCnclBtn.UseVisualStyleBackColor = false;
            this.EquipCnclBtn.Click += new System.EventHandler(this.EquipCnclBtn_Click);
            // 
            // EquipSaveBtn
            // 
            this.EquipSaveBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.EquipSaveBtn.Location = new System.Drawing.Point(414, 189);
            this.EquipSaveBtn.Name = "EquipSaveBtn";
            this.EquipSaveBtn.Size = new System.Drawing.Size(97, 25);
            this.EquipSaveBtn.TabIndex = 3;
            this.EquipSaveBtn.Text = "Сохранить";
            this.EquipSaveBtn.UseVisualStyleBackColor = false;
            this.EquipSaveBtn.Click += new System.EventHandler(this.EquipSaveBtn_Click);
            // 
            // EquipDelBtn
            // 
            this.EquipDelBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.EquipDelBtn.Location = new System.Drawing.Point(6, 189);
            this.EquipDelBtn.Name = "EquipDelBtn";
            this.EquipDelBtn.Size = new System.Drawing.Size(97, 25);
            this.EquipDelBtn.TabIndex = 2;
            this.EquipDelBtn.Text = "Удалить";
            this.EquipDelBtn.UseVisualStyleBackColor = false;
            this.EquipDelBtn.Click += new System.EventHandler(this.EquipDelBtn_Click);
            // 
            // SPBaseGrid
            // 
            this.SPBaseGrid.AllowUserToAddRows = false;
            this.SPBaseGrid.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.SPBaseGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SPBaseGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SerNum,
            this.Model,
            this.AccurClass,
            this.Range,
            this.InModel,
            this.InAcc,
            this.InRange,
            this.RegNum});
            this.SPBaseGrid.Location = new System.Drawing.Point(6, 19);
            this.SPBaseGrid.Name = "SPBaseGrid";
            this.SPBaseGrid.ReadOnly = true;
            this.SPBaseGrid.RowHeadersVisible = false;
            this.SPBaseGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.SPBaseGrid.Size = new System.Drawing.Size(505, 164);
            this.SPBaseGrid.TabIndex = 0;
            // 
            // SerNum
            // 
            this.SerNum.HeaderText = "Номер";
            this.SerNum.Name = "SerNum";
            this.SerNum.ReadOnly = true;
            // 
            // Model
            // 
            this.Model.HeaderText = "Модель";
            this.Model.Name = "Model";
            this.Model.ReadOnly = true;
            // 
            // AccurClass
            // 
            this.AccurClass.HeaderText = "Точность";
            this.AccurClass.Name = "AccurClass";
            this.AccurClass.ReadOnly = true;
            // 
            // Range
            // 
            this.Range.HeaderText = "Диапазон";
            this.Range.Name = "Range";
            this.Range.ReadOnly = true;
            // 
            // InModel
            // 
            this.InModel.HeaderText = "Model";
            this.InModel.Name = "InModel";
            this.InModel.ReadOnly = true;
            this.InModel.Visible = false;
            // 
            // InAcc
            // 
            this.InAcc.HeaderText = "Accuracy";
            this.InAcc.Name = "InAcc";
            this.InAcc.ReadOnly = true;
            this.InAcc.Visible = false;
            // 
            // InRange
            // 
            this.InRange.HeaderText = "Range";
            this.InRange.Name = "InRange";
            this.InRange.ReadOnly = true;
            this.InRange.Visible = false;
            // 
            // RegNum
            // 
            this.RegNum.HeaderText = "Рег. номер";
            this.RegNum.Name = "RegNum";
            this.RegNum.ReadOnly = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.BrowseDBBtn);
            this.groupBox2.Controls.Add(this.DBPathTxt);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(529, 506);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(617, 52);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Общие";
            // 
            // BrowseDBBtn
            // 
            this.BrowseDBBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.BrowseDBBtn.ForeColor = System.Drawing.Color.Black;
            this.BrowseDBBtn.Location = new System.Drawing.Point(514, 20);
            this.BrowseDBBtn.Name = "BrowseDBBtn";
            this.BrowseDBBtn.Size = new System.Drawing.Size(97, 25);
            this.BrowseDBBtn.TabIndex = 15;
            this.BrowseDBBtn.Text = "Обзор...";
            this.BrowseDBBtn.UseVisualStyleBackColor = false;
            this.BrowseDBBtn.Click += new System.EventHandler(this.BrowseDBBtn_Click);
            // 
            // DBPathTxt
            // 
            this.DBPathTxt.BackColor = System.Drawing.Color.White;
            this.DBPathTxt.ForeColor = System.Drawing.Color.Black;
            this.DBPathTxt.Location = new System.Drawing.Point(106, 22);
            this.DBPathTxt.Name = "DBPathTxt";
            this.DBPathTxt.Size = new System.Drawing.Size(388, 23);
            this.DBPathTxt.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 16);
            this.label6.TabIndex = 8;
            this.label6.Text = "Путь к базе:";
            // 
            // ReleaseTxt
            // 
            this.ReleaseTxt.AutoSize = true;
            this.ReleaseTxt.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ReleaseTxt.Location = new System.Drawing.Point(271, 575);
            this.ReleaseTxt.Name = "ReleaseTxt";
            this.ReleaseTxt.Size = new System.Drawing.Size(50, 15);
            this.ReleaseTxt.TabIndex = 22;
            this.ReleaseTxt.Text = "Версия:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label5.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(9, 575);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(256, 15);
            this.label5.TabIndex = 21;
            this.label5.Text = "© ООО \"ПРИМЕР-СЕРВИС\"";
            this.label5.Click += new System.EventHandler(this.URLLabel_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label29);
            this.groupBox5.Controls.Add(this.HeaderTxtBox);
            this.groupBox5.Location = new System.Drawing.Point(6, 458);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(517, 100);
            this.groupBox5.TabIndex = 20;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Отчет";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 20);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(73, 16);
            this.label29.TabIndex = 40;
            this.label29.Text = "Заголовок:";
            // 
            // HeaderTxtBox
            // 
            this.HeaderTxtBox.BackColor = System.Drawing.Color.White;
            this.HeaderTxtBox.ForeColor = System.Drawing.Color.Black;
            this.HeaderTxtBox.Location = new System.Drawing.Point(6, 39);
            this.HeaderTxtBox.Name = "HeaderTxtBox";
            this.HeaderTxtBox.Size = new System.Drawing.Size(505, 55);
            this.HeaderTxtBox.TabIndex = 39;
            this.HeaderTxtBox.Text = "";
            // 
            // SaveSettings
            // 
            this.SaveSettings.BackColor = System.Drawing.Color.LightSteelBlue;
            this.SaveSettings.ForeColor = System.Drawing.Color.Black;
            this.SaveSettings.Location = new System.Drawing.Point(945, 567);
            this.SaveSettings.Name = "SaveSettings";
            this.SaveSettings.Size = new System.Drawing.Size(200, 30);
            this.SaveSettings.TabIndex = 17;
            this.SaveSettings.Text = "Сохранить настройки";
            this.SaveSettings.UseVisualStyleBackColor = false;
            this.SaveSettings.Click += new System.EventHandler(this.SaveSettings_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 639);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1166, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(129, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // MainTimer
            // 
            this.MainTimer.Interval = 200;
            this.MainTimer.Tick += new System.EventHandler(this.MainTimer_Tick);
            // 
            // driver_timer
            // 
            this.driver_timer.Interval = 250;
            this.driver_timer.Tick += new System.EventHandler(this.driver_timer_Tick);
            // 
            // checkBoxPoverka
            // 
            this.checkBoxPoverka.AutoSize = true;
            this.checkBoxPoverka.Location = new System.Drawing.Point(9, 89);
            this.checkBoxPoverka.Name = "checkBoxPoverka";
            this.checkBoxPoverka.Size = new System.Drawing.Size(75, 20);
            this.checkBoxPoverka.TabIndex = 47;
            this.checkBoxPoverka.Text = "поверки";
            this.checkBoxPoverka.UseVisualStyleBackColor = true;
            this.checkBoxPoverka.Checked = true;
            this.checkBoxPoverka.CheckedChanged += new System.EventHandler(this.checkBoxPoverka_CheckedChanged);
            this.checkBoxPoverka.CheckState = System.Windows.Forms.CheckState.Checked;
            // 
            // checkBoxCalibrovka
            // 
            this.checkBoxCalibrovka.AutoSize = true;
            this.checkBoxCalibrovka.Location = new System.Drawing.Point(95, 89);
            this.checkBoxCalibrovka.Name = "checkBoxCalibrovka";
            this.checkBoxCalibrovka.Size = new System.Drawing.Size(95, 20);
            this.checkBoxCalibrovka.TabIndex = 48;
            this.checkBoxCalibrovka.Text = "калибровки";
            this.checkBoxCalibrovka.UseVisualStyleBackColor = true;
            this.checkBoxCalibrovka.CheckedChanged += new System.EventHandler(this.checkBoxCalibrovka_CheckedChanged);


            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(1166, 661);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IXRITRO-1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MeasureGrid)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OrgGrid)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UserBaseGrid)).EndInit();
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SPBaseGrid)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
