/*
 * Drives a pressure device over a serial port by writing fixed command frames and parsing the
 * framed replies that come back. ConnectDevice_Method opens the port and attaches
 * DataReceivedHandler. Init_Method starts a handshake, and repeated GetPressure_Method calls then
 * move from handshake, to a pending unit change, to polling for readings. Each command goes out
 * through Synchronisation_Method, whose timeout counter spaces out sends. The handler gathers
 * incoming bytes, cuts out the frame body, and updates steps, timeout, _pressRealVal and
 * _pressRealUnit, which the polling methods read.
 */
using System;
using System.IO.Ports;
using System.Text;


public class BELNOREX
{ 
    //Объявление переменной "скорость".
        private int baudRate = 9600;

    //Объявление PortName
        private string PortName = "COM1";


    //Имя PORTa
        private SerialPort PORT = new SerialPort();

    //Строка в COM порт 
        private string StringComData = "данные";
        /// <summary>
        /// Zero means a command may be sent now. After a send it is set to 10, and each later
        /// Synchronisation_Method call lowers it by one. Only a handshake reply resets it early.
        /// </summary>
        private int timeout = 0;

        /// <summary>
        /// Holds received bytes until a chunk ends with 0xAA 0xAA. It is emptied after every such
        /// scan, so partial frames carry over between events.
        /// </summary>
        private byte[] _respBuf = new byte[0];
        /// <summary>
        /// Body of the last frame found: the bytes after the 0x55 0x55 marker and the next two
        /// bytes, up to the closing 0xAA 0xAA.
        /// </summary>
        private byte[] Resp;
        /// <summary>
        /// steps[0] is 1 while the handshake is pending. steps[1] is 1 while a unit change waits to
        /// be sent.
        /// </summary>
        private int[] steps = new int[10];


        //Принятые данные о текущем значении давления
    private float _pressRealVal = 0;
        //Принятые данные о текущей единице измерения
    private int _pressRealUnit = 0;
     

    //Команды управления    
    char[] Hello = new char[] { '\x55', '\x55', '\x01', '\x03', '\x10', '\x01', '\x00', '\x13', '\xAA', '\xAA' };

    /// <summary>
    /// SetElectricUnit_Method rewrites elements 5 and 7 of this frame.
    /// </summary>
    char[] GetPress = new char[] { '\x55', '\x55', '\x01', '\x03', '\x30', '\x06', '\x01', '\x35', '\xAA', '\xAA' };

    /// <summary>
    /// Elements 7 and 8 are filled by SetPressureUnit_Method before the frame is sent.
    /// </summary>
    char[] SetPress = new char[] { '\x55', '\x55', '\x01', '\x04', '\x20', '\x06', '\x00',
                                '\x00', '\x00', '\xAA', '\xAA' };

    /// <summary>
    /// Only the name is stored. It is applied on the next ConnectDevice_Method call that finds the
    /// port closed.
    /// </summary>
    public void ChangePort_Method (string name)
    {
        PortName = name;
    }

    /// <summary>
    /// Returns false both when the port is already open and when Open throws, so false does not
    /// mean the port is closed.
    /// </summary>
    public bool ConnectDevice_Method()
    {
        if (!PORT.IsOpen)
        {
            PORT.BaudRate = baudRate;
            PORT.PortName = PortName;
            // Code page 28591 maps each char 0–255 to the byte of the same value, so the
            // '\xAA'-style chars in the command arrays are written as those exact bytes.
            PORT.Encoding = Encoding.GetEncoding(28591);
            PORT.DataReceived -= DataReceivedHandler; // attached once, however often it connects
            PORT.DataReceived += DataReceivedHandler;

            try
            {
                PORT.Open();
                return true;
            }
            catch
            {
                return false;
            }


        }
        else
            return false;
    }


    public bool DisconnectDevice_Method()
    {
        if (PORT.IsOpen)
        {
            PORT.Close();
        }
        return true;
    }


    /// <summary>
    /// Returns true even if the handshake could not be written, for example when the port is closed
    /// or timeout is nonzero. GetPressure_Method keeps retrying while steps[0] stays 1.
    /// </summary>
    public bool Init_Method()
    {
        steps[0] = 1;
        Synchronisation_Method(new string(Hello));
        return true;
    }


    public bool Deinit_Method()
    {
        return true;
       
    }


