using System;
using System.IO.Ports;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static Telrofen.Tests.Harness;

namespace Telrofen.Tests
{
  public class CalibratorTests
  {
    /// <summary>
    /// Live readings through each driver DLL as "Подключить" joins it, polled as driver_timer does.
    /// </summary>
    [Theory]
    [InlineData("belnorex", "BELNOREX", false)]
    [InlineData("telrofen10", "TELROFEN10_DRIVER", true)]
    [InlineData("mc100", "MC100_DRIVER", false)]
    [InlineData("mc110", "MC110_DRIVER", true)]
    public void DriverReadsTheCalibratorLive(string model, string driver, bool signal)
    {
      using (var calibrator = new Calibrator(model, "--pressure 50"))
        Run(() =>
        {
          var form = Open(NewDb());
          FillInstrument(form);
          Type(form, "PSMaxRngBox", "100");
          Get<ComboBox>(form, "PSSignalBox").SelectedIndex = signal ? 1 : 0;
          // As ConnectBtn_Click joins it, with the drivers beside the tests (the test host runs
          // from another folder, Application.StartupPath).
          var device = Get<Connect>(form, "EtalonDevice");
          var path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Drivers", driver + ".dll");
          Assert.True(device.OpenDLL(path));
          Type(form, "PortList", calibrator.Port);
          Assert.True(device.ConnectToDevice(calibrator.Port));
          device.InitDevice();
          Call(form, "SetDriverElectricUnit");
          Type(form, "ConnectBtn", "Отключить");
          Func<double, bool> reads = kPa => Math.Abs(Get<double>(form, "_pressRealVal") - kPa) < 1e-3
                                           && Get<int>(form, "_pressRealUnit") == 7
                                           && (!signal || Math.Abs(Get<double>(form, "_sigRealVal") - (4 + 0.16 * kPa)) < 1e-3
                                               && Get<int>(form, "_sigRealUnit") == 8);
          Assert.True(Poll(form, "driver_timer_Tick", () => reads(50)));
          calibrator.SetPressure(80);
          Assert.True(Poll(form, "driver_timer_Tick", () => reads(80)));

          Call(form, "DivRangeBtn_Click");
          var grid = Grid(form, "MeasureGrid");
          grid.CurrentCell = grid["DirVal", 0];
          Call(form, "GetValBtn_Click");
          Assert.Equal(signal ? 16.8 : 80, (double) grid["DirVal", 0].Value, 3);
          if (signal)
            Assert.Equal(80, (double) grid["RealDirVal", 0].Value, 3);
          Assert.Equal(1, grid.CurrentCell.RowIndex);
          Assert.Empty(Messages);

          // A unit change reaches the calibrator (kgf/cm2 has a checksum of its own).
          Assert.True(device.SetPressureUnit("кгс/см2"));
          Assert.True(Poll(form, "driver_timer_Tick", () => Get<int>(form, "_pressRealUnit") == 12));
          if (signal)
          {
            // The signal type chosen while connected reaches the calibrator: 0-10 В, then 4-20 мА again.
            Func<double, int, bool> signals = (value, unit) => Math.Abs(Get<double>(form, "_sigRealVal") - value) < 1e-3
                                                               && Get<int>(form, "_sigRealUnit") == unit;
            calibrator.SetPressure(60);
            Get<ComboBox>(form, "PSSignalBox").SelectedIndex = 4;
            Assert.True(Poll(form, "driver_timer_Tick", () => signals(6, 9)));
            Get<ComboBox>(form, "PSSignalBox").SelectedIndex = 1;
            Assert.True(Poll(form, "driver_timer_Tick", () => signals(13.6, 8)));
          }

          Call(form, "ConnectBtn_Click");
          Assert.True(Get<System.IO.Ports.SerialPort>(form, "_port").IsOpen);
          form.Close();
          Assert.False(Get<System.IO.Ports.SerialPort>(form, "_port").IsOpen);
        });
    }

    /// <summary>"Отключить" after a connect that failed (no such port) returns at once.</summary>
    [Fact]
    public void DisconnectAfterAFailedConnectReturns()
    {
      Run(() =>
      {
        var form = Open(NewDb());
        var device = Get<Connect>(form, "EtalonDevice");
        var path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Drivers", "TELROFEN10_DRIVER.dll");
        Assert.True(device.OpenDLL(path));
        Assert.False(device.ConnectToDevice("/nonexistent/ttyCAL"));
        Assert.True(Task.Run(() => device.DeinitDevice() && device.DisconnectDevice()).Wait(5000));
        form.Close();
      });
    }

