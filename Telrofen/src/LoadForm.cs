/*
 * A two-grid window that talks to no device: its button handlers only write public request fields,
 * and the owning form polls and serves them. Update raises a flag for the file list in
 * FileGridView. Load reads the chosen row's file number and record count and empties DataGridView
 * for the new records. Transfer asks for half as many table points as there are records.
 */
using System;
using System.Windows.Forms;

namespace Telrofen
{
    /// <summary>
    /// The calibrator's memory window. It only sets request fields; MainForm.MainTimer_Tick does
    /// the port work, fills both grids and resets the fields when a request is served.
    /// </summary>
    public class LoadForm : Form
    {
        /// <summary>Number of the file to request from memory; 255 means nothing to load.</summary>
        public byte NeedToLoad;
        /// <summary>Record count of the file to load.</summary>
        public int RecToLoad;
        /// <summary>Number of table points to fill from DataGridView; 0 means nothing to move.</summary>
        public int NeedDivRange;
        /// <summary>Set to ask MainForm to reread the file list.</summary>
        public bool NeedToUpdate;

        public LoadForm()
        {
            InitializeComponent();
            // The byte default of 0 would read as a request for file 0, so the constructor starts
            // at the 255 "nothing" marker.
            NeedToLoad = 255;
        }

        // ========== ЗАГРУЗКА ВЫБРАННОГО ФАЙЛА =========
        private void LoadFileBtn_Click(object sender, EventArgs e)
        {
            // Both grids allow only single full-row selection, so at most one row is selected
            // here; with none, the request fields keep their old values.
            if (FileGridView.SelectedRows.Count == 0)
                return;
            DataGridViewRow row = FileGridView.SelectedRows[0];
            // Emptied first so that rows from the previously loaded file never mix with the new
            // records or inflate the row count that ToTableBtn_Click halves.
            DataGridView.Rows.Clear();
            RecToLoad = Convert.ToInt32(row.Cells[1].Value);
            // Column 0 holds the file number and column 1 the record count. A value above 255
            // makes Convert.ToByte throw OverflowException.
            NeedToLoad = Convert.ToByte(row.Cells[0].Value);
        }

        // ========== ПЕРЕНОС ЗАПИСЕЙ В ТАБЛИЦУ ИЗМЕРЕНИЙ =========
        private void ToTableBtn_Click(object sender, EventArgs e)
        {
            // The records hold the up stroke followed by the down stroke, so a table point takes two.
            if (DataGridView.Rows.Count < 2)
            {
                MessageBox.Show("Нет записей для переноса в таблицу", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Integer division drops an unpaired last record: 7 rows give 3 points.
            NeedDivRange = DataGridView.Rows.Count / 2;
        }

        // ========== ОБНОВЛЕНИЕ СПИСКА ФАЙЛОВ =========
        private void UpdateBtn_Click(object sender, EventArgs e)
        {
            NeedToUpdate = true;
        }

        private void LoadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // MainForm keeps one instance, so closing by the user only hides the window.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Other close reasons, such as the application exiting, fall through and let the
                // form close.
                e.Cancel = true;
                Hide();
            }
        }

