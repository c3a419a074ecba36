/*
 * Wraps a device driver that is loaded at run time from an assembly file and reached only through
 * reflection. OpenDLL loads the assembly, creates one driver object and looks up each driver
 * method by name into the MethodInfo fields. OpenDLL must run first, because every other method
 * checks DLLOpened and otherwise returns false, 0 or an empty string. The usual order is
 * ConnectToDevice, then the set and read calls, then DisconnectDevice. Every wrapper swallows
 * driver exceptions and returns that same default, so a failure looks like a false, zero or empty
 * reply.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace Telrofen
{
    class Connect
    {
        /// <summary>
        /// The driver instance that every MethodInfo is invoked on; it is null until OpenDLL runs,
        /// and stays null if the assembly has no type named after the file.
        /// </summary>
        private object ObjectDevice;
        /// <summary>
        /// Set only by a successful OpenDLL and never cleared here; every wrapper tests it before
        /// touching the MethodInfo fields.
        /// </summary>
        private bool DLLOpened;
        /// <summary>
        /// Each of these fields holds the driver method of the same name, or null if the driver
        /// lacks it; a null field makes the matching wrapper's Invoke throw, so that wrapper
        /// returns its default.
        /// </summary>
        private MethodInfo ChangePort_Method;
        private MethodInfo ConnectDevice_Method;
        private MethodInfo DisconnectDevice_Method;
        private MethodInfo Init_Method;
        private MethodInfo Deinit_Method;
        private MethodInfo Measure_Method;
        private MethodInfo GetGeneratorElectricChannel_Method;
        private MethodInfo GetGeneratorPressureChannel_Method;
        private MethodInfo GetMeasureElectricChannels_Method;
        private MethodInfo GetMeasurePressureChannels_Method;
        private MethodInfo SetPressureChannel_Method;
        private MethodInfo SetPressure_Method;
        private MethodInfo SetPressureUnit_Method;
        private MethodInfo GetPressureChannel_Method;
        private MethodInfo GetPressure_Method;
        private MethodInfo GetPressureUnit_Method;
        private MethodInfo SetElectricChannel_Method;
        private MethodInfo SetElectric_Method;
        private MethodInfo SetElectricUnit_Method;
        private MethodInfo GetElectricChannel_Method;
        private MethodInfo GetElectric_Method;
        private MethodInfo GetElectricUnit_Method;


        /// <summary>
        /// Returns true only when the assembly loaded, its type was found and every lookup ran
        /// without throwing; errors go to a message box and are not thrown. The type name is the
        /// file name without extension: for "drivers/Foo.dll" the driver class must be named Foo
        /// with no namespace, because GetType and CreateInstance expect a full type name.
        /// </summary>
        public bool OpenDLL(string DLL_path)
        {
            bool res = false;
            string FileName = System.IO.Path.GetFileNameWithoutExtension(DLL_path);
            
            try
            {
                // Assembly.LoadFile throws for a missing file or one that is not a valid assembly,
                // which lands in the outer catch and its message box.
                Assembly assembly = Assembly.LoadFile(DLL_path);
                // CreateInstance returns null when no such type exists, and throws when the type
                // has no public parameterless constructor; that throw goes to the outer catch.
                ObjectDevice = assembly.CreateInstance(FileName);

                // A null type here makes the first GetMethod call throw NullReferenceException,
                // which the inner catch turns into the other message box.
                Type driverType = assembly.GetType(FileName);

                try
                {
                    // GetMethod returns null for a missing name without throwing, so a driver
                    // lacking some methods still opens. It throws AmbiguousMatchException when a
                    // name is overloaded, and the inner catch handles that.
                    ChangePort_Method = driverType.GetMethod("ChangePort_Method");
                    ConnectDevice_Method = driverType.GetMethod("ConnectDevice_Method");
                    DisconnectDevice_Method = driverType.GetMethod("DisconnectDevice_Method");
                    Init_Method = driverType.GetMethod("Init_Method");
                    Deinit_Method = driverType.GetMethod("Deinit_Method");
                    Measure_Method = driverType.GetMethod("Measure_Method");
                    GetGeneratorElectricChannel_Method = driverType.GetMethod("GetGeneratorElectricChannel_Method");
                    GetGeneratorPressureChannel_Method = driverType.GetMethod("GetGeneratorPressureChannel_Method");
                    GetMeasureElectricChannels_Method = driverType.GetMethod("GetMeasureElectricChannels_Method");
                    GetMeasurePressureChannels_Method = driverType.GetMethod("GetMeasurePressureChannels_Method");
                    SetPressureChannel_Method = driverType.GetMethod("SetPressureChannel_Method");
                    SetPressure_Method = driverType.GetMethod("SetPressure_Method");
                    SetPressureUnit_Method = driverType.GetMethod("SetPressureUnit_Method");
                    GetPressureChannel_Method = driverType.GetMethod("GetPressureChannel_Method");
                    GetPressure_Method = driverType.GetMethod("GetPressure_Method");
                    GetPressureUnit_Method = driverType.GetMethod("GetPressureUnit_Method");
                    SetElectricChannel_Method = driverType.GetMethod("SetElectricChannel_Method");
                    SetElectric_Method = driverType.GetMethod("SetElectric_Method");
                    SetElectricUnit_Method = driverType.GetMethod("SetElectricUnit_Method");
                    GetElectricChannel_Method = driverType.GetMethod("GetElectricChannel_Method");
                    GetElectric_Method = driverType.GetMethod("GetElectric_Method");
                    GetElectricUnit_Method = driverType.GetMethod("GetElectricUnit_Method");

                    // Both flags are set only after all lookups succeed, so a throw partway leaves
                    // DLLOpened as it was.
                    res = true;
                    DLLOpened = true;

                }
                catch 
                {
                    MessageBox.Show("Файл драйвера поврежден", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch 
            {
                MessageBox.Show("Отсутствует файл драйвера", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return res;
        }

        /// <summary>
        /// Init runs only after ConnectDevice returns true, and Init's own result is ignored: a
        /// connected device counts as success even if Init reports false.
        /// </summary>
        public bool ConnectToDevice(string PortName)
        {
            object[] args = new object[1];
            args[0] = PortName;
            
            if(DLLOpened)
            {
                try
                {
                    // An exception from the driver while changing the port yields false too.
                    ChangePort_Method.Invoke(ObjectDevice, args);
                    // Unboxing needs a bool, so if the driver method returns void, Invoke gives
                    // null, the cast throws, and the method returns false.
                    if ((bool)ConnectDevice_Method.Invoke(ObjectDevice, null))
                    {
                        Init_Method.Invoke(ObjectDevice, null);
                        return true;
                    }
                    else
                        return false;
                }
                catch 
                {
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Calls the driver's Init again on its own and, unlike ConnectToDevice, returns its
        /// result; an exception or a non-bool result gives false.
        /// </summary>
        public bool InitDevice()
        {
            bool res;

            if (DLLOpened)
            {
                try
                {
                    res = (bool)Init_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res= false;
                }
            }
            else
                return false;

            return res;
        }

        public bool DeinitDevice()
        {
            bool res;

            if (DLLOpened)
            {
                try
                {
                    res = (bool)Deinit_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res = false;
                }
            }
            else
                return false;

            return res;
        }

        /// <summary>
        /// Invokes the driver's Measure method with no arguments and returns its bool reply, or
        /// false on any exception.
        /// </summary>
        public bool MeasureModeDevice()
        {
            bool res;

            if (DLLOpened)
            {
                try
                {
                    res = (bool)Measure_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res = false;
                }
            }
            else
                return false;

            return res;
        }

        /// <summary>
        /// The return value is the driver's DisconnectDevice reply alone; Deinit's result never
        /// affects it.
        /// </summary>
        public bool DisconnectDevice()
        {
            if(DLLOpened)
            {
                try
                {
                    // Deinit runs before disconnecting; if it throws, the port is still released below.
                    Deinit_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                }
                    
                try
                {
                    return (bool)DisconnectDevice_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    return false;
                }
                
            }
            else
                return false;
        }

        /// <summary>
        /// The channel getters share one shape. A returned 0 can mean the driver was never opened,
        /// that it threw, or that the channel really is 0. The (int) cast unboxes only an exact
        /// int, so a driver returning a long 3 throws InvalidCastException and this yields 0.
        /// </summary>
        public int GetGeneratorElectricChannel()
        {
            int res;
            
            if (DLLOpened)
            {
                try
                {
                    res = (int)GetGeneratorElectricChannel_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res = 0;
                }
            }
            else
                return 0;
            
            return res;
        }

        public int GetGeneratorPressureChannel()
        {
            int res;

            if (DLLOpened)
            {
                try
                {
                    res = (int)GetGeneratorPressureChannel_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res = 0;
                }
            }
            else
                return 0;

            return res;
        }

        public int GetMeasureElectricChannels()
        {
            int res;

            if (DLLOpened)
            {
                try
                {
                    res = (int)GetMeasureElectricChannels_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res = 0;
                }
            }
            else
                return 0;

            return res;
        }

        public int GetMeasurePressureChannels()
        {
            int res;

            if (DLLOpened)
            {
                try
                {
                    res = (int)GetMeasurePressureChannels_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res = 0;
                }
            }
            else
                return 0;

            return res;
        }

        /// <summary>
        /// The channel is boxed into a one-element argument array, so the driver method must take
        /// exactly one parameter; otherwise Invoke throws and the method returns false.
        /// </summary>
        public bool SetPressureChannel(int channel)
        {
            object[] args = new object[1];
            args[0] = channel;
            bool res;

            if (DLLOpened)
            {
                try
                {
                    res = (bool)SetPressureChannel_Method.Invoke(ObjectDevice, args);
                }
                catch
                {
                    res = false;
                }
            }
            else
                return false;

            return res;
        }

        /// <summary>
        /// Nothing here checks the pressure's range or sign, so any double, including NaN, goes to
        /// the driver unchanged.
        /// </summary>
        public bool SetPressure(double pressure)
        {
            object[] args = new object[1];
            args[0] = pressure;
            bool res;

            if (DLLOpened)
            {
                try
                {
                    res = (bool)SetPressure_Method.Invoke(ObjectDevice, args);
                }
                catch
                {
                    res = false;
                }
            }
            else
                return false;

            return res;
        }

        /// <summary>
        /// The unit string is passed as is, even null or empty; whether it is accepted depends only
        /// on the driver's bool reply.
        /// </summary>
        public bool SetPressureUnit(string unit)
        {
            object[] args = new object[1];
            args[0] = unit;
            bool res;

            if (DLLOpened)
            {
                try
                {
                    res = (bool)SetPressureUnit_Method.Invoke(ObjectDevice, args);
                }
                catch
                {
                    res = false;
                }
            }
            else
                return false;

            return res;
        }

        public bool SetElectricChannel(int channel)
        {
            object[] args = new object[1];
            args[0] = channel;
            bool res;

            if (DLLOpened)
            {
                try
                {
                    res = (bool)SetElectricChannel_Method.Invoke(ObjectDevice, args);
                }
                catch
                {
                    res = false;
                }
            }
            else
                return false;

            return res;
        }

        /// <summary>
        /// The value is passed to the driver as the electrical set value.
        /// </summary>
        public bool SetElectric(double value)
        {
            object[] args = new object[1];
            args[0] = value;
            bool res;

            if (DLLOpened)
            {
                try
                {
                    res = (bool)SetElectric_Method.Invoke(ObjectDevice, args);
                }
                catch
                {
                    res = false;
                }
            }
            else
                return false;

            return res;
        }

        public bool SetElectricUnit(string unit)
        {
            object[] args = new object[1];
            args[0] = unit;
            bool res;

            if (DLLOpened)
            {
                try
                {
                    res = (bool)SetElectricUnit_Method.Invoke(ObjectDevice, args);
                }
                catch
                {
                    res = false;
                }
            }
            else
                return false;

            return res;
        }

        /// <summary>
        /// A returned 0 may mean a failure or a real channel 0.
        /// </summary>
        public int GetPressureChannel()
        {
            int res;

            if (DLLOpened)
            {
                try
                {
                    res = (int)GetPressureChannel_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res = 0;
                }
            }
            else
                return 0;

            return res;
        }

        /// <summary>
        /// A returned 0 cannot be told apart from a true zero reading. The cast needs a boxed
        /// double, so a driver returning float or decimal yields 0.
        /// </summary>
        public double GetPressure()
        {
            double res;

            if (DLLOpened)
            {
                try
                {
                    res = (double)GetPressure_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res = 0;
                }
            }
            else
                return 0;

            return res;
        }

        public string GetPressureUnit()
        {
            string res;

            if (DLLOpened)
            {
                try
                {
                    // Casting a null result to string does not throw, so a driver that returns
                    // null makes this method return null rather than "".
                    res = (string)GetPressureUnit_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res = "";
                }
            }
            else
                return "";

            return res;
        }

        public int GetElectricChannel()
        {
            int res;

            if (DLLOpened)
            {
                try
                {
                    res = (int)GetElectricChannel_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res = 0;
                }
            }
            else
                return 0;

            return res;
        }

        /// <summary>
        /// Mirrors GetPressure: the driver must return a boxed double, and any failure gives 0.
        /// </summary>
        public double GetElectric()
        {
            double res;

            if (DLLOpened)
            {
                try
                {
                    res = (double)GetElectric_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res = 0;
                }
            }
            else
                return 0;

            return res;
        }

        public string GetElectricUnit()
        {
            string res;

            if (DLLOpened)
            {
                try
                {
                    // As in GetPressureUnit, a null from the driver is passed on as null; only an
                    // exception or an unopened driver gives "".
                    res = (string)GetElectricUnit_Method.Invoke(ObjectDevice, null);
                }
                catch
                {
                    res = "";
                }
            }
            else
                return "";

            return res;
        }
    }
}