    /// <summary>
    /// The program's own port takes a reply in the pieces it comes in (one ending in 0D, the last
    /// a single byte), each line of a burst once, and the volt unit of a short reply.
    /// </summary>
    [Fact]
    public void OwnPortPutsRepliesTogether()
    {
      using (var port = Calibrator.Raw())
        Run(() =>
        {
          var form = Open(NewDb(), port.Port);
          Func<bool> taken = () => Get<SerialPort>(form, "_port").BytesToRead == 0;
          // 55 55 01 08 | 30 06 01, pressure 42 0D 00 00 (35,25), unit 07 (kPa) | crc 76 AA AA
          port.Write(0x55, 0x55, 0x01, 0x08, 0x30, 0x06, 0x01, 0x42, 0x0D);
          Assert.True(Poll(form, "MainTimer_Tick", taken));
          port.Write(0x00, 0x00, 0x07, 0x76, 0xAA);
          Assert.True(Poll(form, "MainTimer_Tick", taken));
          port.Write(0xAA);
          Assert.True(Poll(form, "MainTimer_Tick", () => Get<double>(form, "_pressRealVal") == 35.25
                                                         && Get<int>(form, "_pressRealUnit") == 7));

          port.Write(Encoding.ASCII.GetBytes(" 12.500000\r\n 13.500000\r\n"));
          Assert.True(Poll(form, "MainTimer_Tick", () => Get<double>(form, "_pressRealVal") == 13.5));
          port.Write(Encoding.ASCII.GetBytes(" 12.5 V\r"));
          Assert.True(Poll(form, "MainTimer_Tick", () => Get<int>(form, "_sigRealUnit") == 9));
          form.Close();
        });
    }

    /// <summary>
    /// The program's own port: identification, then the memory download through LoadForm and
    /// its transfer into the table (up stroke into DirVal, down stroke into RevVal), refused
    /// while the range is 0 - 0.
    /// </summary>
    [Theory]
    [InlineData("belnorex", 0, "123456")]
    [InlineData("mc100", 2, " ")]
    public void OwnPortIdentifiesAndDownloadsTheMemory(string model, int modelIndex, string serial)
    {
      using (var calibrator = new Calibrator(model, "--pressure 50 --memory " + System.IO.Path.Combine(Calibrator.Stubs, "memory.txt")))
        Run(() =>
        {
          var form = Open(NewDb(), calibrator.Port);
          FillInstrument(form);
          Assert.True(Poll(form, "MainTimer_Tick", () => Get<ComboBox>(form, "SPModelBox").SelectedIndex == modelIndex
                                                         && Text(form, "PressValLabel").StartsWith("50 ")));

          Call(form, "LoadDataBtn_Click");
          var load = Get<LoadForm>(form, "_loadDataForm");
          Assert.True(Poll(form, "MainTimer_Tick", () => load.FileGridView.Rows.Count == 2));
          Assert.Equal("10", load.FileGridView[1, 1].Value);
          Assert.Equal(serial, load.FileGridView[2, 0].Value);
          load.FileGridView.CurrentCell = load.FileGridView[0, 1];
          Call(load, "LoadFileBtn_Click");
          Assert.True(Poll(form, "MainTimer_Tick", () => load.DataGridView.Rows.Count == 10));
          // With the range 0 - 0 the split refuses: the message, the table as it was, no exception.
          Type(form, "PSMaxRngBox", "0");
          Call(load, "ToTableBtn_Click");
          Call(form, "MainTimer_Tick");
          Call(form, "MainTimer_Tick");
          var grid = Grid(form, "MeasureGrid");
          Assert.Equal(new[] { "Ошибка" }, Messages);
          Assert.Equal(0, grid.Rows.Count);
          Type(form, "PSMaxRngBox", "100");
          Call(load, "ToTableBtn_Click");
          Call(form, "MainTimer_Tick");

          Assert.Equal(5, grid.Rows.Count);
          Assert.Equal(25, Convert.ToDouble(grid["NomVal", 1].Value));
          Assert.Equal(25.0, Convert.ToDouble(grid["DirVal", 1].Value), 3);
          Assert.Equal(25.005, Convert.ToDouble(grid["RevVal", 1].Value), 3);
          Assert.Equal(99.995, Convert.ToDouble(grid["RevVal", 4].Value), 3);
          form.Close();
        });
    }
  }
}
