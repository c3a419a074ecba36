/*
 * Takes instrument readings in two ways: port_DataReceived cuts frames arriving on the form's
 * serial port into byte records in _respList, while driver_timer_Tick polls a connected driver DLL
 * through EtalonDevice into _pressRealVal, _sigRealVal and their unit codes. The two paths take
 * turns on one port: connecting a driver closes _port and disconnecting ends with OpenPort, and
 * port_DataReceived ignores events while the port is closed. Both paths assign the same numeric
 * unit codes, and GetValBtn_Click copies the last stored values into MeasureGrid whichever path
 * set them. The remaining handlers map keyboard shortcuts to buttons, edit the organisation grid,
 * list COM ports and keep the two mode check boxes exclusive.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace Telrofen
{
    public partial class MainForm
    {
        /// <summary>
        /// Runs on the serial port's event thread. Bytes build up in _respBuf across events until
        /// the end of the buffer matches one of the frame endings below. The frame is then split
        /// into records in _respList and the buffer is emptied.
        /// </summary>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // ConnectBtn_Click closes this port while a driver DLL holds it, so events arriving
            // then are dropped here without touching _respBuf.
            if (!_port.IsOpen) return;
            // With fewer than 5 bytes waiting and no reply begun, nothing is read. The bytes stay in
            // the port's buffer and are read together with later data on a following event; the
            // tail of a begun reply is read at once.
            if (_port.BytesToRead < 5 && _respBuf.Length == 0)
            {
                // The sleep holds this event thread for half a second before returning, and
                // nothing is appended in this case.
                System.Threading.Thread.Sleep(500);
                return;
            }
            // The array is sized from BytesToRead at this moment, and bytes arriving after this
            // line stay in the port buffer for the next event. When a new reply begins, this size
            // is at least 5, which keeps the later reads of the last two buffer bytes in range.
            var bytes = new byte[_port.BytesToRead];

            try
            {
                _port.Read(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                // A failed read shows a message and drops this event's bytes. Bytes already in
                // _respBuf stay there and wait for more data.
                MessageBox.Show(@"Ошибка чтения из порта! " + ex.Message, @"Ошибка", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // New bytes are appended after the old ones, so _respBuf holds the whole reply
            // received so far. When none of the ending tests below matches, the buffer is kept as
            // it is for the next event.
            int offset = _respBuf.Length;
            Array.Resize(ref _respBuf, _respBuf.Length + bytes.Length);
            Array.Copy(bytes, 0, _respBuf, offset, bytes.Length);

            // для модели 110 получение режимов работы, выход из режима поверки
            if (_respBuf[_respBuf.Length - 2] == 0xAA && _respBuf[_respBuf.Length - 1] == 0xAA)
            {
                // A record starts 4 bytes after a 55 55 pair, skipping that pair and the two bytes
                // after it, and ends just before the next AA AA pair, which is left out. Example:
                // 55 55 x y d1 d2 AA AA sets j = 4 at i = 0; at i = 6 the record is bytes 4..5, d1
                // d2. Because j goes back to 0, an AA AA pair with no header since the last record
                // produces nothing.
                int j = 0;
                for (int i = 0; i < _respBuf.Length - 1; i++)
                {
                    if (_respBuf[i] == 0xAA && _respBuf[i + 1] == 0xAA && j != 0)
                    {
                        byte[] newArr = new byte[i - j];
                        Array.Copy(_respBuf, j, newArr, 0, newArr.Length);
                        _respList.Add(newArr);
                        // Skips the second AA of the pair so it can't pair with the byte after it.
                        i++;
                        j = 0;
                    }
                    else
                    {
                        if (_respBuf[i] == 0x55 && _respBuf[i + 1] == 0x55)
                        {
                            // j marks the first record byte, and the loop's own i++ resumes the
                            // scan one byte later. A 55 55 pair met inside a record restarts the
                            // record there.
                            i += 4;
                            j = i;
                        }
                    }

                }
                Array.Resize(ref _respBuf, 0);
                return;
            }

            // для 100 и 110 при получении настроек
            if (_respBuf[0] == 0x46 && _respBuf[_respBuf.Length - 2] == 0x0D && _respBuf[_respBuf.Length - 1] == 0x0A)
            {
                // Each record runs from the most recent 0x46 byte through the next 0x0D, both
                // included, and the 0x0A after it falls outside every record. Example: 46 a b 0D
                // 0A 46 c 0D 0A gives j = 0, c = 3 and the record 46 a b 0D, then j = 5, c = 7 and
                // the record 46 c 0D. A 0x46 inside a line moves j, so that record starts at the
                // later byte.
                int j = 0, c = 0;
                for (int i = 0; i < _respBuf.Length; i++)
                {
                    if (_respBuf[i] == 0x46) j = i;
                    else if (_respBuf[i] == 0x0D) c = i;

                    if (c != 0)
                    {
                        var newArr = new byte[c - j + 1];
                        Array.Copy(_respBuf, j, newArr, 0, newArr.Length);
                        _respList.Add(newArr);
                        j = 0;
                        c = 0;
                    }
                }
                Array.Resize(ref _respBuf, 0);
                return;
            }
            // для 100 и 110 при получении настроек
            if (_respBuf[0] == 0x52 && _respBuf[_respBuf.Length - 2] == 0x0D && _respBuf[_respBuf.Length - 1] == 0x0A)
            {
                // Same scan as the 0x46 branch, but each record is cut at 0x0A and so ends with
                // its whole 0D 0A pair: 52 a 0D 0A 52 b 0D 0A gives 52 a 0D 0A and 52 b 0D 0A. A
                // lone 0x0D inside a line stays in the record.
                int j = 0, c = 0;
                for (int i = 0; i < _respBuf.Length; i++)
                {
                    if (_respBuf[i] == 0x52) j = i;
                    else if (_respBuf[i] == 0x0A) c = i;

                    if (c != 0)
                    {
                        var newArr = new byte[c - j + 1];
                        Array.Copy(_respBuf, j, newArr, 0, newArr.Length);
                        _respList.Add(newArr);
                        j = 0;
                        c = 0;
                    }
                }
                Array.Resize(ref _respBuf, 0);
                return;
            }
            // для 100 и 110 при получении текущей величины
            if (_respBuf[_respBuf.Length - 1] == 0x0A && _respBuf[_respBuf.Length - 2] == 0x0D)
            {
                // This test has no check on the first byte, so it must come after the 0x46 and
                // 0x52 branches or it would take their frames. Each record is one line, from the
                // end of the line before through its 0x0A.
                int j = 0, c = 0;
                for (int i = 0; i < _respBuf.Length; i++)
                {
                    if (_respBuf[i] == 0x0A) c = i;

                    if (c != 0)
                    {
                        // Example: a 0D 0A b 0D 0A gives c = 2 and record 0..2, then j = 3, c = 5
                        // and record 3..5, each a line with its 0D 0A. Unlike the branches above,
                        // j moves to the byte after the record rather than back to 0.
                        var newArr = new byte[c - j + 1];
                        Array.Copy(_respBuf, j, newArr, 0, newArr.Length);
                        _respList.Add(newArr);
                        j = c + 1;
                        c = 0;
                    }
                }
                Array.Resize(ref _respBuf, 0);
                return;
            }
            // если в ответе присутствует пробел, а также концовка 0A или 0D, то это обработка модели 80 при получении текущей величины
            if (_respBuf[0] == 0x20 && (_respBuf[_respBuf.Length - 1] == 0x0A || _respBuf[_respBuf.Length - 1] == 0x0D))
            {

                // получение текущих единиц измерения mc80
                if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes("psi")) != -1)
                    _pressRealUnit = 4;
                else if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes("mbar")) != -1)
                    _pressRealUnit = 2;
                else if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes("bar")) != -1)
                    _pressRealUnit = 3;
                else if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes("kPa")) != -1)
                    _pressRealUnit = 7;
                else if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes("MPa")) != -1)
                    _pressRealUnit = 6;
                else if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes("Pa")) != -1)
                    _pressRealUnit = 5;
                else if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes("kg/cm")) != -1)
                    _pressRealUnit = 12;
                else if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes("in H2O")) != -1 ||
                         SearchPattern(_respBuf, Encoding.ASCII.GetBytes("inH2O")) != -1)
                    _pressRealUnit = 11;
                else if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes("in Hg")) != -1 ||
                         SearchPattern(_respBuf, Encoding.ASCII.GetBytes("inHg")) != -1)
                    _pressRealUnit = 10;
                else if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes("mm Hg")) != -1 ||
                         SearchPattern(_respBuf, Encoding.ASCII.GetBytes("mmHg")) != -1)
                    _pressRealUnit = 1;
                else if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes("mm H2O")) != -1 ||
                         SearchPattern(_respBuf, Encoding.ASCII.GetBytes("mmH2O")) != -1)
                    _pressRealUnit = 0;
                else if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes("mA")) != -1 ||
                         SearchPattern(_respBuf, Encoding.ASCII.GetBytes(" mA")) != -1)
                    _sigRealUnit = 8;
                else if (SearchPattern(_respBuf, Encoding.ASCII.GetBytes(" V")) != -1)
                    _sigRealUnit = 9;

                // Parse Data

                int j = 0, c = 0;
                // The unit tests above stop at the first hit, which is why mbar comes before bar
                // and kPa and MPa before Pa: each longer name contains the shorter one. mA and V
                // set _sigRealUnit instead, and they are reached only when no pressure unit was
                // found.
                for (int i = 0; i < _respBuf.Length; i++)
                {
                    // Each record runs from the most recent space byte through the next 0x0D or
                    // 0x0A, both included. After each record j returns to 0, so a record cut with
                    // no space since the previous one starts at index 0.
                    if (_respBuf[i] == 0x20) j = i;
                    else if (_respBuf[i] == 0x0D || _respBuf[i] == 0x0A) c = i;

                    if (c != 0)
                    {
                        var newArr = new byte[c - j + 1];
                        Array.Copy(_respBuf, j, newArr, 0, newArr.Length);
                        _respList.Add(newArr);
                        j = 0;
                        c = 0;
                    }
                }
                // Emptying the buffer after splitting means the next reply starts at index 0,
                // where the first-byte tests of the branches look.
                Array.Resize(ref _respBuf, 0);
            }
        }

        /// <summary>
        /// Returns the index of the first place where pattern occurs in src, or -1. Bytes are
        /// compared exactly, so the unit tests are case-sensitive.
        /// </summary>
        private static int SearchPattern(byte[] src, byte[] pattern)
        {
            // This is the count of start positions where the whole pattern still fits. For a
            // 10-byte src and a 3-byte pattern it is 8, so i runs 0..7 and src[i + 2] never passes
            // index 9. A pattern longer than src gives no passes and -1.
            var maxFirstCharSlot = src.Length - pattern.Length + 1;
            int j;
            for (var i = 0; i < maxFirstCharSlot; i++)
            {
                if (src[i] != pattern[0]) // compare only first byte
                    continue;

                // found a match on first byte, now try to match rest of the pattern
                for (j = pattern.Length - 1; j >= 1 && src[i + j] == pattern[j]; j--) ;
                // The inner loop compares from the last byte back to byte 1 and stops at the first
                // mismatch, so j reaches 0 only when every byte matched. A 1-byte pattern starts
                // with j = 0 and matches on its first byte alone.
                if (j == 0) return i;
            }
            return -1;
        }

        // ========== КНОПКА ПОДКЛЮЧЕНИЯ =========
        private void ConnectBtn_Click(object sender, EventArgs e)
        {
            // The button caption serves as the connection state: the connect caption means no
            // driver is loaded, and any other caption takes the disconnect path.
            if (ConnectBtn.Text == @"Подключить")
            {
                if (SPModelBox.SelectedIndex == -1)
                {
                    MessageBox.Show(@"Не выбрана модель устройства", @"Внимание", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
                string filename = "";
                // The model list index picks the driver DLL, which is loaded from the Drivers
                // folder beside the executable; indices 2 and 3 share one file.
                switch (SPModelBox.SelectedIndex)
                {
                    case 0:
                        filename = "BELNOREX.dll";
                        break;
                    case 1:
                        filename = "TELROFEN10_DRIVER.dll";
                        break;
                    case 2:
                        filename = "MC100_DRIVER.dll";
                        break;
                    case 3:
                        filename = "MC100_DRIVER.dll";
                        break;
                    case 4:
                        filename = "MC110_DRIVER.dll";
                        break;
                    default:
                        break;
                }
                _port.Close(); // the driver opens the same port
                // The DLL is loaded, connected to the port named in PortList and initialised
                // before SetDriverElectricUnit queries its channels. Only after that is the
                // polling timer enabled.
                EtalonDevice.OpenDLL(Application.StartupPath + @"\Drivers\" + filename);
                EtalonDevice.ConnectToDevice(PortList.Text);
                EtalonDevice.InitDevice();
                SetDriverElectricUnit();
                driver_timer.Enabled = true;
                ConnectBtn.Text = "Отключить";
            }
            else
            {
                // Teardown runs in reverse of the connect steps, with OpenPort called last, after
                // DisconnectDevice.
                EtalonDevice.DeinitDevice();
                EtalonDevice.DisconnectDevice();
                ConnectBtn.Text = "Подключить";
                driver_timer.Enabled = false;
                OpenPort();
            }
        }

        /// <summary>
        /// Hands the verified instrument's signal type to a driver that measures a signal, with the
        /// modes MainTimer_Tick asks of the calibrator: 0 and 8 mA, 9 V, 3 and 4 a switch.
        /// </summary>
        private void SetDriverElectricUnit()
        {
            // A driver reporting no electric measuring channel is left as it is.
            if (EtalonDevice.GetMeasureElectricChannels() == 0) return;
            // Column 2 of _outSignalType, in the row chosen in PSSignalBox, holds the signal code.
            // Codes other than those listed leave the driver's unit unchanged.
            switch (_outSignalType[PSSignalBox.SelectedIndex, 2])
            {
                case 0:
                case 8: EtalonDevice.SetElectricUnit("mA"); break;
                case 9: EtalonDevice.SetElectricUnit("V"); break;
                case 3:
                case 4: EtalonDevice.SetElectricUnit("SW"); break;
            }
        }
        // ========== КНОПКА ПОЛУЧЕНИЕ ТЕКУЩЕЙ ВЕЛИЧИНЫ =========
        private void GetValBtn_Click(object sender, EventArgs e)
        {
            // For model index 0, a GetPress request goes out on the port, but its reply is parsed
            // later on the serial event thread. The grid below receives _pressRealVal and
            // _sigRealVal as they stand at this click.
            if (SPModelBox.SelectedIndex == 0)
            {
                SendCommand(Command.GetPress);
            }
            if (MeasureGrid.SelectedCells.Count != 0)
            { // пытаемся вставить в столбец DirVal или RevVal
                var yDirValCol = MeasureGrid.Columns["DirVal"].Index; // индекс столбца прямого хода
                var yRevValCol = MeasureGrid.Columns["RevVal"].Index; // индекс столбца обратного хода

                // Only the direct and reverse value columns are written. With any other column
                // selected, the grid doesn't change, since the selection moves below also test
                // these two columns.
                if (MeasureGrid.SelectedCells[0].ColumnIndex == yDirValCol || MeasureGrid.SelectedCells[0].ColumnIndex == yRevValCol)
                {
                    // With the signal columns shown, the selected cell gets the signal reading and
                    // the cell just to its left gets the pressure, so the pressure column must sit
                    // directly before each value column. Both values are rounded to 5 places.
                    if (MeasureGrid.Columns["SigNomVal"].Visible)
                    {
                        int cIndex = MeasureGrid.SelectedCells[0].ColumnIndex;
                        int rIndex = MeasureGrid.SelectedCells[0].RowIndex;
                        MeasureGrid[cIndex, rIndex].Value = Math.Round(_sigRealVal, 5);
                        MeasureGrid[cIndex - 1, rIndex].Value = Math.Round(_pressRealVal, 5);
                    }
                    else
                    {
                        MeasureGrid.SelectedCells[0].Value = Math.Round(_pressRealVal, 5);
                    }
                }

                // переводим выделение на следующую строку
                if (MeasureGrid.SelectedCells[0].RowIndex < MeasureGrid.Rows.Count - 1 && MeasureGrid.SelectedCells[0].ColumnIndex == yDirValCol)
                {
                    // The selection goes down DirVal, then at the last row across to RevVal and
                    // back up. With 5 rows, DirVal row 4 leads to RevVal row 4, then rows 3, 2, 1
                    // and 0, where it stays.
                    MeasureGrid.CurrentCell = MeasureGrid.Rows[MeasureGrid.SelectedCells[0].RowIndex + 1].Cells[MeasureGrid.SelectedCells[0].ColumnIndex];
                }
                else if (MeasureGrid.SelectedCells[0].RowIndex == MeasureGrid.Rows.Count - 1 && MeasureGrid.SelectedCells[0].ColumnIndex == yDirValCol)
                {
                    // DirVal's index plus the gap between the two columns equals RevVal's index.
                    MeasureGrid.CurrentCell = MeasureGrid.Rows[MeasureGrid.Rows.Count - 1].Cells[(MeasureGrid.SelectedCells[0].ColumnIndex + (yRevValCol - yDirValCol))];
                }
                else if (MeasureGrid.SelectedCells[0].RowIndex > 0 && MeasureGrid.SelectedCells[0].ColumnIndex == yRevValCol)
                {
                    MeasureGrid.CurrentCell = MeasureGrid.Rows[MeasureGrid.SelectedCells[0].RowIndex - 1].Cells[MeasureGrid.SelectedCells[0].ColumnIndex];
                }
            }
        }
        // ========== ПРИ НАЖАТИИ НА СПЕЦИАЛЬНЫЕ КЛАВИШИ =========
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Space)
            {  // === СНЯТИЕ ТЕКУЩЕЙ ВЕЛИЧИНЫ ===
                // Shortcuts that need the port do nothing while a driver is connected, because
                // ConnectBtn_Click closes _port then.
                if (_port.IsOpen)
                { GetValBtn.PerformClick(); }
            }
            else
            if (e.Control && e.KeyCode == Keys.L)
            {  // === ДИАПАЗОН ===
                DivRangeBtn.PerformClick();
            }
            // Only the first two tests are joined by else. One key event has a single KeyCode, so
            // at most one shortcut fires per press anyway.
            if (e.Control && e.KeyCode == Keys.G)
            {  // === ДИАПАЗОН ===
                CalcDiffBtn.PerformClick();
            }
            if (e.Control && e.KeyCode == Keys.E)
            {  // === ОЧИСТКА СЕТКИ ===
                MeasClearBtn.PerformClick();
            }
            if (e.Control && e.KeyCode == Keys.P)
            {  // === ЗАГРУЗКА ДАННЫХ СО СХОДНИКА ===
                if (_port.IsOpen)
                { LoadDataBtn.PerformClick(); }
            }
            if (e.Control && e.KeyCode == Keys.J)
            {  // === СОЗДАНИЕ ОТЧЕТА ===
                MakeReportBtn.PerformClick();
            }
            if (e.Control && e.KeyCode == Keys.O)
            {  // === ЗАГРУЗКА ТАБЛИЦЫ EXCEL ===
                LoadBDBtn.PerformClick();
            }
            if (e.Control && e.KeyCode == Keys.R)
            {  // === КНОПКА ПОДКЛЮЧЕНИЯ ===
                ConnectBtn.PerformClick();
            }
        }

        #region Validations

        private void PSAccBox_TextChanged(object sender, EventArgs e)
        {
            // Empty or non-numeric text is replaced by 1, so clearing the whole field resets it to
            // 1. Setting Text raises TextChanged again for the new text.
            if (PSAccBox.Text.Length == 0 || !IsNumberString(PSAccBox.Text))
                PSAccBox.Text = @"1";
        }
        #endregion
        // ========== КНОПКА ЗАГРУЗКИ С КОНТРОЛЛЕРА ДАННЫХ =========
        private void LoadDataBtn_Click(object sender, EventArgs e)
        {
            // Loading works only over the form's own port, so it is unavailable while a driver DLL
            // holds it.
            if (!_port.IsOpen) return;
            // MainTimer stays stopped while stale port bytes and old records are discarded and the
            // load form is reset. This way _respList holds nothing older when the file list
            // request goes out; the timer restarts once the form is shown.
            MainTimer.Stop();
            _port.DiscardInBuffer();
            _port.DiscardOutBuffer();
            _respList.Clear();
            _loadDataForm.NeedToLoad = 255;
            _loadDataForm.NeedDivRange = 0;
            _loadDataForm.FileGridView.Rows.Clear();
            _loadDataForm.DataGridView.Rows.Clear();
            // Model index 2 gets its own file-list command, and every other model gets GetFiles.
            if (SPModelBox.SelectedIndex == 2) // для MC100
            {
                SendCommand(Command.GetFilesMC100);
            }
            else
            {
                SendCommand(Command.GetFiles);
            }
            _loadDataForm.Show();
            MainTimer.Start();
        }

        #region                         ========== КНОПКИ БЭКАПА НАСТРОЕК =========
        #region Организации
        private void OrgAddBtn_Click(object sender, EventArgs e)
        {
            OrgGrid.Rows.Add();
        }

        private void OrgDelBtn_Click(object sender, EventArgs e)
        {
            DeleteSelectedRows(OrgGrid);
        }

        private static void DeleteSelectedRows(DataGridView grid)
        {
            // Several selected cells can share a row, so each row index is kept once. The rows are
            // then removed from highest to lowest so earlier removals don't shift rows still
            // pending. Example: rows 1 and 3 go as 3, then 1; removing 1 first would turn row 3
            // into row 2.
            var rows = new List<int>();
            foreach (DataGridViewCell c in grid.SelectedCells)
                if (!rows.Contains(c.RowIndex))
                    rows.Add(c.RowIndex);
            rows.Sort();
            for (int i = rows.Count - 1; i >= 0; i--)
                grid.Rows.RemoveAt(rows[i]);
        }

        private void OrgCnclBtn_Click(object sender, EventArgs e)
        {
            OpenOrgsXML();
        }

        private void OrgSaveBtn_Click(object sender, EventArgs e)
        {
            SaveOrgsXML(); // сохранение выбранных организаций
            UpdatePSOrgAddr(); // обновление заполняемых данных
        }
        #endregion
        #endregion

        #region                         ========== КНОПКИ ВЫБОРА ПОВЕРЯЕМОГО СИ =========
        private void PSOrgTxt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first row whose column 0 equals the chosen text supplies the address from column
            // 1, and with no match the address box keeps its text. Convert.ToString turns empty
            // cells into empty strings for the comparison.
            for (int i = 0; i < OrgGrid.Rows.Count; i++)
                if (Convert.ToString(OrgGrid.Rows[i].Cells[0].Value) == PSOrgTxt.Text)
                {
                    PSAddrTxt.Text = Convert.ToString(OrgGrid.Rows[i].Cells[1].Value);
                    return;
                }
        }
        #endregion

        // ========== КНОПКИ ПОИСКА COM-ПОРТОВ =========
        private void FindPortBtn_Click(object sender, EventArgs e)
        {
            // The list is rebuilt from the names the system reports now, so ports that are gone
            // drop out.
            var t = SerialPort.GetPortNames();
            PortList.Items.Clear();
            PortList.Items.AddRange(t);
        }


        #region Driver
        private void driver_timer_Tick(object sender, EventArgs e)
        {
            // Each step sets kadr to the next value, and the tests are separate ifs rather than
            // else-if. A tick starting at 0 therefore runs all four reads in order (pressure,
            // pressure unit, signal, signal unit) and ends at 0 again.
            if (kadr == 0)
            {
                //==============get Pressure value of device ==============
                this._pressRealVal = EtalonDevice.GetPressure();
                kadr = 1;
            }
            if (kadr == 1)
            {
                //==============get Pressure unit of device ==============
                switch (EtalonDevice.GetPressureUnit())
                {
                    case "Па":
                        _pressRealUnit = 5;
                        break;
                    case "бар":
                        _pressRealUnit = 3;
                        break;
                    case "дюйм вод.ст.":
                        _pressRealUnit = 11;
                        break;
                    case "дюйм рт.ст.":
                        _pressRealUnit = 10;
                        break;
                    case "кгс/см2":
                        _pressRealUnit = 12;
                        break;
                    case "кПа":
                        _pressRealUnit = 7;
                        break;
                    case "мбар":
                        _pressRealUnit = 2;
                        break;
                    case "мм вод.ст.":
                        _pressRealUnit = 0;
                        break;
                    case "мм рт.ст.":
                        _pressRealUnit = 1;
                        break;
                    case "МПа":
                        _pressRealUnit = 6;
                        break;
                    case "psi":
                        _pressRealUnit = 4;
                        break;
                    default:
                        break;
                }
                kadr = 2;
            }
            if (kadr == 2)
            {
                //==============get Electric value of device ==============
                this._sigRealVal = this.EtalonDevice.GetElectric();
                kadr = 3;
            }
            if (kadr == 3)
            {
                //==============get Electric unit of device ==============
                switch (EtalonDevice.GetElectricUnit())
                {
                    case "I":
                    case "mA":
                        _sigRealUnit = 8;
                        break;
                    case "U":
                    case "V":
                        _sigRealUnit = 9;
                        break;
                    // A switch state comes from the value read at step 2 of this tick: exactly 0
                    // gives code 4 and anything else gives 3, the two codes SetDriverElectricUnit
                    // treats as a switch.
                    case "SW":
                        {
                            if (_sigRealVal == 0)
                            {
                                _sigRealUnit = 4;
                            }
                            else
                            {
                                _sigRealUnit = 3;
                            }
                        }
                        break;
                    default:
                        break;
                }
                kadr = 0;
            }
        }
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            PressureInputDialog dialog = new PressureInputDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // After OK, the static PressureInputDialog.Pressure goes into every selected cell
                // as text rounded to 3 places, unlike the numeric values GetValBtn_Click stores.
                // Cancel leaves the grid alone.
                foreach (DataGridViewCell c in MeasureGrid.SelectedCells)
                    c.Value = Math.Round(PressureInputDialog.Pressure, 3).ToString();
            }
        }

        private void checkBoxPoverka_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking one box unticks the other. That change raises the other box's handler, which
            // finds only one box ticked and stops; both boxes may be unticked.
            if (checkBoxCalibrovka.Checked && checkBoxPoverka.Checked)
                checkBoxCalibrovka.Checked = false;
        }

        private void checkBoxCalibrovka_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCalibrovka.Checked && checkBoxPoverka.Checked)
                checkBoxPoverka.Checked = false;
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, while base.Dispose runs in
            // either case.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
