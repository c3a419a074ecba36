/*
 * Drives a device that measures pressure and current or voltage over a serial port. It polls the
 * device with text commands and parses its space-separated reply lines that begin with "data".
 * GetPressure_Method and GetElectric_Method each either send a queued setting command or a
 * PRESSANDELECTRIC poll through Synchronisation_Method, then parse the latest strings filled in by
 * DataReceivedHandler. The setters queue commands in the steps and data arrays, and a pending
 * electric mode command goes out before a pending unit command. The methods marked Synchronized
 * share the instance lock, so a reply is never parsed while a getter reads the strings.
 */
using System;
using System.IO.Ports;
using System.Runtime.CompilerServices;

public class MC110_DRIVER
{
    int baudRate = 57600;
    String PortName = "COM1";
    /// <summary>
    /// One port object is reused across connects, and its baud rate and name are written only while
    /// it is closed, in ConnectDevice_Method.
    /// </summary>
    SerialPort PORT = new SerialPort();
    
    /// <summary>
    /// Only stores the name, so an open port keeps its old name until it is disconnected and
    /// connected again.
    /// </summary>
    public void ChangePort_Method(string name) 
    {
        PortName = name;    
    }
    /// <summary>
    /// False comes both from an already open port and from Open throwing, for example on a missing
    /// or busy port name, so false does not always mean the port is closed.
    /// </summary>
    public bool ConnectDevice_Method()
    {
        if (PORT.IsOpen == false)
        {
            PORT.BaudRate = baudRate;
            PORT.PortName = PortName;
            PORT.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedHandler); // attached once, however often it connects
            PORT.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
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
        else return false;
    }
    public bool DisconnectDevice_Method()
    {
        // Closes only an open port, but reports true either way.
        if(PORT.IsOpen==true) {PORT.Close();}
        return true;
    }
    public bool Init_Method()
    {
        return true;
    }
    public bool Deinit_Method()
    {
        return true;
    }

