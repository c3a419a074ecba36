using System;
using System.IO.Ports;
using System.Globalization;
using System.Runtime.CompilerServices;

public class MC100_DRIVER
{
    private int baudRate = 9600;
    // действия меняющие название порта
    public void ChangePort_Method(String name)
    {
        PortName = name;
    }

    SerialPort PORT = new SerialPort();
    string PortName = "COM1";
    string StringComData = "данные";
    private int timeout = 0;
    private byte[] _respBuf = new byte[0];

    string pressure_string = "0";//это строка показаний для давления
    string pressure_unit_string = "";//показания для единицы измерения

    // действия связанные с подключением-отключением устройства
    public bool ConnectDevice_Method()
    {
        if (!PORT.IsOpen)//если порт закрыт, пробуем открыть
        {
            PORT.BaudRate = baudRate;
            PORT.PortName = PortName;
            // The handler is taken off first, so repeated connect calls attach it only once.
            PORT.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedHandler);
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
    // действия связанные с подключением-отключением устройства
    public bool DisconnectDevice_Method()
    {

        if (PORT.IsOpen)//если порт открыт
        {
            PORT.Close();
        }
        return true;
    }

    //действия с устройством при запуске ПО
    public bool Init_Method()
    {
        timeout = 0;
        // timeout is cleared first so this first command is not blocked by a previous countdown.
        Synchronisation_Method("UNITS?\n");
        return true;// при успешном выполнении
    }
    //действия с устройством при завершении работы ПО
    public bool Deinit_Method() { return true; }
    //действия по текущему отображению каналов на приборе (для каждого класса устройства по определенноузу набору)
    public int GetGeneratorElectricChannel_Method() { return 0; }
    public int GetGeneratorPressureChannel_Method() { return 0; }
    public int GetMeasureElectricChannels_Method() { return 0; }
    public int GetMeasurePressureChannels_Method() { return 1; }
    //НАБОР ДЕЙСТВИЙ ДЛЯ УПРАВЛЕНИЯ ДАВЛЕНИЕМ
    //действия по установке канала управления давлением
    public bool SetPressureChannel_Method(int chan) { return false; }
    //действия по установке задания давления
    public bool SetPressure_Method(double data)
    {
        return false;
    }
    //действия по установке единицы измерения давления
    public bool SetPressureUnit_Method(string unit)
    {
        switch (unit)
        {
            case "мм вод.ст.":
                // Each case queues the gauge code in data[1] and sets steps[1]; the UNITS command
                // is sent later by GetPressure_Method, not here.
                data[1] = "16";
                steps[1] = 1;
                break;
            case "мм рт.ст.":
                data[1] = "19";
                steps[1] = 1;
                break;
            case "мбар":
                data[1] = "15";
                steps[1] = 1;
                break;
            case "бар":
                data[1] = "14";
                steps[1] = 1;
                break;
            case "psi":
                data[1] = "1";
                steps[1] = 1;
                break;
            case "Па":
                data[1] = "23";
                steps[1] = 1;
                break;
            case "МПа":
                data[1] = "36";
                steps[1] = 1;
                break;
            case "кПа":
                data[1] = "22";
                steps[1] = 1;
                break;
            case "дюйм рт.ст.":
                data[1] = "2";
                steps[1] = 1;
                break;
            case "дюйм вод.ст.":
                data[1] = "4";
                steps[1] = 1;
                break;
            case "кгс/см2":
                data[1] = "26";
                steps[1] = 1;
                break;
            default: return false;
        }
        return true;// при успешном выполнении
    }
    //действия по получению канала управления давлением
    public int GetPressureChannel_Method() { return 0; }
    //действия по считыванию задания давления
    [MethodImpl(MethodImplOptions.Synchronized)] // the receive handler does not rebuild the strings meanwhile
    public double GetPressure_Method()
    {
        if (Type.GetType("Mono.Runtime") != null && PORT.IsOpen && PORT.BytesToRead > 0) DataReceivedHandler(PORT, null); // Mono never raises DataReceived
        // Unit reads take priority over unit changes: while steps[0] is 1, each poll re-queries
        // the unit instead of sending a pending UNITS change or asking for a reading, so the
        // returned value is the last stored pressure_string.
        if (steps[0] == 1)
        {
            Synchronisation_Method("UNITS?\n");
        }
        else if (steps[1] == 1)
        {
            // The pending unit change is cleared only when the command was actually written; if
            // the send was blocked, it is retried on a later poll.
            if (Synchronisation_Method("UNITS " + data[1] + "\n")) steps[1] = 0;
        }
        else Synchronisation_Method("A?\n");
        // Throws if the gauge text is not a number in invariant format; the value is whatever the
        // last long reply held, not necessarily one from this call.
        return Double.Parse(pressure_string, CultureInfo.InvariantCulture);
    }

    //действия по считыванию единицы измерения
    [MethodImpl(MethodImplOptions.Synchronized)]
    public string GetPressureUnit_Method()
    {
        // Marks a unit re-query for the next GetPressure_Method call; the string returned now is
        // the one from the previous reply.
        steps[0] = 1;
        switch (pressure_unit_string)
        {
            case "psi":
                return "psi";
            case "inHg":
                return "дюйм рт.ст.";
            case "inH2O":
                return "дюйм вод.ст.";
            case "bar":
                return "бар";
            case "mbar":
                return "мбар";
            case "mmH2O":
                return "мм вод.ст.";
            case "mmHg":
                return "мм рт.ст.";
            case "kPa":
                return "кПа";
            case "Pa":
                return "Па";
            case "kg/cm^2":
                return "кгс/см2";
            case "MPa":
                return "МПа";
            default:
                // Unknown gauge unit names are passed through untranslated.
                return(pressure_unit_string);
        }
    }
    //НАБОР ДЕЙСТВИЙ ДЛЯ ЗАДАНИЯ ЭЛЕКТРИЧЕСКИХ ПАРАМЕТРОВ
    public bool SetElectricChannel_Method(int num) { return false; }
    public bool SetElectric_Method(double data)
    {
        return false;
    }
    public bool SetElectricUnit_Method(String unit) { return false; }
    public int GetElectricChannel_Method() { return 0; }
    public double GetElectric_Method() { return 0.0; }
    public string GetElectricUnit_Method() { return ""; }

    int[] steps = new int[2];

    string[] data = new string[2];

    public bool Synchronisation_Method(string Command)
    {
        bool check_flag = false;
        // Only one command may be outstanding: after a write, timeout is set to 10 and counts down
        // once per call, so up to nine further calls send nothing unless a reply arrives first and
        // resets it to 0.
        if (timeout == 0)
        {
            if (PORT.IsOpen)
            {
                PORT.Write(Command.ToCharArray(), 0, (Command.Length));
                check_flag = true;
                timeout = 10;
            }
        }

        if (timeout > 0) timeout--;

        return check_flag;
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
    {
        if (!PORT.IsOpen) return;
        Byte[] buf = new Byte[PORT.BytesToRead];

        try
        {
            PORT.Read(buf, 0, buf.Length);
        }
        catch
        {
            return;
        }

        int dest = _respBuf.Length;
        Array.Resize(ref _respBuf, _respBuf.Length + buf.Length);
        Array.Copy(buf, 0, _respBuf, dest, buf.Length);

        for (int i = 0; i < _respBuf.Length; i++)
        {

            if (_respBuf[i] == 10)
            {
                StringComData = "";
                for (int j = 0; j < i + 1; j++) StringComData += ((char)_respBuf[j]).ToString();
                // Any bytes received after the first '\n' in this chunk are discarded with the
                // rest of the buffer.
                Array.Resize(ref _respBuf, 0);

                // Only lines whose first byte is a space (32) are parsed; other replies are
                // dropped but still clear the buffer and timeout.
                if (StringComData.ToCharArray()[0] == 32)
                {

                    // Length separates the two reply kinds: lines longer than 10 characters are
                    // taken as a pressure reading, shorter ones as a unit name.
                    if (StringComData.Length > 10)
                    {
                        pressure_string = "";
                        // Starts at index 1 to skip the leading space and stops at '\r', so "
                        // 12.345\r\n" yields "12.345".
                        for (int n = 1; n < StringComData.Length; n++)
                        {
                            if (StringComData[n] == '\r')
                            { break; }
                            else
                            {pressure_string += StringComData[n].ToString();}
                        }
                    }
                    else
                    {
                        pressure_unit_string = "";
                        for (int n = 1; n < StringComData.Length; n++)
                        {
                            if (StringComData[n] == '\r')
                            { break; }
                            else
                            { pressure_unit_string += StringComData[n].ToString(); }
                        }
                        // A unit reply ends the unit query started by GetPressureUnit_Method,
                        // letting later polls send readings or unit changes again.
                        steps[0] = 0;
                    }
                }
                
                timeout = 0;

                return;
            }
        }
    }
}
