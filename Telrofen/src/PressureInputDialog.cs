/*
 * A dialog that turns a deadweight tester's loaded weights into a pressure. The per-model weights
 * and piston data live in one GaugeModelData object reached by reflection: a model key plus a
 * suffix names a property, so one loop serves all seven models. The constructor builds the
 * controls, loads the data from the XML file or from built-in defaults, and binds it to the
 * controls. OK reads the controls back, computes the pressure of the selected tab's model into the
 * static Pressure and serializes the data back to the file, closing only if every entry parsed.
 * Cancel closes without changing Data, the file or Pressure.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Telrofen
{
    /// <summary>
    /// The deadweight tester ("ГПМ") dialog: one tab per tester model with its weights, piston area,
    /// Kd and Tkrl, plus the shared temperature and g. OK computes the pressure in MPa from the
    /// ticked weights into Pressure and keeps the entries in GaugeModelData.xml beside the program.
    /// </summary>
    public class PressureInputDialog : Form
    {
        /// <summary>
        /// The pressure computed by the last OK, MPa (kg, m/s² and mm² give N/mm²).
        /// </summary>
        public static double Pressure { get; private set; }

        /// <summary>
        /// Key of each model in the property names of GaugeModelData (compared ignoring case:
        /// Mp600Values, MP600_names, MP600_check, MP600_IPS_area, Mp600IpsKd, Mp600Tkrl), in tab order.
        /// </summary>
        private static readonly string[] ModelKeys = { "MP600", "MP60", "MP1000", "MGP05", "MGP4", "MGPV", "MP2500" };
        /// <summary>
        /// Tab captions, in the same order as ModelKeys.
        /// </summary>
        private static readonly string[] ModelTitles = { "МП-600", "МП-60", "МП-1000", "МГП-0,5", "МГП-4", "МГП-В", "МП-2500" };
        /// <summary>
        /// Default piston area of each model in mm², indexed like ModelKeys.
        /// </summary>
        private static readonly double[] DefaultAreas = { 5, 50, 2, 100, 50, 100, 1 };
        /// <summary>
        /// Default masses, kg: the piston first, then the weights.
        /// </summary>
        private static readonly double[][] DefaultMasses =
        {
            new double[] { 0.5, 5, 5, 5, 5, 5, 2.5, 1, 0.5, 0.5 },
            new double[] { 0.5, 5, 5, 5, 5, 5, 2.5, 1, 0.5, 0.5 },
            new double[] { 0.5, 5, 5, 5, 2, 1, 1, 0.5 },
            new double[] { 0.2, 1, 1, 1, 1, 0.5, 0.2, 0.1 },
            new double[] { 0.5, 5, 5, 5, 2, 1, 1, 0.5 },
            new double[] { 0.2, 1, 1, 0.5, 0.2, 0.1 },
            new double[] { 0.5, 5, 5, 5, 5, 2, 1, 1, 0.5 }
        };

        private static string DataFile
        {
            // The data file sits in the program's startup folder.
            get { return Path.Combine(Application.StartupPath, "GaugeModelData.xml"); }
        }

        /// <summary>
        /// The entries shown by the dialog; BindData puts them into the controls, OK reads them back.
        /// </summary>
        private GaugeModelData Data;

        private TabControl GaugeTabs;
        /// <summary>
        /// The per-model control arrays are indexed like ModelKeys and filled by CreateModelPage.
        /// </summary>
        private DataGridView[] WeightGrids;
        private TextBox[] AreaBoxes;
        private TextBox[] KdBoxes;
        private TextBox[] TkrlBoxes;
        private Label TempLabel;
        private TextBox TempBox;
        private Label GravityLabel;
        private TextBox GravityBox;
        private Button OkBtn;
        private Button CancelBtn;

        public PressureInputDialog()
        {
            // The controls must exist before BindData writes into them.
            InitializeComponent();
            Data = LoadData();
            BindData();
        }

        private static GaugeModelData LoadData()
        {
            // Without the file, or when it fails to deserialize, the defaults below are used.
            if (File.Exists(DataFile))
            {
                try
                {
                    using (var stream = File.OpenRead(DataFile))
                        return (GaugeModelData)new XmlSerializer(typeof(GaugeModelData)).Deserialize(stream);
                }
                catch (Exception)
                {
                    // A damaged file: start again from the defaults.
                }
            }
            // Only temperature and g are set here; Kd, Tkrl and the tab index keep the values
            // GaugeModelData starts with.
            var data = new GaugeModelData { temperature = 20, AccelerationFreeFail = 9.80665 };
            for (int m = 0; m < ModelKeys.Length; m++)
            {
                // Name 0 is the piston, the rest are numbered weights, matching the order of
                // DefaultMasses.
                var names = new string[DefaultMasses[m].Length];
                names[0] = "Поршень";
                for (int i = 1; i < names.Length; i++)
                    names[i] = "Груз " + i;
                // Cloned so that later edits of Data do not change the static default array.
                SetModelValue(data, m, "Values", DefaultMasses[m].Clone());
                SetModelValue(data, m, "_names", names);
                // A new bool array starts with every weight unticked.
                SetModelValue(data, m, "_check", new bool[names.Length]);
                SetModelValue(data, m, "_IPS_area", DefaultAreas[m]);
            }
            return data;
        }

        private static object GetModelValue(GaugeModelData data, int model, string suffix)
        {
            // The property is found by name at run time, so a key and suffix with no matching
            // property fail here rather than at compile time.
            return ModelProperty(model, suffix).GetValue(data, null);
        }

        private static void SetModelValue(GaugeModelData data, int model, string suffix, object value)
        {
            ModelProperty(model, suffix).SetValue(data, value, null);
        }

        private static PropertyInfo ModelProperty(int model, string suffix)
        {
            // IgnoreCase lets differently cased names such as Mp600Values and MP600_names be found
            // from the same key.
            return typeof(GaugeModelData).GetProperty(ModelKeys[model] + suffix,
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        /// <summary>
        /// Puts Data into the controls. The three weight arrays may differ in length in a hand-edited
        /// file: missing entries are shown empty.
        /// </summary>
        private void BindData()
        {
            for (int m = 0; m < ModelKeys.Length; m++)
            {
                // A missing array is treated as empty.
                var values = (double[])GetModelValue(Data, m, "Values") ?? new double[0];
                var names = (string[])GetModelValue(Data, m, "_names") ?? new string[0];
                var checks = (bool[])GetModelValue(Data, m, "_check") ?? new bool[0];
                // Example: 3 masses, 2 names and 3 ticks give 3 rows, the third with an empty
                // name.
                int count = Math.Max(values.Length, Math.Max(names.Length, checks.Length));
                WeightGrids[m].Rows.Clear();
                for (int i = 0; i < count; i++)
                    WeightGrids[m].Rows.Add(i < checks.Length && checks[i], i < names.Length ? names[i] : "",
                        i < values.Length ? values[i].ToString() : "");
                // The casts unbox, so these properties must hold doubles.
                AreaBoxes[m].Text = ((double)GetModelValue(Data, m, "_IPS_area")).ToString();
                KdBoxes[m].Text = ((double)GetModelValue(Data, m, "IpsKd")).ToString();
                TkrlBoxes[m].Text = ((double)GetModelValue(Data, m, "Tkrl")).ToString();
            }
            TempBox.Text = Data.temperature.ToString();
            GravityBox.Text = Data.AccelerationFreeFail.ToString();
            // An out-of-range saved tab leaves the first tab selected.
            if (Data.TabIndex >= 0 && Data.TabIndex < GaugeTabs.TabCount)
                GaugeTabs.SelectedIndex = Data.TabIndex;
        }

        /// <summary>
        /// Reads a number written with ',' or '.' as the decimal separator.
        /// </summary>
        private static bool TryParseNumber(object text, out double value)
        {
            // NumberStyles.Float allows sign, exponent and surrounding spaces but no group
            // separators: "1,5" reads as 1.5, while "1.000,5" becomes "1.000.5" and fails.
            return double.TryParse(Convert.ToString(text).Trim().Replace(',', '.'), NumberStyles.Float,
                CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Reads the controls back into Data. On a value that is not a number it shows the place and
        /// returns false, leaving Data partly updated (the dialog stays open).
        /// </summary>
        private bool ReadControls()
        {
            double value;
            for (int m = 0; m < ModelKeys.Length; m++)
            {
                DataGridView grid = WeightGrids[m];
                // Commits a cell still being edited, so its typed value is the one read.
                grid.EndEdit();
                // The grid allows added rows, so its last row is the empty placeholder and is left
                // out.
                int count = grid.AllowUserToAddRows ? grid.Rows.Count - 1 : grid.Rows.Count;
                var values = new double[count];
                var names = new string[count];
                var checks = new bool[count];
                for (int i = 0; i < count; i++)
                {
                    DataGridViewRow row = grid.Rows[i];
                    // Only a cell holding true counts as ticked; null or false does not.
                    checks[i] = Equals(row.Cells[0].Value, true);
                    names[i] = Convert.ToString(row.Cells[1].Value);
                    // A bad or empty mass stops the read; models before this one have already been
                    // written into Data.
                    if (!TryParseNumber(row.Cells[2].Value, out values[i]))
                        return ShowInputError(m, "масса груза «" + names[i] + "»");
                }
                SetModelValue(Data, m, "Values", values);
                SetModelValue(Data, m, "_names", names);
                SetModelValue(Data, m, "_check", checks);
                if (!TryParseNumber(AreaBoxes[m].Text, out value))
                    return ShowInputError(m, "площадь поршня");
                SetModelValue(Data, m, "_IPS_area", value);
                if (!TryParseNumber(KdBoxes[m].Text, out value))
                    return ShowInputError(m, "Kd");
                SetModelValue(Data, m, "IpsKd", value);
                if (!TryParseNumber(TkrlBoxes[m].Text, out value))
                    return ShowInputError(m, "Tkrl");
                SetModelValue(Data, m, "Tkrl", value);
            }
            if (!TryParseNumber(TempBox.Text, out value))
                return ShowInputError(-1, "температура");
            Data.temperature = value;
            if (!TryParseNumber(GravityBox.Text, out value))
                return ShowInputError(-1, "ускорение свободного падения");
            Data.AccelerationFreeFail = value;
            // The selected tab is stored so that OK computes this model and the next opening
            // selects it again.
            Data.TabIndex = GaugeTabs.SelectedIndex;
            return true;
        }

        private bool ShowInputError(int model, string what)
        {
            // Model −1 marks the shared temperature and g, which are outside the tabs, so no tab
            // switch is made.
            if (model >= 0)
                GaugeTabs.SelectedIndex = model;
            MessageBox.Show("Неверное число: " + what + (model >= 0 ? " (" + ModelTitles[model] + ")" : "") + "!",
                "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Pressure of the chosen model, MPa: p = g·Σm / (A·(1 + Kd·p)·(1 + Tkrl·(t − 20))). The
        /// area depends on p itself, so p is refined from the value with Kd = 0.
        /// </summary>
        private double ComputePressure(int model)
        {
            // The two arrays come from ReadControls with equal length, so checks[i] exists for
            // every mass.
            var values = (double[])GetModelValue(Data, model, "Values");
            var checks = (bool[])GetModelValue(Data, model, "_check");
            double mass = 0;
            for (int i = 0; i < values.Length; i++)
                if (checks[i])
                    mass += values[i];
            double area = (double)GetModelValue(Data, model, "_IPS_area");
            double kd = (double)GetModelValue(Data, model, "IpsKd");
            // At 20 °C the factor is exactly 1, whatever Tkrl is.
            double tempFactor = 1 + (double)GetModelValue(Data, model, "Tkrl") * (Data.temperature - 20);
            double p = 0;
            // Ten fixed-point steps; the first, with p = 0, gives g·m/(A·f). Example: 10 kg
            // ticked, g = 9.80665, A = 50 mm², Kd = 0 and 20 °C give 98.0665 / 50 = 1.96133 MPa.
            for (int i = 0; i < 10; i++)
                p = Data.AccelerationFreeFail * mass / (area * (1 + kd * p) * tempFactor);
            return p;
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            if (!ReadControls())
                return;
            // Data.TabIndex was just set from the tab shown when OK was pressed.
            Pressure = ComputePressure(Data.TabIndex);
            using (var stream = File.Create(DataFile))
                new XmlSerializer(typeof(GaugeModelData)).Serialize(stream, Data);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // Cancel leaves Pressure at the value of the previous OK.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The control arrays are sized before the pages are built, because CreateModelPage stores
        /// each model's controls into them.
        /// </summary>
        private void InitializeComponent()
        {
            this.GaugeTabs = new System.Windows.Forms.TabControl();
            this.WeightGrids = new System.Windows.Forms.DataGridView[ModelKeys.Length];
            this.AreaBoxes = new System.Windows.Forms.TextBox[ModelKeys.Length];
            this.KdBoxes = new System.Windows.Forms.TextBox[ModelKeys.Length];
            this.TkrlBoxes = new System.Windows.Forms.TextBox[ModelKeys.Length];
            this.TempLabel = new System.Windows.Forms.Label();
            this.TempBox = new System.Windows.Forms.TextBox();
            this.GravityLabel = new System.Windows.Forms.Label();
            this.GravityBox = new System.Windows.Forms.TextBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.GaugeTabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // GaugeTabs: one page per model, built alike
            // 
            for (int m = 0; m < ModelKeys.Length; m++)
                this.GaugeTabs.TabPages.Add(CreateModelPage(m));
            this.GaugeTabs.Location = new System.Drawing.Point(12, 12);
            this.GaugeTabs.Name = "GaugeTabs";
            this.GaugeTabs.SelectedIndex = 0;
            this.GaugeTabs.Size = new System.Drawing.Size(460, 380);
            this.GaugeTabs.TabIndex = 0;
            // 
            // TempLabel
            // 
            this.TempLabel.AutoSize = true;
            this.TempLabel.Location = new System.Drawing.Point(12, 405);
            this.TempLabel.Name = "TempLabel";
            this.TempLabel.Text = "Температура, °C:";
            // 
            // TempBox
            // 
            this.TempBox.Location = new System.Drawing.Point(250, 402);
            this.TempBox.Name = "TempBox";
            this.TempBox.Size = new System.Drawing.Size(100, 20);
            this.TempBox.TabIndex = 1;
            // 
            // GravityLabel
            // 
            this.GravityLabel.AutoSize = true;
            this.GravityLabel.Location = new System.Drawing.Point(12, 431);
            this.GravityLabel.Name = "GravityLabel";
            this.GravityLabel.Text = "Ускорение свободного падения, м/с²:";
            // 
            // GravityBox
            // 
            this.GravityBox.Location = new System.Drawing.Point(250, 428);
            this.GravityBox.Name = "GravityBox";
            this.GravityBox.Size = new System.Drawing.Size(100, 20);
            this.GravityBox.TabIndex = 2;
            // 
            // OkBtn
            // 
            this.OkBtn.Location = new System.Drawing.Point(296, 462);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(85, 25);
            this.OkBtn.TabIndex = 3;
            this.OkBtn.Text = "OK";
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Location = new System.Drawing.Point(387, 462);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(85, 25);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // PressureInputDialog
            // 
            this.CancelButton = this.CancelBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 499);
            this.Controls.Add(this.GaugeTabs);
            this.Controls.Add(this.TempLabel);
            this.Controls.Add(this.TempBox);
            this.Controls.Add(this.GravityLabel);
            this.Controls.Add(this.GravityBox);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PressureInputDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Грузопоршневой манометр";
            this.GaugeTabs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The page of one model: the weights grid (tick, name, mass) and the piston's area, Kd, Tkrl.
        /// </summary>
        private TabPage CreateModelPage(int m)
        {
            var page = new System.Windows.Forms.TabPage();
            var grid = new System.Windows.Forms.DataGridView();
            var checkColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            var nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            var valueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            var areaLabel = new System.Windows.Forms.Label();
            var kdLabel = new System.Windows.Forms.Label();
            var tkrlLabel = new System.Windows.Forms.Label();
            // The page's grid and boxes are kept at index m so that BindData and ReadControls
            // reach them by model.
            this.WeightGrids[m] = grid;
            this.AreaBoxes[m] = new System.Windows.Forms.TextBox();
            this.KdBoxes[m] = new System.Windows.Forms.TextBox();
            this.TkrlBoxes[m] = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
            page.SuspendLayout();
            // 
            // weights grid
            // 
            checkColumn.HeaderText = "На поршне";
            checkColumn.Name = "CheckCol";
            checkColumn.Width = 80;
            nameColumn.HeaderText = "Наименование";
            nameColumn.Name = "NameCol";
            nameColumn.Width = 190;
            valueColumn.HeaderText = "Масса, кг";
            valueColumn.Name = "ValueCol";
            valueColumn.Width = 110;
            // Allowing added rows creates the placeholder row that ReadControls leaves out of its
            // count.
            grid.AllowUserToAddRows = true;
            grid.AllowUserToDeleteRows = true;
            grid.BackgroundColor = System.Drawing.Color.White;
            grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Column order tick, name, mass matches cell indices 0, 1, 2 used by BindData and
            // ReadControls.
            grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { checkColumn, nameColumn, valueColumn });
            grid.Location = new System.Drawing.Point(6, 6);
            // Control names carry the model key, so they differ across the seven pages.
            grid.Name = "WeightGrid" + ModelKeys[m];
            grid.RowHeadersWidth = 25;
            grid.Size = new System.Drawing.Size(440, 254);
            grid.TabIndex = 0;
            // 
            // area, Kd, Tkrl
            // 
            areaLabel.AutoSize = true;
            areaLabel.Location = new System.Drawing.Point(6, 273);
            areaLabel.Text = "Площадь поршня, мм²:";
            this.AreaBoxes[m].Location = new System.Drawing.Point(238, 270);
            this.AreaBoxes[m].Name = "AreaBox" + ModelKeys[m];
            this.AreaBoxes[m].Size = new System.Drawing.Size(100, 20);
            this.AreaBoxes[m].TabIndex = 1;
            kdLabel.AutoSize = true;
            kdLabel.Location = new System.Drawing.Point(6, 299);
            kdLabel.Text = "Коэффициент Kd, 1/МПа:";
            this.KdBoxes[m].Location = new System.Drawing.Point(238, 296);
            this.KdBoxes[m].Name = "KdBox" + ModelKeys[m];
            this.KdBoxes[m].Size = new System.Drawing.Size(100, 20);
            this.KdBoxes[m].TabIndex = 2;
            tkrlLabel.AutoSize = true;
            tkrlLabel.Location = new System.Drawing.Point(6, 325);
            tkrlLabel.Text = "Температурный коэффициент, 1/°C:";
            this.TkrlBoxes[m].Location = new System.Drawing.Point(238, 322);
            this.TkrlBoxes[m].Name = "TkrlBox" + ModelKeys[m];
            this.TkrlBoxes[m].Size = new System.Drawing.Size(100, 20);
            this.TkrlBoxes[m].TabIndex = 3;
            // 
            // page
            // 
            page.Controls.Add(grid);
            page.Controls.Add(areaLabel);
            page.Controls.Add(this.AreaBoxes[m]);
            page.Controls.Add(kdLabel);
            page.Controls.Add(this.KdBoxes[m]);
            page.Controls.Add(tkrlLabel);
            page.Controls.Add(this.TkrlBoxes[m]);
            page.Name = "Page" + ModelKeys[m];
            page.Padding = new System.Windows.Forms.Padding(3);
            page.Text = ModelTitles[m];
            page.UseVisualStyleBackColor = true;
            ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
            page.ResumeLayout(false);
            page.PerformLayout();
            return page;
        }
    }
}
