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
        var form = Open(NewDb("3", "12", "abc"));
        Assert.Equal(11, Get<ComboBox>(form, "PressUnitsBox").Items.Count);
        Assert.Equal(7, Get<ComboBox>(form, "PSSignalBox").Items.Count);
        Assert.Equal(5, Get<ComboBox>(form, "SPAccBox").Items.Count);
        Assert.NotEmpty(Get<ComboBox>(form, "BaudRateList").Items);
        Assert.Equal("13", Text(form, "ProtNumBox"));
        Assert.True(Get<Timer>(form, "MainTimer").Enabled);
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
        Assert.Equal("8", Text(form, "ProtNumBox"));
        form.Close();

        var next = new MainForm();
        next.Show();
        Assert.Equal(db, Text(next, "DBPathTxt"));
        Assert.Equal("/dev/ttyX9", Text(next, "PortList"));
        Assert.Equal("57600", Text(next, "BaudRateList"));
        Assert.Equal("ООО Поверка", Text(next, "HeaderTxtBox"));
        next.Close();
      });
    }
  }
}
