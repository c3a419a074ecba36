/*
 * Drives a calibrator connection and a measurement protocol from the main window. A timer tick
 * polls the serial port with requests chosen by the selected calibrator model, cycling through
 * three request kinds while no model is chosen. The same tick relays record requests and transfers
 * from _loadDataForm. It then parses every reply waiting in _respList into the shared reading
 * fields (_pressRealVal, _sigRealVal and their unit codes) or into that form's grids, and redraws
 * the readings. CalcDiffBtn_Click turns MeasureGrid readings into percent deviations against the
 * accuracy class, and the remaining handlers pick the project folder, open its XML files and open
 * the PDF report.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Text;

namespace Telrofen
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Stores the chosen folder in DBPathTxt with a trailing backslash; LoadBDBtn_Click later
		/// starts its file dialog there. A cancelled dialog leaves the box unchanged.
		/// </summary>
		private void BrowseDBBtn_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog fbd = new FolderBrowserDialog())
			{
				if (fbd.ShowDialog() == DialogResult.OK)
				{
					DBPathTxt.Text = fbd.SelectedPath + "\\";
				}
			}
		}
		/// <summary>
		/// A project folder must hold both protocol.xml and measure.xml. The user picks
		/// protocol.xml, and only when measure.xml sits beside it does _workPath switch to that
		/// folder and both files load, protocol before measurements. Otherwise _workPath keeps its
		/// previous value and an error is shown.
		/// </summary>
		void LoadBDBtn_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog fbd = new OpenFileDialog())
			{
				fbd.InitialDirectory = Path.GetFullPath(DBPathTxt.Text);
				// The filter lists only files named exactly protocol.xml.
				fbd.Filter = "Протокол protocol.xml|protocol.xml";
				if (fbd.ShowDialog() == DialogResult.OK && fbd.FileName != "")
				{
					string tmpPath = Path.GetDirectoryName(fbd.FileName);
					if(File.Exists(tmpPath + "\\measure.xml"))
					{
						_workPath = tmpPath;
						OpenProtoXML();
						OpenMeasureXML();
					}
					else
						MessageBox.Show("Не найден файл измерений measure.xml", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		/// <summary>
		/// Maps a pressure unit code to the label shown in the UI and compared with PressUnitsBox.
		/// Codes come either from reply bytes or from the unit names parsed in MainTimer_Tick.
		/// Codes 8, 9 and any unknown code give an empty string.
		/// </summary>
		private static string GetPressUnitStr(int Unit)
		{
			string RetVal = "";
			switch(Unit)
			{
				case 0: RetVal = "мм вод. ст."; break;
				case 1: RetVal = "мм рт. ст."; break;
				case 2: RetVal = "мбар"; break;
				case 3: RetVal = "бар"; break;
				case 4: RetVal = "psi"; break;
				case 5: RetVal = "Па"; break;
				case 6: RetVal = "МПа"; break;
				case 7: RetVal = "кПа"; break;
				case 10: RetVal = "дюйм рт. ст."; break;
				case 11: RetVal = "дюйм вод. ст."; break;
				case 12: RetVal = "кгс/см²"; break;
				default:
					break;
			}
			return RetVal;
		}
		/// <summary>
		/// Codes 3 and 4 are switch states (closed, open), and 8, 9 and 13 are mA, V and mV. Codes
		/// 5 to 7 and any other value give an empty string.
		/// </summary>
		private static string GetSigUnitStr(int Unit)
		{
			string RetVal = "";
			switch (Unit)
			{
				case 4: RetVal = "разомкнут"; break;
				case 3: RetVal = "замкнут"; break;
				case 8: RetVal = "мА"; break;
				case 9: RetVal = "В"; break;
				case 13: RetVal = "мВ"; break;
				case 5: break;
				case 6: break;
				case 7: break;
				default:
					break;
			}
			return RetVal;
		}
		
		/// <summary>
		/// A closed port silently drops the frame, and a write failure becomes a message box
		/// instead of an exception, so the timer keeps polling. Only a null frame throws.
		/// </summary>
		private void SendCommand(byte[] Cmd)
		{
			if(Cmd == null)
				throw new ArgumentNullException("Cmd");
			if(!_port.IsOpen)
				return;
			try
			{
				_port.Write(Cmd, 0, Cmd.Length);
			}catch(Exception x)
			{
				MessageBox.Show("Ошибка записи в порт! " + x.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Accepts either '.' or ',' as the decimal mark and returns 0 for null or when every
		/// attempt fails. With a comma present, both marks are replaced by the culture's separator
		/// and parsed in the current culture. Otherwise the text is parsed invariantly, so "1.5"
		/// gives 1.5 in any culture.
		/// </summary>
		private static double ConvertToDouble(string s)
		{
			// Only the first character of the culture's currency decimal separator is used.
			char sep = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator[0];
			double val = 0;
			try
			{
				if(s != null)
				{
					if(s.Contains(","))
						val = Convert.ToDouble(s.Replace(".", sep.ToString()).Replace(",", sep.ToString()));
					else
						val = double.Parse(s, CultureInfo.InvariantCulture);
				}
			}catch(Exception)
			{
				try
				{
					val = Convert.ToDouble(s);
				}catch
				{
					try
					{
						// The last attempt swaps the two marks through ';' as a temporary, so
						// "1.5" becomes "1,5". If this also fails, the empty catch leaves val at
						// 0.
						val = Convert.ToDouble(s.Replace(",", ";").Replace(".", ",").Replace(";", "."));
					}catch
					{
					}
				}
			}
			return val;
		}
		
		/// <summary>
		/// Runs on each timer tick. Outgoing requests are keyed to particular _timerDiv values, so
		/// most ticks only parse replies and redraw. Parsing comes before the readings are
		/// displayed, so values received in this tick are shown at once.
		/// </summary>
		private void MainTimer_Tick(object sender, EventArgs e)
		{
			Color errColor = Color.Red;
			Color okColor = Color.Black;
			
			// Mono never raises DataReceived: hand it the unread bytes here.
			if(Type.GetType("Mono.Runtime") != null && _port.IsOpen && (_port.BytesToRead >= 5 || _port.BytesToRead > 0 && _respBuf.Length > 0))
				port_DataReceived(_port, null);
			
			if(!_port.IsOpen)
			{
				toolStripStatusLabel1.Text = "Готов...";
			}
			else
			{
				toolStripStatusLabel1.Text = "Подключен...";
				
				//---Определение модели калибратора
				if(SPModelBox.SelectedIndex == -1 && _timerDiv == 0)
				{
					// While no model is selected, each cycle sends one probe. Counter values 0 to
					// 2 send GetPressNew, 3 and 4 send GetPressMC110, 5 sends Hello, and the
					// counter then wraps at 6. A matching reply parsed below can set SPModelBox
					// and stop the probing.
					if(_identificate_cntr > 4)
						SendCommand(Command.Hello);
					else if(_identificate_cntr > 2)
						SendCommand(Command.GetPressMC110);
					else
						SendCommand(Command.GetPressNew);
					_identificate_cntr++;
					if(_identificate_cntr == 6)
						_identificate_cntr = 0;
				}
				
				//---Запрос текущих значений
				if(SPModelBox.SelectedIndex == 0 && _timerDiv == 0 && !_loadDataForm.Visible)
				{
					// No live request is sent while _loadDataForm is visible.
					SendCommand(Command.GetPress);
				}
				else if(SPModelBox.SelectedIndex == 1 && _timerDiv == 0 && !_loadDataForm.Visible)
				{
					// The template is copied before byte 5 changes, so Command.GetPressSig stays
					// intact for later ticks.
					byte[] cmd = new byte[Command.GetPressSig.Length];
					Array.Copy(Command.GetPressSig, cmd, Command.GetPressSig.Length);
					// Byte 5 comes from column 2 of the selected row of _outSignalType. Values 0
					// or 8 give 21, 9 gives 22, and 3 or 4 give 23; any other value keeps the
					// template's byte. The parser below accepts replies whose second byte is 21,
					// 22 or 23.
					switch(_outSignalType[PSSignalBox.SelectedIndex, 2])
					{
						case 0:
						case 8: cmd[5] = 21; break;
						case 9: cmd[5] = 22; break;
						case 3:
						case 4: cmd[5] = 23; break;
						default:
							break;
					}
					// The check byte is the XOR of bytes 2 through Length-4 and goes into the
					// third byte from the end. For a 10-byte frame that is bytes 2 to 6 into byte
					// 7. It must be recomputed after byte 5 changes.
					byte crc = 0;
					for(int i = 2; i < cmd.Length - 3; i++)
						crc ^= cmd[i];
					cmd[cmd.Length - 3] = crc;
					SendCommand(cmd);
				}
				else if(SPModelBox.SelectedIndex == 2 && _timerDiv == 2 && !_loadDataForm.Visible)
				{
					// Model index 2 splits its polling over two ticks per cycle: the units request
					// at _timerDiv 0 and the reading at 2.
					SendCommand(Command.GetPressNew);
				}
				else if(SPModelBox.SelectedIndex == 2 && _timerDiv == 0 && !_loadDataForm.Visible)
				{
					SendCommand(Command.GetUnitsNew);
				}
				else if(SPModelBox.SelectedIndex == 3 && _timerDiv == 0 && !_loadDataForm.Visible)
				{
					SendCommand(Command.GetPressMC110);
				}
				
				//---Запрос записей из памяти
				if(_loadDataForm.NeedToLoad != 255)
				{
					// A NeedToLoad of 255 means nothing is pending; any other value is the record
					// number to fetch. After one send it is reset to 255, so each request goes out
					// once. For model indexes 1 and 3 nothing is sent, but the request is still
					// cleared.
					if(SPModelBox.SelectedIndex == 0)
					{
						byte[] cmd = new byte[Command.GetData.Length];
						Array.Copy(Command.GetData, cmd, Command.GetData.Length);
						// The record number goes into byte 7, and the check byte is then
						// recomputed the same way as for the signal request.
						cmd[7] = _loadDataForm.NeedToLoad;
						byte crc = 0;
						for(int i = 2; i < cmd.Length - 3; i++)
							crc ^= cmd[i];
						cmd[cmd.Length - 3] = crc;
						SendCommand(cmd);
					}
					else if(SPModelBox.SelectedIndex == 2)
					{
						byte[] cmd = new byte[Command.GetFilesMC100.Length];
						Array.Copy(Command.GetFilesMC100, cmd, Command.GetFilesMC100.Length);
						// This frame carries the number as three ASCII digits in bytes 11 to 13,
						// with no check byte. For example, 42 becomes '0', '4', '2'.
						cmd[11] = (byte)(_loadDataForm.NeedToLoad / 100 + '0');
						cmd[12] = (byte)(_loadDataForm.NeedToLoad % 100 / 10 + '0');
						cmd[13] = (byte)(_loadDataForm.NeedToLoad % 10 + '0');
						SendCommand(cmd);
					}
					// Arms the expected record count. Each parsed record reply decrements it, and
					// rows reach the grid only while it is still positive.
					_recToLoadCnt = _loadDataForm.RecToLoad;
					_loadDataForm.NeedToLoad = 255;
				}
				
				//---Перенос загруженных записей в таблицу измерений
				if(_loadDataForm.NeedDivRange != 0)
				{
					// A nonzero NeedDivRange N copies loaded records into MeasureGrid. The first
					// record's unit goes into PressUnitsBox and N into PointsNumBox, and
					// DivRangeBtn is clicked before the loop, which then writes MeasureGrid rows 0
					// to N-1.
					PressUnitsBox.Text = _loadDataForm.DataGridView.Rows[0].Cells["PressUnit"].Value.ToString();
					PointsNumBox.Text = _loadDataForm.NeedDivRange.ToString();
					DivRangeBtn.PerformClick();
					for(int i = 0; i < _loadDataForm.NeedDivRange; i++)
					{
						// Signal values are copied when the SigNomVal column is visible, pressure
						// values otherwise.
						string col = MeasureGrid.Columns["SigNomVal"].Visible ? "Sig" : "Press";
						MeasureGrid.Rows[i].Cells["DirVal"].Value = _loadDataForm.DataGridView.Rows[i].Cells[col].Value;
						// The reverse value comes from record 2N-1-i. With N = 3, rows 0, 1 and 2
						// take their reverse values from records 5, 4 and 3, so records 0 to 2
						// fill the forward column and records 3 to 5 fill the reverse column
						// bottom-up.
						MeasureGrid.Rows[i].Cells["RevVal"].Value = _loadDataForm.DataGridView.Rows[_loadDataForm.NeedDivRange * 2 - i - 1].Cells[col].Value;
					}
					_loadDataForm.NeedDivRange = 0;
				}
				
				// Triggers one LoadDataBtn click per request, and the flag is cleared right after.
				if(_loadDataForm.NeedToUpdate)
				{
					LoadDataBtn.PerformClick();
					_loadDataForm.NeedToUpdate = false;
				}
			}
			
			// Appended on every tick, whichever status text was set above.
			toolStripStatusLabel1.Text = toolStripStatusLabel1.Text + " Проект: " + _workPath;
			
			//---Подсветка незаполненных полей
			SPSerNumLabel.ForeColor = SPSerNumBox.Text == "" ? errColor : okColor;
			// Each label is red while its field is empty and black otherwise, and is recomputed on
			// every tick.
			SPModelLabel.ForeColor = SPModelBox.Text == "" ? errColor : okColor;
			SPAccLabel.ForeColor = SPAccBox.Text == "" ? errColor : okColor;
			SPRangeLabel.ForeColor = SPRangeBox.Text == "" ? errColor : okColor;
			SPAddictLabel.ForeColor = SPAddictTxt.Text == "" ? errColor : okColor;
			AmbTempLabel.ForeColor = AmbTemp.Text == "" ? errColor : okColor;
			HumLabel.ForeColor = HumTxt.Text == "" ? errColor : okColor;
			AtmPressLabel.ForeColor = AtmPressTxt.Text == "" ? errColor : okColor;
			PSSerNumLabel.ForeColor = PSSerNumBox.Text == "" ? errColor : okColor;
			PSRegNumLabel.ForeColor = PSRegNumBox.Text == "" ? errColor : okColor;
			PSTypeLabel.ForeColor = PSTypeBox.Text == "" ? errColor : okColor;
			PSModelLabel.ForeColor = PSModelTxt.Text == "" ? errColor : okColor;
			PSBrandLabel.ForeColor = PSBrandTxt.Text == "" ? errColor : okColor;
			PSAccLabel.ForeColor = PSAccBox.Text == "" ? errColor : okColor;
			// The range label compares the two texts as strings, so it is red when both read "0".
			PSRngLabel.ForeColor = PSMaxRngBox.Text == PSMinRngBox.Text ? errColor : okColor;
			PSMetodLabel.ForeColor = PSMetodTxt.Text == "" ? errColor : okColor;
			PSVisualLabel.ForeColor = PSVisualBox.Text == "" ? errColor : okColor;
			PSProbLabel.ForeColor = PSProbBox.Text == "" ? errColor : okColor;
			UsersLabel.ForeColor = UsersBox.Text == "" ? errColor : okColor;
			
			//---Разбор ответов калибратора
			for(int i = 0; i < _respList.Count; i++)
			{
				// Each entry is one reply. The branches test its leading bytes in order and the
				// first match decides the format; text replies ending in CR LF that match nothing
				// earlier fall to the last branch.
				byte[] resp = _respList[i];
				
				// The reply to Hello: byte 3 of 10 selects model index 0 and 11 selects index 1.
				// Any other value keeps the selection but still clears _needIdentificate.
				if(resp[0] == 16 && resp[1] == 1)
				{
					if(resp[3] == 10)
						SPModelBox.SelectedIndex = 0;
					else if(resp[3] == 11)
						SPModelBox.SelectedIndex = 1;
					_needIdentificate = 0;
				}
				else if(resp[0] == 48 && resp[1] == 6)
				{
					// Bytes 3 to 6 hold a float, most significant byte first. They are reversed so
					// that BitConverter reads it on a little-endian machine, and byte 7 is the
					// unit code for GetPressUnitStr.
					byte[] press = new byte[4];
					press[0] = resp[6];
					press[1] = resp[5];
					press[2] = resp[4];
					press[3] = resp[3];
					_pressRealVal = BitConverter.ToSingle(press, 0);
					_pressRealUnit = resp[7];
				}
				else if(resp[0] == 48 && (resp[1] == 21 || resp[1] == 22 || resp[1] == 23))
				{
					// Signal replies add a second float at bytes 8 to 11, read the same way, with
					// its unit code in byte 12.
					byte[] press = new byte[4];
					byte[] sig = new byte[4];
					press[0] = resp[6];
					press[1] = resp[5];
					press[2] = resp[4];
					press[3] = resp[3];
					sig[0] = resp[11];
					sig[1] = resp[10];
					sig[2] = resp[9];
					sig[3] = resp[8];
					_pressRealVal = BitConverter.ToSingle(press, 0);
					_sigRealVal = BitConverter.ToSingle(sig, 0);
					_pressRealUnit = resp[7];
					_sigRealUnit = resp[12];
				}
				else if(resp[0] == 'F' && resp[1] == 'i' && resp[2] == 'l' && resp[3] == 'e' && resp[4] == ' ')
				{
					//---Строка списка файлов
					byte num = 0;
					byte day = 0;
					byte month = 0;
					uint year = 0;
					byte count = 0;
					string date = "";
					// The fields after "File " are tab separated, except day, month and year,
					// which are joined by ':'. Each loop accumulates decimal digits until its
					// delimiter, and j++ steps over that delimiter. The digits "12" give 1, then
					// 1*10+2 = 12.
					int j = 5;
					for(; j < resp.Length; j++)
					{
						if(resp[j] == '\t') break;
						num = (byte)(num * 10 + (resp[j] - '0'));
					}
					j++;
					for(; j < resp.Length; j++)
					{
						if(resp[j] == ':') break;
						day = (byte)(day * 10 + (resp[j] - '0'));
						// The date text is rebuilt after each digit, so its value after the last
						// digit counts. A day below 10 gets a leading zero, so 5 becomes "05".
						date = (day < 10 ? "0" : "") + day.ToString() + ".";
					}
					j++;
					for(; j < resp.Length; j++)
					{
						if(resp[j] == ':') break;
						month = (byte)(month * 10 + (resp[j] - '0'));
					}
					date += (month < 10 ? "0" : "") + month.ToString() + ".";
					j++;
					for(; j < resp.Length; j++)
					{
						if(resp[j] == '\t') break;
						year = year * 10 + (uint)(resp[j] - '0');
					}
					date += year.ToString();
					j++;
					for(; j < resp.Length; j++)
					{
						if(resp[j] == '\t') break;
						count = (byte)(count * 10 + (resp[j] - '0'));
					}
					// The two blank cells sit where the binary listing puts serial and range.
					_loadDataForm.FileGridView.Rows.Add(new object[]{num, count.ToString(), " ", " ", date});
				}
				else if(resp[0] == 48 && resp[1] == 24)
				{
					// Binary listing entry: byte 4 is the number and byte 9 the record count.
					// Bytes 10 to 12 are the serial, printed as hex, so 0x12, 0x34, 0x56 give
					// "123456". Bytes 13 to 16 hold the range as a float, most significant byte
					// first.
					byte num = resp[4];
					int count = resp[9];
					byte[] serial = new byte[3];
					byte[] range = new byte[4];
					byte[] time = new byte[3];
					byte[] date = new byte[3];
					serial[0] = resp[10];
					serial[1] = resp[11];
					serial[2] = resp[12];
					string serialStr = BitConverter.ToString(serial, 0).Replace("-", "");
					range[0] = resp[16];
					range[1] = resp[15];
					range[2] = resp[14];
					range[3] = resp[13];
					// The time comes from bytes 18 and 17 plus a third byte left at 0, printed as
					// hex pairs. Bytes 0x12 and 0x05 read "12:05:00".
					time[0] = resp[18];
					time[1] = resp[17];
					string stamp = BitConverter.ToString(time, 0).Replace('-', ':');
					date[0] = resp[19];
					date[1] = resp[20];
					date[2] = resp[21];
					// Bytes 19 to 21 follow after a space, as hex pairs. Their dashes become '/';
					// the time part already uses ':'.
					stamp = stamp + " " + BitConverter.ToString(date, 0);
					stamp = stamp.Replace('-', '/');
					// The range is shown with up to five decimals.
					_loadDataForm.FileGridView.Rows.Add(new object[]{num, count.ToString(), serialStr, BitConverter.ToSingle(range, 0).ToString("0.#####"), stamp});
				}
				else if(resp[0] == 'R' && resp[1] == 'e' && resp[2] == 'a')
				{
					//---Строка записи измерений
					byte num = 0;
					string str = "";
					double press = 0;
					string unit = "";
					double valA = 0;
					double valB = 0;
					// After the prefix, the first tab-separated field is skipped. Then come the
					// number, pressure, unit, and two values; the fifth field is read as valA and
					// the sixth as valB. Decimal points become commas before ConvertToDouble,
					// which accepts either mark.
					int j = 5;
					for(; j < resp.Length; j++)
					{
						if(resp[j] == '\t') break;
					}
					j++;
					for(; j < resp.Length; j++)
					{
						if(resp[j] == '\t') break;
						num = (byte)(num * 10 + (resp[j] - '0'));
					}
					j++;
					for(; j < resp.Length; j++)
					{
						if(resp[j] == '\t') break;
						str += (resp[j] == '.' ? ',' : (char)resp[j]).ToString();
					}
					press = ConvertToDouble(str);
					j++;
					for(; j < resp.Length; j++)
					{
						if(resp[j] == '\t') break;
						unit += ((char)resp[j]).ToString();
					}
					str = "";
					j++;
					for(; j < resp.Length; j++)
					{
						if(resp[j] == '\t') break;
						str += (resp[j] == '.' ? ',' : (char)resp[j]).ToString();
					}
					valA = ConvertToDouble(str);
					str = "";
					j++;
					for(; j < resp.Length; j++)
					{
						if(resp[j] == '\t') break;
						str += (resp[j] == '.' ? ',' : (char)resp[j]).ToString();
					}
					valB = ConvertToDouble(str);
					// The signal columns get zeros, and valB is stored before valA, the reverse of
					// the binary record branch. The counter drops even when the row is discarded,
					// so once it reaches zero, further lines are ignored until the next request
					// re-arms it.
					if(_recToLoadCnt > 0)
						_loadDataForm.DataGridView.Rows.Add(new object[]{num, press, unit, 0d, 0, valB, valA});
					_recToLoadCnt--;
				}
				else if(resp[0] == 48 && resp[1] == 25)
				{
					// Binary record: byte 4 is the number, and the floats are stored most
					// significant byte first: pressure at 5 to 8, signal at 10 to 13, valA at 15
					// to 18, valB at 19 to 22. Bytes 9 and 14 are unit codes turned into labels,
					// and the floats are widened to double for the grid.
					byte num = resp[4];
					byte[] press = new byte[4];
					press[0] = resp[8];
					press[1] = resp[7];
					press[2] = resp[6];
					press[3] = resp[5];
					string pressUnit = GetPressUnitStr(resp[9]);
					byte[] sig = new byte[4];
					sig[0] = resp[13];
					sig[1] = resp[12];
					sig[2] = resp[11];
					sig[3] = resp[10];
					string sigUnit = GetSigUnitStr(resp[14]);
					byte[] valA = new byte[4];
					valA[0] = resp[18];
					valA[1] = resp[17];
					valA[2] = resp[16];
					valA[3] = resp[15];
					byte[] valB = new byte[4];
					valB[0] = resp[22];
					valB[1] = resp[21];
					valB[2] = resp[20];
					valB[3] = resp[19];
					if(_recToLoadCnt > 0)
						_loadDataForm.DataGridView.Rows.Add(new object[]{num, (double)BitConverter.ToSingle(press, 0), pressUnit, (double)BitConverter.ToSingle(sig, 0), sigUnit, (double)BitConverter.ToSingle(valA, 0), (double)BitConverter.ToSingle(valB, 0)});
					_recToLoadCnt--;
				}
				else if(resp[resp.Length - 2] == '\r' && resp[resp.Length - 1] == '\n')
				{
					// A CR LF line starting with a space is copied whole, CR LF included, into
					// SPAddictTxt. While identification is pending, it also selects model index 2.
					if(resp[0] == ' ')
					{
						string addict = "";
						for(int j = 0; j < resp.Length; j++)
							addict += ((char)resp[j]).ToString();
						SPAddictTxt.Text = addict;
						if(_needIdentificate != 0)
						{
							SPModelBox.SelectedIndex = 2;
							_needIdentificate = 0;
						}
						// The leading space is skipped. The length resp.Length - 2 therefore still
						// includes the trailing '\r', which is assumed to be tolerated by the
						// parse. A unit line (" kPa\r\n", at most 10 characters) carries no value.
						if(resp.Length > 10)
							_pressRealVal = ConvertToDouble(Encoding.UTF8.GetString(resp, 1, resp.Length - 2));
					}
					else if(resp[0] == 'd' && resp[1] == 'a' && resp[2] == 't' && resp[3] == 'a')
					{
						// While identification is pending, a "data" line selects model index 3 and
						// disables LoadDataBtn.
						if(_needIdentificate != 0)
						{
							SPModelBox.SelectedIndex = 3;
							_needIdentificate = 0;
							LoadDataBtn.Enabled = false;
						}
						string pressStr = "";
						string pressUnit = "";
						string sigStr = "";
						string sigUnit = "";
						// After the five-character prefix come four space-separated fields, the
						// last ended by '\r'. For example, "data 1.25 kPa 4.01 mA\r\n" gives
						// pressure 1.25 with unit code 7 and signal 4.01 with code 8.
						int j = 5;
						for(; j < resp.Length; j++)
						{
							if(resp[j] == ' ') break;
							pressStr += ((char)resp[j]).ToString();
						}
						j++;
						for(; j < resp.Length; j++)
						{
							if(resp[j] == ' ') break;
							pressUnit += ((char)resp[j]).ToString();
						}
						j++;
						for(; j < resp.Length; j++)
						{
							if(resp[j] == ' ') break;
							sigStr += ((char)resp[j]).ToString();
						}
						j++;
						for(; j < resp.Length; j++)
						{
							if(resp[j] == '\r') break;
							sigUnit += ((char)resp[j]).ToString();
						}
						_pressRealVal = ConvertToDouble(pressStr);
						_sigRealVal = ConvertToDouble(sigStr);
						// Names map to the codes GetPressUnitStr reads; an unknown name keeps the
						// previous _pressRealUnit.
						switch(pressUnit)
						{
							case "mmH2O": _pressRealUnit = 0; break;
							case "mmHg": _pressRealUnit = 1; break;
							case "mbar": _pressRealUnit = 2; break;
							case "bar": _pressRealUnit = 3; break;
							case "psi": _pressRealUnit = 4; break;
							case "Pa": _pressRealUnit = 5; break;
							case "MPa": _pressRealUnit = 6; break;
							case "kPa": _pressRealUnit = 7; break;
							case "inHg": _pressRealUnit = 10; break;
							case "inH2O": _pressRealUnit = 11; break;
							case "kg/cm2": _pressRealUnit = 12; break;
							default:
								break;
						}
						if(sigUnit == "mA")
							_sigRealUnit = 8;
						else if(sigUnit == "V")
							_sigRealUnit = 9;
						else if(sigUnit == "SW")
						{
							// For a switch, "0" maps to code 4 (open) and "1" to code 3 (closed).
							// Any other text keeps the previous code.
							if(sigStr == "0")
								_sigRealUnit = 4;
							else if(sigStr == "1")
								_sigRealUnit = 3;
						}
					}
				}
				// The index steps back with the removal, so the next entry, which slides into slot
				// i, is parsed next and the records keep their order.
				_respList.RemoveAt(i--);
			}
			
			// Redrawn every tick from the stored values, whether or not a reply arrived. The
			// format keeps up to five decimals, and its trailing space separates the unit.
			PressValLabel.Text = _pressRealVal.ToString("0.##### ") + GetPressUnitStr(_pressRealUnit);
			// For switch codes 3 and 4, only the state word is shown, without a number.
			if(_sigRealUnit != 4 && _sigRealUnit != 3)
				SigValLabel.Text = _sigRealVal.ToString("0.##### ") + GetSigUnitStr(_sigRealUnit);
			else
				SigValLabel.Text = GetSigUnitStr(_sigRealUnit);
			// The unit label turns red while connected if the calibrator's unit differs from
			// PressUnitsBox. With the port closed, it keeps its last colour.
			if(_port.IsOpen)
				PressUnitsLabel.ForeColor = GetPressUnitStr(_pressRealUnit) != PressUnitsBox.Text ? errColor : okColor;
			// With an Interval of 100 ms, 1000 / 100 = 10, so _timerDiv runs from 0 to 11 and
			// wraps. Requests keyed to 0 or 2 therefore go out once every 12 ticks, about 1.2 s.
			// An Interval above 1000 makes the bound 0, and the counter alternates between 0 and
			// 1.
			_timerDiv = _timerDiv > 1000 / MainTimer.Interval ? 0 : _timerDiv + 1;
		}
		
		private void PSMinRngBox_TextChanged(object sender, EventArgs e)
		{
			// Empty or non-numeric text is replaced by "0". Setting Text raises this handler
			// again, now with "0".
			if(PSMinRngBox.Text.Length == 0 || !IsNumberString(PSMinRngBox.Text))PSMinRngBox.Text = "0";
		}
		
		private void PSMaxRngBox_TextChanged(object sender, EventArgs e)
		{
			if(PSMaxRngBox.Text.Length == 0 || !IsNumberString(PSMaxRngBox.Text))PSMaxRngBox.Text = "0";
		}
		
		private void PSSignalBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The header is rebuilt on every change. The driver's electric unit is set only while
			// ConnectBtn reads "Отключить".
			RebuildMeasHeader();
			if(ConnectBtn.Text == "Отключить")
				SetDriverElectricUnit();
		}
		
		
		
		// The checkbox checked later wins when both are set.
		private string ReportTitle()
		{
			string s = "ПРОТОКОЛ";
			if(checkBoxPoverka.Checked)s = "ПРОТОКОЛ ПОВЕРКИ";
			if(checkBoxCalibrovka.Checked)s = "ПРОТОКОЛ КАЛИБРОВКИ";
			return s;
		}
		
		// The report generator (MakeReportBtn_Click) writes the PDF under this name.
		private string ReportPath()
		{
			// The name combines the title, the protocol number and RepDatePicker's displayed text.
			// Changing any of them before opening points to a different file.
			return _workPath + "\\" + ReportTitle()  + " № " + ProtNumBox.Text + " от " + RepDatePicker.Text +  ".pdf";
		}
		
		void OpenReportBtn_Click(object sender, EventArgs e)
		{
			try
			{
				// Any exception from ShellOpen is reported as the report not having been made yet.
				ShellOpen(ReportPath());
			}catch(Exception)
			{
				MessageBox.Show("Отчет еще не сформирован!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// For each MeasureGrid row, computes the forward and reverse deviation in percent of span
		/// through PercentDiff. Each cell is coloured against the accuracy class, and Vari is
		/// filled with reverse minus forward.
		/// </summary>
		private void CalcDiffBtn_Click(object sender, EventArgs e)
		{
			double nom, dir, dir_diff, rev, rev_diff, vari;
			double minval, maxval, prec_acc, real_maxval, real_outrange;
			
			// Set before the checks, so an early return leaves _valid true and the grid unchanged.
			_valid = true;
			
			if(MeasureGrid.Rows.Count == 0 || ReadingsMissing())
			{
				MessageBox.Show("Нет измерений!","Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if(PSAccBox.Text == "")
			{
				MessageBox.Show("Не задан класс точности!","Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The range is compared as numbers, so "0" against "0,0" is refused too.
			if(ConvertToDouble(PSMaxRngBox.Text) == ConvertToDouble(PSMinRngBox.Text))
			{
				MessageBox.Show("Неверный диапазон!","Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// ',' is changed to '.' and the text is parsed invariantly, so either mark works here.
			minval = Convert.ToDouble(PSMinRngBox.Text.Replace(",", "."), CultureInfo.InvariantCulture);
			maxval = Convert.ToDouble(PSMaxRngBox.Text.Replace(",", "."), CultureInfo.InvariantCulture);
			prec_acc = Convert.ToDouble(PSAccBox.Text.Replace(",", "."), CultureInfo.InvariantCulture);
			
			// real_maxval is the pressure span; real_outrange is the output span from columns 0
			// and 1 of the selected signal row.
			real_maxval =  maxval- minval;
			real_outrange = _outSignalType[PSSignalBox.SelectedIndex, 1] - _outSignalType[PSSignalBox.SelectedIndex, 0];
			
			bool signal = MeasureGrid.Columns["SigNomVal"].Visible;
			
			for(int r=0;r<MeasureGrid.Rows.Count;r++)
			{
				if(signal)
				{
					// In signal mode, the nominal signal is interpolated from the reference
					// pressure. For a range of 0 to 10 and an output of 4 to 20, a reading of 5
					// gives 4 + 5*16/10 = 12.
					dir = Convert.ToDouble(MeasureGrid["RealDirVal", r].Value.ToString().Replace(",", "."), CultureInfo.InvariantCulture) - minval;
					nom = _outSignalType[PSSignalBox.SelectedIndex, 0] + dir * real_outrange / real_maxval;
				}
				else
				{
					nom = Convert.ToDouble(MeasureGrid["NomVal", r].Value.ToString().Replace(",", "."), CultureInfo.InvariantCulture);
				}
				
				// dir is then reused for the measured forward value.
				dir = Convert.ToDouble(MeasureGrid["DirVal", r].Value.ToString().Replace(",", "."), CultureInfo.InvariantCulture);
				// PercentDiff is given the span of the quantity being compared: the output span in
				// signal mode, the pressure span otherwise.
				dir_diff = Math.Round(PercentDiff(nom, dir, (signal? real_outrange : real_maxval)) , 4);
				// Only a magnitude above prec_acc fails, so for class 0.5 a deviation of 0.5 is
				// green and 0.5001 red.
				if(Math.Abs(dir_diff) > prec_acc)
				{
					MeasureGrid["DirDiff", r].Style.BackColor = Color.LightCoral;
					_valid = false;
				}
				else
					MeasureGrid["DirDiff", r].Style.BackColor = Color.LightGreen;
				MeasureGrid["DirDiff", r].Value = dir_diff;
				// In signal mode, the reverse nominal is recomputed from RealRevVal. In pressure
				// mode, the NomVal read above serves both directions.
				if(signal)
				{
					rev = Convert.ToDouble(MeasureGrid["RealRevVal", r].Value.ToString().Replace(",", "."), CultureInfo.InvariantCulture) - minval;
					nom = _outSignalType[PSSignalBox.SelectedIndex, 0] + rev * real_outrange / real_maxval;
				}
				rev = Convert.ToDouble(MeasureGrid["RevVal", r].Value.ToString().Replace(",", "."), CultureInfo.InvariantCulture);
				rev_diff = Math.Round(PercentDiff(nom, rev, (signal? real_outrange : real_maxval)) , 4);
				if(Math.Abs(rev_diff) > prec_acc)
				{
					MeasureGrid["RevDiff", r].Style.BackColor = Color.LightCoral;
					_valid = false;
				}
				else
					MeasureGrid["RevDiff", r].Style.BackColor = Color.LightGreen;
				MeasureGrid["RevDiff", r].Value = rev_diff;
				// The diffs are already rounded to four places; for example, 0.2 - 0.1234 = 0.0766
				// is stored as 0.077.
				vari = Math.Round(rev_diff - dir_diff , 3);
				MeasureGrid["Vari", r].Value = vari;
			}
			if(_valid == false)
				MessageBox.Show("Погрешность превышает класс точности!","Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		
		void PressUnitsBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			RebuildMeasHeader();
		}
		
		/// <summary>
		/// Paints each item in black with the default format. An index of -1 gets only the
		/// background and focus rectangle.
		/// </summary>
		void ComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			e.DrawBackground();
			if(e.Index >= 0)
				e.Graphics.DrawString((sender as ComboBox).Items[e.Index].ToString(), e.Font, System.Drawing.Brushes.Black, e.Bounds, StringFormat.GenericDefault);
			e.DrawFocusRectangle();
		}
	}
}
