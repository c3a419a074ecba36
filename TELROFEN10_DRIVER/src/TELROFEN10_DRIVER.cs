using System;
using System.IO.Ports;

/// <summary>
/// Polling driver for one serial device: the Get methods each send at most one queued frame through
/// Synchronisation_Method, and DataReceivedHandler, raised by SerialPort on its own thread, parses
/// the replies into the fields those methods return.
/// </summary>
public class TELROFEN10_DRIVER
    {
        /// <summary>
        /// Applied to the port only in ConnectDevice_Method, and only when the port is closed.
        /// </summary>
        int baudRate = 9600;
        string PortName = "COM1";
        SerialPort PORT = new SerialPort();

        /// <summary>
        /// Overwritten by DataReceivedHandler with the body of the last parsed frame, one char per
        /// received byte.
        /// </summary>
        string StringComData = "данные";
        public void ChangePort_Method(string name)
        {
            // An open port keeps its current name; the new one takes effect on the next
            // ConnectDevice_Method call that finds the port closed.
            PortName = name;
        }

        /// <summary>
        /// Подключается к устройству
        /// </summary>
        /// <returns></returns>
        public bool ConnectDevice_Method()
        {
            // An already-open port returns false and its settings are not re-applied.
            if (PORT.IsOpen==false)
            {
                PORT.BaudRate = baudRate;
                PORT.PortName = PortName;
                PORT.Encoding = System.Text.Encoding.GetEncoding(28591); // bytes 0-255 one-to-one, so '\xAA' goes out as 0xAA
                PORT.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedHandler); // attached once, however often it connects
                PORT.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
                try
                {
                    // Any exception from Open is swallowed and reported as false.
                    PORT.Open();
                    return true;
                }
                catch { return false; }

            }
            else { return false; }
        }
        /// <summary>
        /// Отключается
        /// </summary>
        /// <returns></returns>
        public bool DisconnectDevice_Method()
        {
            if (PORT.IsOpen == true)
            {
                // Spins until Hello is actually written. If a frame went out recently, timeout is
                // counted down first; with timeout at 9, nine calls return false and the tenth
                // writes, after which the port closes.
                while (Synchronisation_Method(string.Concat(Hello)) == false) { }
                PORT.Close();
            }
            // Returns true whether or not the port was open.
            return true;
        }
        /// <summary>
        /// Установка связи
        /// </summary>
        /// <returns></returns>
        public bool Init_Method()
        {
            // Marks the Hello handshake as pending, and the Get methods keep resending it until a
            // reply starting 0x10 0x01 clears steps[0].
            steps[0] = 1;
            // Sends only if timeout is 0. Otherwise nothing goes out here and a later Get call
            // retries.
            Synchronisation_Method(string.Concat(Hello));

            return true;
        }

        /// <summary>
        /// Отключение от устройства
        /// </summary>
        /// <returns></returns>
        public bool Deinit_Method()
        {
            // With the port closed nothing can be sent, so it does not wait.
            while (PORT.IsOpen && Synchronisation_Method(string.Concat(Hello)) == false) { }

            return true;
        }
        /// <summary>
        /// Получает текущий канал задающего напряжения
        /// </summary>
        /// <returns></returns>
        public int GetGeneratorElectricChannel_Method()
        {
            // Only channel 0 exists here, and the Set…Channel methods accept only 0.
            return 0;
        }
        /// <summary>
        /// Получает текущий задающий канал давления
        /// </summary>
        /// <returns></returns>
        public int GetGeneratorPressureChannel_Method()
        {
            return 0;
        }
        /// <summary>
        /// Возвращает количество каналов для измерения тока
        /// </summary>
        /// <returns></returns>
        public int GetMeasureElectricChannels_Method()
        {
            // A single measuring channel is reported.
            return 1;
        }
        /// <summary>
        /// Возвращает количество каналов для измерения давления
        /// </summary>
        /// <returns></returns>
        public int GetMeasurePressureChannels_Method()
        {
            return 1;
        }
        /// <summary>
        /// Изменяет канал задающего давления
        /// </summary>
        /// <param name="chan"></param>
        /// <returns></returns>
        public bool SetPressureChannel_Method(int chan)
        {
            // Nothing is sent to the device for either answer.
            if(chan == 0)
            { return true; }
            else { return false; }
        }
        /// <summary>
        /// Sends nothing and always reports false.
        /// </summary>
        public bool SetPressure_Method(double data)
        {

            return false;
        }
        /// <summary>
        /// Меняет единицы измерения давления
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public bool SetPressureUnit_Method(string unit)
        {
            // Each unit writes its code into SetPress[7], the same code GetPressureUnit_Method
            // maps back from the reply, plus a paired byte in SetPress[8] that differs per code.
            // The frame goes out later, on a GetPressure_Method or GetElectric_Method call.
            switch (unit)
            {
                case "мм вод.ст.":
                    SetPress[7] = (char)0x00;
                    SetPress[8] = (char)0x23;
                    break;
                case "мм рт.ст.":
                    SetPress[7] = (char)0x01;
                    SetPress[8] = (char)0x22;
                    break;
                case "мбар":
                    SetPress[7] = (char)0x02;
                    SetPress[8] = (char)0x21;
                    break;
                case "бар":
                    SetPress[7] = (char)0x03;
                    SetPress[8] = (char)0x20;
                    break;
                case "psi":
                    SetPress[7] = (char)0x04;
                    SetPress[8] = (char)0x27;
                    break;
                case "Па":
                    SetPress[7] = (char)0x05;
                    SetPress[8] = (char)0x26;
                    break;
                case "МПа":
                    SetPress[7] = (char)0x06;
                    SetPress[8] = (char)0x25;
                    break;
                case "кПа":
                    SetPress[7] = (char)0x07;
                    SetPress[8] = (char)0x24;
                    break;
                case "дюйм рт.ст.":
                    SetPress[7] = (char)0x0A;
                    SetPress[8] = (char)0x29;
                    break;
                case "дюйм вод.ст.":
                    SetPress[7] = (char)0x0B;
                    SetPress[8] = (char)0x28;
                    break;
                case "кгс/см2":
                    SetPress[7] = (char)0x0C;
                    SetPress[8] = (char)0x2F;
                    break;
                // An unknown unit name marks no change, so nothing is sent for it.
                default:
                    return false;
            }
            // Queues the SetPress frame, which comes before measurement requests but waits behind
            // a pending Hello.
            steps[1] = 1;
            return true;
        }
        /// <summary>
        /// Возвращает текущий канал давления
        /// </summary>
        /// <returns></returns>
        public int GetPressureChannel_Method()
        {
            return 0;
        }
        /// <summary>
        /// Возвращает измеренное давление
        /// </summary>
        /// <returns></returns>
        public double GetPressure_Method()
        {
            if (Type.GetType("Mono.Runtime") != null && PORT.IsOpen && PORT.BytesToRead > 0) DataReceivedHandler(PORT, null); // Mono never raises DataReceived
            // Each call advances at most one step, in priority order. Example after Init_Method
            // and SetPressureUnit_Method: the first call sends Hello; once the 0x10 0x01 reply
            // clears steps[0], the next call sends SetPress; then a GetPress request follows once
            // timeout is back to 0.
            if (steps[0] == 1)
            {
                Synchronisation_Method(string.Concat(Hello));
            }
            else if (steps[1] == 1)
            {
                // Clearing steps[2] once the unit frame is written makes a fresh GetPress request
                // follow.
                if (Synchronisation_Method(string.Concat(SetPress))) { steps[1] = 0; steps[2] = 0; }
            }
            else if (steps[2] == 0)
            { if (Synchronisation_Method(string.Concat(GetPress))) { steps[2] = 1; } }

            // Returns the last value parsed from a reply, possibly an older one; it is 0 before
            // any reply.
            return _pressRealVal;
        }
        /// <summary>
        /// Возвращает текущую единицу измерения давления
        /// </summary>
        /// <returns></returns>
        public string GetPressureUnit_Method()
        {
            // The codes match those written to SetPress[7]. The initial 0 maps to "мм вод.ст."
            // before any reply arrives, and an unknown code gives an empty string.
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
        /// <summary>
        /// Меняет канал задающего напряжения
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public bool SetElectricChannel_Method(int num)
        {
            // Only channel 0 is accepted, and nothing is sent.
            if (num == 0)
            { return true; }
            else { return false; }
        }
        /// <summary>
        /// Sends nothing and always reports false.
        /// </summary>
        public bool SetElectric_Method(double data)
        {
            return false;
        }
        /// <summary>
        /// Изменяет единицу измерения задающего напряжения
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public bool SetElectricUnit_Method(string unit)
        {
            // The code goes into GetPress[5] with a paired byte in GetPress[7].
            // DataReceivedHandler parses replies whose second byte is one of these same three
            // codes, 0x15, 0x16 or 0x17.
            switch (unit)
            {
                case "mA":
                    GetPress[5] = (char)0x15;
                    GetPress[7] = (char)0x26;
                    break;
                case "V":
                    GetPress[5] = (char)0x16;
                    GetPress[7] = (char)0x25;
                    break;
                case "SW":
                    GetPress[5] = (char)0x17;
                    GetPress[7] = (char)0x24;
                    break;
                // An unknown name still writes the "SW" bytes but returns false and queues no new
                // request.
                default:
                    GetPress[5] = (char)0x17;
                    GetPress[7] = (char)0x24;
                    return false;
            }
            // Makes the next polling call send GetPress with the new code.
            steps[2] = 0;
            return true;
        }
        /// <summary>
        /// Возвращает текущий канал задающего напряжения
        /// </summary>
        /// <returns></returns>
        public int GetElectricChannel_Method()
        {
            return 0;
        }
        /// <summary>
        /// Возвращает измеренное напряжение
        /// </summary>
        /// <returns></returns>
        public double GetElectric_Method()
        {
            // Follows the same step sequence as GetPressure_Method over the shared steps and
            // timeout, so calls to either method advance one queue. This method has no manual read
            // like the Mono check there.
            if (steps[0] == 1)
            {
                Synchronisation_Method(string.Concat(Hello));
            }
            else if (steps[1] == 1)
            {
                if (Synchronisation_Method(string.Concat(SetPress))) { steps[1] = 0; steps[2] = 0; }
            }
            else if (steps[2] == 0)
            { if (Synchronisation_Method(string.Concat(GetPress))) { steps[2] = 1; } }
           
            // Returns the last signal value parsed from a reply, 0 before any.
            return _sigRealVal;
        }
        /// <summary>
        /// Возвращает текущую единицу измерения задающего напряжения
        /// </summary>
        /// <returns></returns>
        public string GetElectricUnit_Method()
        {
            // The initial 0 is not a known code and gives an empty string.
            switch (_sigRealUnit)
            {
                case 0x15:
                    return "mA";
                case 0x16:
                    return "V";
                case 0x17:
                    return "SW";
                default:
                    return "";
            }
        }


        /// <summary>
        /// Синхронизация
        /// </summary>
        /// <param name="Command"></param>
        /// <returns></returns>
        public bool Synchronisation_Method(string Command)
        {
            bool res = false;
            // Writes only when timeout is 0. A write sets timeout to 10, and the decrement below
            // runs on every call, so the next nine calls return false and the tenth may write
            // again. A 0x10 0x01 reply resets timeout to 0 earlier.
            if (timeout == 0)
            {
                if (PORT.IsOpen == true)
                {
                    // Each char goes out as one byte under the 28591 encoding set at connect.
                    PORT.Write(Command.ToCharArray(), 0, Command.Length);
                    res = true;
                    timeout = 10;
                }
            }
            // Also runs on the call that wrote, taking 10 to 9.
            if (timeout > 0) timeout--;
            return res;
        }
        /// <summary>
        /// Shared with DataReceivedHandler, which zeroes it on a Hello reply from the serial event
        /// thread.
        /// </summary>
        int timeout = 0;
        /// <summary>
        /// Raw bytes gathered across DataReceived events until the data ends with 0xAA 0xAA.
        /// </summary>
        byte[] _respBuf = new byte[0];
        /// <summary>
        /// Body of the latest complete frame, or null when none is waiting to be handled.
        /// </summary>
        byte[] Resp;
        /// <summary>
        /// Appends the waiting bytes and, once the buffer ends with two 0xAA bytes, splits it into
        /// frames. Each 0x55 0x55 marker starts a body four bytes later and the next 0xAA 0xAA ends
        /// it. Only the last frame found is kept in Resp and acted on.
        /// </summary>
        void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            if (PORT.IsOpen == false) return;
            byte[] comdata = new byte[PORT.BytesToRead];
            try { PORT.Read(comdata, 0, comdata.Length); }
            catch { return; }
            int staddr = _respBuf.Length;
            Array.Resize<byte>(ref _respBuf, _respBuf.Length + comdata.Length);
            Array.Copy(comdata, 0, _respBuf, staddr, comdata.Length);
            if (_respBuf.Length > 2)
            {
                // A buffer not ending in 0xAA 0xAA is kept whole and waits for more bytes.
                if (_respBuf[_respBuf.Length - 2] == 0xAA && _respBuf[_respBuf.Length - 1] == 0xAA)
                {
                    int startpos = 0;
                    // Trace for a frame laid out like Hello: 0x55 0x55 at i=0 sets i and startpos
                    // to 4. The 0xAA 0xAA at i=8 then gives Resp the four bytes at indexes 4–7,
                    // starting 0x10 0x01.
                    for (int i = 0; i < _respBuf.Length - 1; i++)
                    {
                        // Because startpos must be nonzero, an 0xAA 0xAA seen before any header is
                        // ignored.
                        if (_respBuf[i] == 0xAA && _respBuf[i + 1] == 0xAA && startpos != 0)
                        {
                            Resp = new byte[i - startpos];
                            Array.Copy(_respBuf, startpos, Resp, 0, Resp.Length);
                            StringComData = "";
                            for (int j = 0; j < Resp.Length; j++) StringComData += ((char)(Resp[j])).ToString();
                            // Skips the second 0xAA, and the reset waits for the next header.
                            i += 1; startpos = 0;
                        }
                        else if (_respBuf[i] == 0x55 && _respBuf[i + 1] == 0x55)
                        {
                            i = i + 4;
                            startpos = i;
                        }
                    }
                    // The whole buffer is emptied after a scan, including any bytes not inside a
                    // complete frame.
                    Array.Resize<byte>(ref _respBuf, 0);
                }
            }
            // Resp is cleared once handled, so a later event that completes no frame does not apply
            // it again.
            if (Resp != null)
            {
                // Reply to Hello: the handshake is done, timeout is reset so the next call may
                // send at once, and a measurement request is queued.
                if (Resp[0] == 0x10 && Resp[1] == 0x01)
                {
                    steps[0] = 0;
                    timeout = 0;
                    steps[2] = 0;
                }
                if (Resp[0] == 0x20 && Resp[1] == 0x06)
                {
                }
                // Reads up to Resp[12], so the body must hold at least 13 bytes.
                if (Resp[0] == 0x30 && (Resp[1] == 0x15 || Resp[1] == 0x16 || Resp[1] == 0x17))
                {
                    byte[] cell_pressure = new byte[4];
                    byte[] cell_signal = new byte[4];
                    // Bytes 3–6 and 8–11 are copied in reverse, so a float sent most-significant
                    // byte first is read correctly by BitConverter on a little-endian machine.
                    cell_pressure[0] = Resp[6];
                    cell_pressure[1] = Resp[5];
                    cell_pressure[2] = Resp[4];
                    cell_pressure[3] = Resp[3];
                    cell_signal[0] = Resp[11];
                    cell_signal[1] = Resp[10];
                    cell_signal[2] = Resp[9];
                    cell_signal[3] = Resp[8];
                    _pressRealVal = System.BitConverter.ToSingle(cell_pressure, 0);
                    _sigRealVal = System.BitConverter.ToSingle(cell_signal, 0);
                    // The unit codes are kept as received and are mapped to names by the Get…Unit
                    // methods.
                    _pressRealUnit = Resp[7];
                    _sigRealUnit = Resp[12];
                }
                Resp = null;
            }
        }
        /// <summary>
        /// Bytes 4 and 5 (0x10, 0x01) are what the reply check looks for. The 0x55 0x55 and 0xAA
        /// 0xAA pairs are the frame markers the handler scans for.
        /// </summary>
        char[] Hello = { (char)(0x55), (char)(0x55), (char)(0x01), (char)(0x03), (char)(0x10), (char)(0x01), (char)(0x00), (char)(0x13), (char)(0xAA), (char)(0xAA) };
        /// <summary>
        /// Bytes 5 and 7 are rewritten by SetElectricUnit_Method.
        /// </summary>
        char[] GetPress = { (char)(0x55), (char)(0x55), (char)(0x01), (char)(0x03), (char)(0x30), (char)(0x17), (char)(0x01), (char)(0x24), (char)(0xAA), (char)(0xAA) };
        /// <summary>
        /// Bytes 7 and 8 are rewritten by SetPressureUnit_Method.
        /// </summary>
        char[] SetPress = { (char)(0x55), (char)(0x55), (char)(0x01), (char)(0x04), (char)(0x20), (char)(0x06), (char)(0x00), (char)(0x00), (char)(0x00), (char)(0xAA), (char)(0xAA) };

        /// <summary>
        /// Only indexes 0–2 are used: [0]=1 means Hello is pending, [1]=1 means a unit change is
        /// pending, and [2]=0 means a measurement request is due.
        /// </summary>
        int[] steps = new int[10];

        /// <summary>
        /// Written by DataReceivedHandler on the serial event thread and read by the Get methods.
        /// </summary>
        float _pressRealVal = 0;
        int _pressRealUnit = 0;

        float _sigRealVal = 0;
        int _sigRealUnit = 0;

    }
