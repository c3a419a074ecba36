/*
 * A small modal dialog that reads the custom signal row of the shared MainForm._outSignalType
 * table when it is built and writes the row back only when OK is pressed. The row holds the lower
 * signal, the upper signal and a unit code; the dialog maps the unit code to a combo box index
 * through UnitCodes and back. Because the table is static, a change takes effect for every later
 * reader as soon as OK runs.
 */
using System;
using System.Windows.Forms;

namespace Telrofen
{
    /// <summary>
    /// Edits the custom row (6) of MainForm._outSignalType: the signal at the lower and the upper
    /// end of the range and its unit. OK writes the row back; Cancel leaves it as it was.
    /// </summary>
    public class customInputSignalForm : Form
    {
        private const int CustomRow = 6;

        /// <summary>
        /// Unit codes of MainForm.GetSigUnitStr, in the order of the items of UnitBox.
        /// </summary>
        private static readonly int[] UnitCodes = { 8, 9, 13 };

        private Label LowerLabel;
        private Label UpperLabel;
        private Label UnitLabel;
        private NumericUpDown LowerBox;
        private NumericUpDown UpperBox;
        private ComboBox UnitBox;
        private Button OkBtn;
        private Button CancelBtn;

        public customInputSignalForm()
        {
            InitializeComponent();
            LowerBox.Value = MainForm._outSignalType[CustomRow, 0];
            UpperBox.Value = MainForm._outSignalType[CustomRow, 1];
            // A unit code missing from UnitCodes gives -1 from IndexOf, which Math.Max turns into
            // 0, so the box then shows мА; this also keeps SelectedIndex valid for OkBtn_Click.
            UnitBox.SelectedIndex = Math.Max(0, Array.IndexOf(UnitCodes, MainForm._outSignalType[CustomRow, 2]));
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // The decimal values are cast to int, so any fractional part is dropped before they
            // are stored.
            MainForm._outSignalType[CustomRow, 0] = (int)LowerBox.Value;
            MainForm._outSignalType[CustomRow, 1] = (int)UpperBox.Value;
            MainForm._outSignalType[CustomRow, 2] = UnitCodes[UnitBox.SelectedIndex];
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.LowerLabel = new System.Windows.Forms.Label();
            this.UpperLabel = new System.Windows.Forms.Label();
            this.UnitLabel = new System.Windows.Forms.Label();
            this.LowerBox = new System.Windows.Forms.NumericUpDown();
            this.UpperBox = new System.Windows.Forms.NumericUpDown();
            this.UnitBox = new System.Windows.Forms.ComboBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.LowerBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpperBox)).BeginInit();
            this.SuspendLayout();
            // 
            // LowerLabel
            // 
            this.LowerLabel.AutoSize = true;
            this.LowerLabel.Location = new System.Drawing.Point(12, 16);
            this.LowerLabel.Name = "LowerLabel";
            this.LowerLabel.Text = "Сигнал в начале диапазона:";
            // 
            // LowerBox
            // 
            this.LowerBox.Location = new System.Drawing.Point(200, 13);
            this.LowerBox.Minimum = new decimal(-10000);
            this.LowerBox.Maximum = new decimal(10000);
            this.LowerBox.Name = "LowerBox";
            this.LowerBox.Size = new System.Drawing.Size(100, 20);
            this.LowerBox.TabIndex = 0;
            // 
            // UpperLabel
            // 
            this.UpperLabel.AutoSize = true;
            this.UpperLabel.Location = new System.Drawing.Point(12, 46);
            this.UpperLabel.Name = "UpperLabel";
            this.UpperLabel.Text = "Сигнал в конце диапазона:";
            // 
            // UpperBox
            // 
            this.UpperBox.Location = new System.Drawing.Point(200, 43);
            this.UpperBox.Minimum = new decimal(-10000);
            this.UpperBox.Maximum = new decimal(10000);
            this.UpperBox.Name = "UpperBox";
            this.UpperBox.Size = new System.Drawing.Size(100, 20);
            this.UpperBox.TabIndex = 1;
            // 
            // UnitLabel
            // 
            this.UnitLabel.AutoSize = true;
            this.UnitLabel.Location = new System.Drawing.Point(12, 76);
            this.UnitLabel.Name = "UnitLabel";
            this.UnitLabel.Text = "Единица измерения сигнала:";
            // 
            // UnitBox
            // 
            this.UnitBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UnitBox.Items.AddRange(new object[] { "мА", "В", "мВ" });
            this.UnitBox.Location = new System.Drawing.Point(200, 73);
            this.UnitBox.Name = "UnitBox";
            this.UnitBox.Size = new System.Drawing.Size(100, 21);
            this.UnitBox.TabIndex = 2;
            // 
            // OkBtn
            // 
            this.OkBtn.Location = new System.Drawing.Point(124, 112);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(85, 25);
            this.OkBtn.TabIndex = 3;
            this.OkBtn.Text = "OK";
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Location = new System.Drawing.Point(215, 112);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(85, 25);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // customInputSignalForm
            // 
            this.AcceptButton = this.OkBtn;
            this.CancelButton = this.CancelBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 150);
            this.Controls.Add(this.LowerLabel);
            this.Controls.Add(this.LowerBox);
            this.Controls.Add(this.UpperLabel);
            this.Controls.Add(this.UpperBox);
            this.Controls.Add(this.UnitLabel);
            this.Controls.Add(this.UnitBox);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "customInputSignalForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Пользовательский сигнал";
            ((System.ComponentModel.ISupportInitialize)(this.LowerBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpperBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