    /// <summary>
    /// The channel queries return fixed values: 0 for each channel getter and 1 for each
    /// measure-channel count, which matches SetPressureChannel_Method accepting only channel 0.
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
        return 1;
    }
    public int GetMeasurePressureChannels_Method()
    {
        return 1;
    }

    //Давление
    public bool SetPressureChannel_Method(int chan)
    {
        if (chan != 0) return false;
        else return true;
    }
    public bool SetPressure_Method(double data)
    {
        // Setting a pressure value always reports failure.
        return false;
    }
    public bool SetPressureUnit_Method(string unit)
    {
        // Kept only for a known unit, because the default branch clears it again.
        ConvertUnit = unit;
        // Each known Russian unit name maps to a two-digit code sent later as "UNITS nn"; setting
        // steps[1] queues that command for the next GetPressure_Method call.
        switch (unit)
        {
            case "мм вод.ст.":
                data[1] = "01";
                steps[1] = 1;
                break;
            case "мм рт.ст.":
                data[1] = "02";
                steps[1] = 1;
                break;
            case "мбар":
                data[1] = "03";
                steps[1] = 1;
                break;
            case "бар":
                data[1] = "04";
                steps[1] = 1;
                break;
            case "psi":
                data[1] = "05";
                steps[1] = 1;
                break;
            case "Па":
                data[1] = "06";
                steps[1] = 1;
                break;
            case "МПа":
                data[1] = "07";
                steps[1] = 1;
                break;
            case "кПа":
                data[1] = "08";
                steps[1] = 1;
                break;
            case "дюйм рт.ст.":
                data[1] = "09";
                steps[1] = 1;
                break;
            case "дюйм вод.ст.":
                data[1] = "10";
                steps[1] = 1;
                break;
            case "кгс/см2":
                data[1] = "11";
                steps[1] = 1;
                break;
            // An unknown name leaves data[1] and steps[1] untouched, so a unit queued earlier is
            // still sent.
            default:
                ConvertUnit = "";
                return false;
        }
        return true;
    }
    public int GetPressureChannel_Method()
    {
        return 0;
    }
    [MethodImpl(MethodImplOptions.Synchronized)] // the receive handler does not rebuild the strings meanwhile
    public double GetPressure_Method()
    {
        if (Type.GetType("Mono.Runtime") != null && PORT.IsOpen && PORT.BytesToRead > 0) DataReceivedHandler(PORT, null); // Mono never raises DataReceived
        // While a mode command waits, this method neither polls nor sends, so it cannot restart
        // the countdown ahead of the FUN command in GetElectric_Method.
        if (steps[0] == 1) //ждем команду
        {

        }
        else
        if (steps[1] == 1) //ждем команду
        {
            // The flag is cleared only when the write really went out; during the countdown the
            // UNITS command stays queued for a later call.
            if (Synchronisation_Method("UNITS " + data[1])) steps[1] = 0;
        }
        else Synchronisation_Method("PRESSANDELECTRIC");
        // Returns the last value parsed, which may come from an earlier reply, and "0" before any
        // reply; the invariant culture reads "12.5" with a dot in any locale.
        return double.Parse(pressure_string, System.Globalization.CultureInfo.InvariantCulture);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public String GetPressureUnit_Method()
    {
        // Like the other getters, it polls only while no command waits for the send slot.
        if (steps[0] == 0 && steps[1] == 0) Synchronisation_Method("PRESSANDELECTRIC");
        string uni = "";
        // An empty or unrecognised unit from the device falls through to "".
        switch (pressure_unit_string)
        {
            case "mmH2O":
                uni = "мм вод.ст.";
                break;
            case "mmHg":
                uni = "мм рт.ст.";
                break;
            case "mbar":
                uni = "мбар";
                break;
            case "bar":
                uni = "бар";
                break;
            case "psi":
                uni = "psi";
                break;
            case "Pa":
                uni = "Па";
                break;
            case "MPa":
                uni = "МПа";
                break;
            case "kPa":
                uni = "кПа";
                break;
            case "inHg":
                uni = "дюйм рт.ст.";
                break;
            case "inH2O":
                uni = "дюйм вод.ст.";
                break;
            case "kg/cm2":
                uni = "кгс/см2";
                break;
        }

        return uni;
    }

    //Ток-напряжение
    public bool SetElectricChannel_Method(int num)
    {
        return false;
    }
    public bool SetElectric_Method(double data)
    {
        return false;
    }
    public bool SetElectricUnit_Method(string unit)
    {
        // A rejected unit leaves data[0], the pending mode command, as it was.
        // "mA" and "V" are stored as the device codes "I" and "U"; "SW" is passed through
        // unchanged, and that stored code is what GetElectricUnit_Method returns.
        if ((unit == "mA") || (unit == "V")||(unit=="SW")){
            data[0] = unit;
            if (data[0] == "mA") data[0] = "I";
            if (data[0] == "V") data[0] = "U";
            
            // Queues "FUN I", "FUN U" or "FUN SW" for the next GetElectric_Method call.
            steps[0] = 1;
            return true;
        }
        else return false;
    }
    public int GetElectricChannel_Method()
    {
        return 0;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public double GetElectric_Method()
    {
        if (steps[0] == 1) //ждем команду
        {
            // As with UNITS, the flag stays set if the countdown blocked the write.
            if (Synchronisation_Method("FUN " + data[0])) steps[0] = 0;
        }
        else
        {
          if (steps[1] == 1
                ) //ждем команду
            {
            }
            else Synchronisation_Method("PRESSANDELECTRIC");
        }
        return double.Parse(electric_string, System.Globalization.CultureInfo.InvariantCulture);
    }
    /// <summary>
    /// Not synchronized; it returns null until a mode is set, because the data array starts with
    /// null elements.
    /// </summary>
    public String GetElectricUnit_Method()
    {
        
        return data[0];
    }


    string StringComData = "данные";
    /// <summary>
    /// Counts getter calls, not elapsed time.
    /// </summary>
    int timeout = 0;          //таймаут- интервал опроса   +
    /// <summary>
    /// After a write, timeout is set to 15 and then decremented to 14 at once, so the next 14 calls
    /// only count down and the 16th call writes again. A parsed reply resets it to 0 sooner. With
    /// the port closed, nothing is written and false is returned.
    /// </summary>
    public bool Synchronisation_Method(string Command)
    {
         //для внутренних команд
        bool result = false;
        if (timeout == 0)        //таймаут-интервал опроса
        {
            if (PORT.IsOpen) 
            {
                // The command is written as given, with no line terminator added.
                PORT.Write(Command.ToCharArray(), 0, Command.Length);
                result = true;
                timeout = 15;     //таймаут- интервал опроса
            }
        }
        if (timeout > 0) timeout--;       //таймаут- интервал опроса
         
         return result;
    }
    byte[] _respBuf = { };
    string pressure_string="0";
    string electric_string = "0";
    string pressure_unit_string = "";
    string electric_unit_string = "";
    [MethodImpl(MethodImplOptions.Synchronized)]
    private void DataReceivedHandler(object sender,SerialDataReceivedEventArgs e)
    {
        if (!PORT.IsOpen) return;
        // Bytes arriving after the buffer is sized stay in the port for the next event.
        byte[] buf = new byte[PORT.BytesToRead];
        // Starting at index 5 skips "data" and the one character after it.
        int pos = 5;
        try
        {
            PORT.Read(buf, 0, buf.Length);
        }
        catch { return; }
        // New bytes are appended to whatever partial line was kept from earlier events.
        int index = _respBuf.Length;
        Array.Resize(ref _respBuf, _respBuf.Length+buf.Length);
        System.Array.Copy(buf, 0, _respBuf, index, buf.Length);

        for (int i = 0; i < _respBuf.Length; i++) //обработка данных из буфера
            if (_respBuf[i] == '\n')
            {
                StringComData = "";
                // Each byte becomes the char with the same code, up to and including the newline.
                for (int j = 0; j < (i + 1); j++) StringComData += ((char)_respBuf[j]).ToString();
                // Emptying the buffer also discards any bytes after this newline, and the loop
                // then ends because the length is zero.
                Array.Resize(ref _respBuf, 0);
                // Any line that does not start with "data" is dropped without changing the parsed
                // values.
                if ((StringComData.Length >= 4) && (StringComData.ToCharArray()[0] == 'd') && (StringComData.ToCharArray()[1] == 'a') && (StringComData.ToCharArray()[2] == 't') && (StringComData.ToCharArray()[3] == 'a'))
                {
                    // All four fields are cleared first, so fields missing from a short line end
                    // up empty.
                    pressure_string = pressure_unit_string = electric_string = electric_unit_string = "";
                    for (int j = pos; j < StringComData.Length; j++)
                    {
                        // Fields are split on single spaces. For example, "data 12.5 kPa 4.01
                        // mA\r\n" gives "12.5", then "kPa", then "4.01", with pos moving past each
                        // space.
                        if (StringComData[j] != ' ') pressure_string = pressure_string + StringComData[j]; else {pos = j + 1; break; }
                    }
                    for (int j = pos; j < StringComData.Length; j++)
                    {
                        if (StringComData[j] != ' ') pressure_unit_string = pressure_unit_string + StringComData[j]; else { pos = j + 1; break; }
                    }
                    for (int j = pos; j < StringComData.Length; j++)
                    {
                        if (StringComData[j] != ' ') electric_string = electric_string + StringComData[j]; else { pos = j + 1; break; }
                    }
                    for (int j = pos; j < StringComData.Length; j++)
                    {
                        // The last field runs up to '\r', so "mA\r\n" yields "mA".
                        if (StringComData[j] != '\r') electric_unit_string = electric_unit_string + StringComData[j]; else { break; }
                    }
                    // Resetting the countdown lets the next getter call poll again at once.
                    timeout = 0;
                    return;
                }
            };
    }

    /// <summary>
    /// steps[0] marks a pending mode command and steps[1] a pending unit command; each stays 1
    /// until its write succeeds.
    /// </summary>
    int[] steps = { 0, 0 };
    /// <summary>
    /// data[0] holds the mode code and data[1] the two-digit unit code for those commands.
    /// </summary>
    string[] data = new string[2];
    String ConvertUnit = "";
}