    /// <summary>
    /// The channel getters and setters describe a fixed layout: one pressure measuring channel, and
    /// only channel 0 is accepted.
    /// </summary>
    public int GetGeneratorElectricChannel_Method()
    {
        return 0;
    }

    public int GetGeneratorPressureChannel_Method()
    {
        return 0;
    }

    public int GetMeasureElectricChannels_Method()
    {
        return 0;
    }

    public int GetMeasurePressureChannels_Method()
    {
        return 1;
    }


    public bool SetPressureChannel_Method(int chan) //0
    {
        if (chan == 0)
            return true;
        else
            return false;
    }


    public bool SetPressure_Method(double data) //1
    {
        return false;            
    }


    public bool SetPressureUnit_Method(string unit) //2
    {

        // A known unit marks the change for sending on the next allowed GetPressure_Method call.
        // Nothing is written to the port here.
        switch (unit)
        {
            case "мм вод.ст.":
                SetPress[7] = '\x00';
                SetPress[8] = '\x23';
                break;
            case "мм рт.ст.":
                SetPress[7] = '\x01';
                SetPress[8] = '\x22';
                break;
            case "мбар":
                SetPress[7] = '\x02';
                SetPress[8] = '\x21';
                break;
            case "бар":
                SetPress[7] = '\x03';
                SetPress[8] = '\x20';
                break;
            case "psi":
                SetPress[7] = '\x04';
                SetPress[8] = '\x27';
                break;
            case "Па":
                SetPress[7] = '\x05';
                SetPress[8] = '\x26';
                break;
            case "МПа":
                SetPress[7] = '\x06';
                SetPress[8] = '\x25';
                break;
            case "кПа":
                SetPress[7] = '\x07';
                SetPress[8] = '\x24';
                break;
            case "дюйм рт.ст.":
                SetPress[7] = '\x0A';
                SetPress[8] = '\x29';
                break;
            case "дюйм вод.ст.":
                SetPress[7] = '\x0B';
                SetPress[8] = '\x28';
                break;
            case "кгс/см2":
                SetPress[7] = '\x0C';
                SetPress[8] = '\x2F';
                break;
            default:
                return false;
          
        }

        // Set only for a recognised unit; the default case returns before reaching here.
        steps[1] = 1;
        return true;
    }


    public int GetPressureChannel_Method() //4
    {
        return 0;
    }


    public double GetPressure_Method()
    {
        if (Type.GetType("Mono.Runtime") != null && PORT.IsOpen && PORT.BytesToRead > 0) DataReceivedHandler(PORT, null); // Mono never raises DataReceived
        // The order of steps is: repeat the handshake until its reply clears steps[0], then send a
        // pending unit change once, then poll for readings. Each call sends at most one command
        // and returns the last parsed value.
        if (steps[0] == 1)
        {
            Synchronisation_Method(new string(Hello));
        }
        else if (steps[1] == 1)
        {
            // steps[1] is cleared only when the frame was actually written. If timeout blocked the
            // send, the next call tries again.
            if (Synchronisation_Method(new string(SetPress)))
                steps[1] = 0;
        }
        else
        {
            Synchronisation_Method(new string(GetPress));
        }       

        return _pressRealVal;
    }


    public string GetPressureUnit_Method() //6
    {
        // The codes match the values SetPressureUnit_Method puts in SetPress[7]. An unknown code
        // yields an empty string.
        switch(_pressRealUnit)
        {
            case 0x04:
            return "psi";      

            case 0x0A:
            return "дюйм рт.ст.";

            case 0x0B:
            return "дюйм вод.ст.";

            case 0x03:
            return "бар";

            case 0x02:
            return "мбар";

            case 0x00:
            return "мм вод.ст.";

            case 0x01:
            return "мм рт.ст.";

            case 0x07:
            return "кПа";

            case 0x05:
            return "Па";

            case 0x0C:
            return "кгс/см2";

            case 0x06:
            return "МПа";          

            default:
            return "";
        }
    }

    public bool SetElectricChannel_Method(int num) //7
    {
        if (num == 0)
            return true;
        else
            return false;
    }


    public bool SetElectric_Method(double data) //8
    {
        return false;
    }



    public bool SetElectricUnit_Method(string unit) //9
    {
        switch (unit)
        {
            case "mA":
                GetPress[5] = '\x15';
                GetPress[7] = '\x26';
                break;
            case "V":
                GetPress[5] = '\x16';
                GetPress[7] = '\x25';
                break;
            case "SW":
                GetPress[5] = '\x17';
                GetPress[7] = '\x24';
                break;
            default:
                // An unknown unit still sets the same bytes as "SW", yet returns false.
                GetPress[5] = '\x17';
                GetPress[7] = '\x24';
                return false;

        }
        steps[2] = 0;
        return true;
    }