        private void InitializeComponent()
        {
            this.FileGridView = new System.Windows.Forms.DataGridView();
            this.FileNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileRecCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridView = new System.Windows.Forms.DataGridView();
            this.Num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Press = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PressUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sig = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SigUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UpdateBtn = new System.Windows.Forms.Button();
            this.LoadFileBtn = new System.Windows.Forms.Button();
            this.ToTableBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.FileGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // FileGridView
            // 
            this.FileGridView.AllowUserToAddRows = false;
            this.FileGridView.AllowUserToDeleteRows = false;
            this.FileGridView.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.FileGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FileGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileNum,
            this.FileRecCount,
            this.FileSerial,
            this.FileRange,
            this.FileDate});
            this.FileGridView.Location = new System.Drawing.Point(12, 12);
            this.FileGridView.MultiSelect = false;
            this.FileGridView.Name = "FileGridView";
            this.FileGridView.ReadOnly = true;
            this.FileGridView.RowHeadersVisible = false;
            this.FileGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FileGridView.Size = new System.Drawing.Size(616, 170);
            this.FileGridView.TabIndex = 0;
            // 
            // FileNum
            // 
            this.FileNum.HeaderText = "Файл";
            this.FileNum.Name = "FileNum";
            this.FileNum.Width = 70;
            // 
            // FileRecCount
            // 
            this.FileRecCount.HeaderText = "Записей";
            this.FileRecCount.Name = "FileRecCount";
            this.FileRecCount.Width = 80;
            // 
            // FileSerial
            // 
            this.FileSerial.HeaderText = "Зав. номер";
            this.FileSerial.Name = "FileSerial";
            this.FileSerial.Width = 130;
            // 
            // FileRange
            // 
            this.FileRange.HeaderText = "Диапазон";
            this.FileRange.Name = "FileRange";
            this.FileRange.Width = 130;
            // 
            // FileDate
            // 
            this.FileDate.HeaderText = "Дата";
            this.FileDate.Name = "FileDate";
            this.FileDate.Width = 180;
            // 
            // DataGridView
            // 
            this.DataGridView.AllowUserToAddRows = false;
            this.DataGridView.AllowUserToDeleteRows = false;
            this.DataGridView.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Num,
            this.Press,
            this.PressUnit,
            this.Sig,
            this.SigUnit,
            this.ValA,
            this.ValB});
            this.DataGridView.Location = new System.Drawing.Point(12, 222);
            this.DataGridView.MultiSelect = false;
            this.DataGridView.Name = "DataGridView";
            this.DataGridView.ReadOnly = true;
            this.DataGridView.RowHeadersVisible = false;
            this.DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView.Size = new System.Drawing.Size(616, 250);
            this.DataGridView.TabIndex = 3;
            // 
            // Num
            // 
            this.Num.HeaderText = "№";
            this.Num.Name = "Num";
            this.Num.Width = 50;
            // 
            // Press
            // 
            this.Press.HeaderText = "Давление";
            this.Press.Name = "Press";
            this.Press.Width = 100;
            // 
            // PressUnit
            // 
            this.PressUnit.HeaderText = "Ед.";
            this.PressUnit.Name = "PressUnit";
            this.PressUnit.Width = 70;
            // 
            // Sig
            // 
            this.Sig.HeaderText = "Сигнал";
            this.Sig.Name = "Sig";
            this.Sig.Width = 100;
            // 
            // SigUnit
            // 
            this.SigUnit.HeaderText = "Ед. сигнала";
            this.SigUnit.Name = "SigUnit";
            this.SigUnit.Width = 90;
            // 
            // ValA
            // 
            this.ValA.HeaderText = "Знач. A";
            this.ValA.Name = "ValA";
            this.ValA.Width = 100;
            // 
            // ValB
            // 
            this.ValB.HeaderText = "Знач. B";
            this.ValB.Name = "ValB";
            this.ValB.Width = 100;
            // 
            // UpdateBtn
            // 
            this.UpdateBtn.Location = new System.Drawing.Point(12, 188);
            this.UpdateBtn.Name = "UpdateBtn";
            this.UpdateBtn.Size = new System.Drawing.Size(150, 28);
            this.UpdateBtn.TabIndex = 1;
            this.UpdateBtn.Text = "Обновить";
            this.UpdateBtn.UseVisualStyleBackColor = true;
            this.UpdateBtn.Click += new System.EventHandler(this.UpdateBtn_Click);
            // 
            // LoadFileBtn
            // 
            this.LoadFileBtn.Location = new System.Drawing.Point(478, 188);
            this.LoadFileBtn.Name = "LoadFileBtn";
            this.LoadFileBtn.Size = new System.Drawing.Size(150, 28);
            this.LoadFileBtn.TabIndex = 2;
            this.LoadFileBtn.Text = "Загрузить";
            this.LoadFileBtn.UseVisualStyleBackColor = true;
            this.LoadFileBtn.Click += new System.EventHandler(this.LoadFileBtn_Click);
            // 
            // ToTableBtn
            // 
            this.ToTableBtn.Location = new System.Drawing.Point(428, 478);
            this.ToTableBtn.Name = "ToTableBtn";
            this.ToTableBtn.Size = new System.Drawing.Size(200, 28);
            this.ToTableBtn.TabIndex = 4;
            this.ToTableBtn.Text = "Перенести в таблицу";
            this.ToTableBtn.UseVisualStyleBackColor = true;
            this.ToTableBtn.Click += new System.EventHandler(this.ToTableBtn_Click);
            // 
            // LoadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(640, 518);
            this.Controls.Add(this.FileGridView);
            this.Controls.Add(this.UpdateBtn);
            this.Controls.Add(this.LoadFileBtn);
            this.Controls.Add(this.DataGridView);
            this.Controls.Add(this.ToTableBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Память прибора";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoadForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.FileGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Public so the owner can fill both grids. LoadFileBtn_Click reads cells by index, so
        /// FileNum must stay first and FileRecCount second.
        /// </summary>
        public System.Windows.Forms.DataGridView FileGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileRecCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileSerial;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileRange;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileDate;
        public System.Windows.Forms.DataGridView DataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Num;
        private System.Windows.Forms.DataGridViewTextBoxColumn Press;
        private System.Windows.Forms.DataGridViewTextBoxColumn PressUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sig;
        private System.Windows.Forms.DataGridViewTextBoxColumn SigUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValA;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValB;
        private System.Windows.Forms.Button UpdateBtn;
        private System.Windows.Forms.Button LoadFileBtn;
        private System.Windows.Forms.Button ToTableBtn;
    }
}
