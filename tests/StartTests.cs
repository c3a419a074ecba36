/*
 * Startup, settings, keyboard shortcut and link-label tests for the main window. Each one runs
 * through the shared harness and builds throwaway database folders.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Telrofen.Tests.Harness;

namespace Telrofen.Tests
{
  public class StartTests
  {
    [Fact]
    public void LoadFillsListsAndProposesTheNextNumber()
    {
      Run(() =>
      {
        // The next number is one past the largest numeric folder name, so "12" gives "13" and
        // "abc" is ignored.
        var form = Open(NewDb("3", "12", "abc"));
        Assert.Equal(11, Get<ComboBox>(form, "PressUnitsBox").Items.Count);
        Assert.Equal(7, Get<ComboBox>(form, "PSSignalBox").Items.Count);
        Assert.Equal(5, Get<ComboBox>(form, "SPAccBox").Items.Count);
        Assert.NotEmpty(Get<ComboBox>(form, "BaudRateList").Items);
        Assert.Equal("13", Text(form, "ProtNumBox"));
        Assert.True(Get<System.Windows.Forms.Timer>(form, "MainTimer").Enabled);
        form.Close();
      });
    }

    [Fact]
    public void SavedSettingsComeBackInTheNextWindow()
    {
      Run(() =>
      {
        var form = Open(NewDb());
        var db = NewDb("7");
        Type(form, "DBPathTxt", db);
        Type(form, "PortList", "/dev/ttyX9");
        Type(form, "BaudRateList", "57600");
        Type(form, "HeaderTxtBox", "ООО Поверка");
        Call(form, "SaveSettings_Click");
        // Saving re-reads the new database path, so its folder "7" moves the proposal to "8".
        Assert.Equal("8", Text(form, "ProtNumBox"));
        form.Close();

        // A window created directly, without Open, must pick up the saved settings by itself.
        var next = new MainForm();
        next.Show();
        Assert.Equal(db, Text(next, "DBPathTxt"));
        Assert.Equal("/dev/ttyX9", Text(next, "PortList"));
        Assert.Equal("57600", Text(next, "BaudRateList"));
        Assert.Equal("ООО Поверка", Text(next, "HeaderTxtBox"));
        next.Close();
      });
    }
  
    [Fact]
    public void ShortcutsSplitAndClearTheTable()
    {
      Run(() =>
      {
        var form = Open(NewDb());
        FillInstrument(form);
        // Ctrl+L splits the range into the same five rows as the split button, and Ctrl+E empties
        // the table.
        Call(form, "MainForm_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.L));
        Assert.Equal(5, Grid(form, "MeasureGrid").Rows.Count);
        Call(form, "MainForm_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.E));
        Assert.Equal(0, Grid(form, "MeasureGrid").Rows.Count);
        form.Close();
      });
    }

    [Fact]
    public void CopyrightLabelOpensTheMakersSite()
    {
      Run(() =>
      {
        // A stand-in xdg-open that writes down what it is asked to open.
        var bin = NewDb();
        var log = Path.Combine(bin, "opened");
        File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + log + "\n");
        // The wait makes sure the script is executable before the click starts it.
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
        var path = Environment.GetEnvironmentVariable("PATH");
        // Putting the folder first in PATH makes the link open through this script.
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        var form = Open(NewDb());
        Call(form, "URLLabel_Click");
        // PATH is restored right after the click, so later processes resolve normally.
        Environment.SetEnvironmentVariable("PATH", path);
        // The link opens in a separate process, so the test polls for the log for up to 100 × 50
        // ms, which is five seconds.
        for (var i = 0; i < 100 && !File.Exists(log); i++)
          Thread.Sleep(50);
        Assert.Equal("http://example.com", File.ReadAllText(log).Trim());
        form.Close();
      });
    }
  }
}