    public int GetElectricChannel_Method() //10
    {
        return 0;
    }


    public double GetElectric_Method()
    {
        return 0;
    }


    public string GetElectricUnit_Method() //12
    {
        return "";
    }
        
    /// <summary>
    /// Example: a send sets timeout to 10. The next ten calls lower it to 0 and return false, and
    /// the eleventh sends again. With the port closed and timeout 0, nothing is sent and the
    /// counter is unchanged.
    /// </summary>
    public bool Synchronisation_Method(string Command)
    {
        if (timeout == 0)
        {
            if (PORT.IsOpen)
            {
                PORT.Write(Command.ToCharArray(), 0, Command.Length);
                timeout = 10;
                return true;
            }
        }
        if (timeout > 0) timeout--;
        return false;
    }



    private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
    {
        if (!PORT.IsOpen) return;
        // Sized from BytesToRead at this moment; bytes arriving later are picked up by a later
        // call.
        byte[] curData = new byte[PORT.BytesToRead];

        try
        {
        PORT.Read(curData, 0, curData.Length);
        }
        catch
        {
            return;
        }
        int offset = _respBuf.Length;
        Array.Resize<byte>(ref _respBuf, _respBuf.Length + curData.Length);
        Array.Copy(curData, 0, _respBuf, offset, curData.Length);

        
        if(_respBuf.Length > 2)
        {
            // Frames are scanned only when the buffered data ends with the end marker. Otherwise
            // the bytes wait for more input.
            if (_respBuf[_respBuf.Length - 2] == 0xAA && _respBuf[_respBuf.Length - 1] == 0xAA)
            {
                int first_ind = 0;
                for (int i = 0; i < _respBuf.Length - 1; i++)
                {
                    // first_ind != 0 means a start marker has already been seen, so an end marker
                    // before any start is ignored.
                    if(_respBuf[i] == 0xAA && _respBuf[i + 1] == 0xAA && first_ind != 0)//Нашли конечную последовательность
                    {
                        // Example: for bytes laid out like Hello, the start marker at 0 sets
                        // first_ind to 4 and the end marker is found at 8. Resp then holds bytes
                        // 4–7. When several frames arrive together, the last one overwrites the
                        // earlier ones.
                        Resp = new byte[i - first_ind];
                        Array.Copy(_respBuf, first_ind, Resp, 0, Resp.Length);
                        StringComData = "";
                        for (int j = 0; j < Resp.Length; j++)
                            StringComData += ((char)Resp[j]).ToString();
                        // Together with the loop's own increment, this skips the second 0xAA byte.
                        i++;
                        first_ind = 0;
                    }
                    else if (_respBuf[i] == 0x55 && _respBuf[i + 1] == 0x55)
                    {
                        // With the loop's increment, scanning resumes at index i+5, while
                        // first_ind points at i+4, the first byte of the body.
                        i += 4;
                        first_ind = i;
                    }
                }
                Array.Resize<byte>(ref _respBuf, 0);
            }
        }


        // Resp holds the last complete frame; it is cleared once handled, so a later event that
        // completes no frame does not apply it again.
        if (Resp != null)
        {
            // A handshake reply ends steps[0]. It also clears timeout, so the next command can be
            // sent on the next call without waiting.
            if(Resp[0] == 0x10 && Resp[1] == 0x01 && Resp[2] == 0x00)//Установка
            {
                steps[0] = 0;
                timeout = 0;
            }
            if (Resp[0] == 0x30 && Resp[1] == 0x06 && Resp[2] == 0x01)//Данные
            {
                // The four value bytes arrive most significant first and are reversed. On a
                // little-endian host, BitConverter.ToSingle then reads Resp[3] as the top byte.
                byte[] temp_float = new byte[4];
                temp_float[0] = Resp[6];
                temp_float[1] = Resp[5];
                temp_float[2] = Resp[4];
                temp_float[3] = Resp[3];
                _pressRealVal = BitConverter.ToSingle(temp_float, 0);
                // Resp[7] is the unit code that GetPressureUnit_Method turns back into text.
                _pressRealUnit = Resp[7];
            }
            Resp = null;
        }
    }
}
