/*
 * Exercises the directory tabs of MainForm end to end: each test creates a fresh database folder,
 * opens the form on it, fills controls and calls click handlers by name. It then reopens a second
 * form on the same folder to prove the data persisted. The order matters: the first form must be
 * closed after saving, before the second one reads the files.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Telrofen.Tests.Harness;

namespace Telrofen.Tests
{
  public class DirectoryTests
  {
    [Fact]
    public void SavedReferenceInstrumentIsRestoredByItsSerialNumber()
    {
      Run(() =>
      {
        var db = NewDb();
        var form = Open(db);
        // Index 2 of the model box and index 1 of the accuracy box; together these choose the
        // 0,025 range table checked below.
        Get<ComboBox>(form, "SPModelBox").SelectedIndex = 2;
        Get<ComboBox>(form, "SPAccBox").SelectedIndex = 1;
        // Row 3 of the 0,025 table is {-100, 600}, not the {-100, 400} of the 0,015 table.
        Assert.Equal("-100...600 кПа", Get<ComboBox>(form, "SPRangeBox").Items[3]);
        Get<ComboBox>(form, "SPRangeBox").SelectedIndex = 3;
        Type(form, "SPSerNumBox", "777");
        Type(form, "SPRegNumBox", "R-1");
        // Saving writes equip.xml into the database folder; the form is closed before the file is
        // read.
        Call(form, "SPSaveBtn_Click");
        form.Close();
        // The file carries its schema, which OpenEquipXML reads first.
        Assert.Contains("<xs:schema", File.ReadAllText(Path.Combine(db, "equip.xml")));

        // A new form on the same folder must rebuild the list of saved instruments from equip.xml.
        var next = Open(db);
        var serials = Get<ComboBox>(next, "SPSerNumBox");
        Assert.Equal(new object[] { "777" }, new[] { serials.Items[0] });
        // Choosing a serial number is what fills the model, accuracy, range and registration
        // fields back in.
        serials.SelectedIndex = 0;
        Assert.Equal(2, Get<ComboBox>(next, "SPModelBox").SelectedIndex);
        Assert.Equal("0,025", Text(next, "SPAccBox"));
        Assert.Equal("-100...600 кПа", Text(next, "SPRangeBox"));
        Assert.Equal("R-1", Text(next, "SPRegNumBox"));
        // Load is allowed only once a reference instrument is fully set.
        Assert.True(Get<Button>(next, "LoadDataBtn").Enabled);
        next.Close();
      });
    }

    [Fact]
    public void ReferenceInstrumentWithAnEmptyFieldIsNotSaved()
    {
      Run(() =>
      {
        var db = NewDb();
        var form = Open(db);
        Type(form, "SPSerNumBox", "777");
        // The range and registration number stay empty, so the save is refused with a single error
        // message.
        Get<ComboBox>(form, "SPModelBox").SelectedIndex = 3;
        Call(form, "SPSaveBtn_Click");
        Assert.Equal(new[] { "Ошибка" }, Messages);
        // A refused save must leave no file behind and keep loading disabled.
        Assert.False(File.Exists(Path.Combine(db, "equip.xml")));
        Assert.False(Get<Button>(form, "LoadDataBtn").Enabled);
        form.Close();
      });
    }

    [Fact]
    public void SavedVerifiersFeedTheListAndCancelDropsUnsavedRows()
    {
      Run(() =>
      {
        var form = Open(NewDb());
        var grid = Grid(form, "UserBaseGrid");
        Call(form, "UserAddBtn_Click");
        // The DataGridView indexer takes column first, then row, so this is column 0 of row 0.
        grid[0, 0].Value = "Иванов И.И.";
        grid[1, 0].Value = "инженер";
        Call(form, "UserSaveBtn_Click");
        // The list item joins name and position with a colon.
        Assert.Equal("Иванов И.И.:инженер", Get<ComboBox>(form, "UsersBox").Items[0]);
        Assert.Contains("<xs:schema", File.ReadAllText(Path.Combine(Text(form, "DBPathTxt"), "users.xml")));

        Call(form, "UserAddBtn_Click");
        grid[0, 1].Value = "Петров П.П.";
        // Cancel discards the unsaved second row, leaving only the saved one.
        Call(form, "UserCnclBtn_Click");
        Assert.Equal(1, grid.Rows.Count);

        // Delete removes the row holding the selected cell.
        grid.Rows[0].Cells[0].Selected = true;
        Call(form, "UserDelBtn_Click");
        Assert.Equal(0, grid.Rows.Count);
        form.Close();
      });
    }

    [Fact]
    public void ChosenOrganizationFillsItsAddress()
    {
      Run(() =>
      {
        var db = NewDb();
        var form = Open(db);
        Call(form, "OrgAddBtn_Click");
        Grid(form, "OrgGrid")[0, 0].Value = "ООО Ромашка";
        Grid(form, "OrgGrid")[1, 0].Value = "г. Минск";
        Call(form, "OrgSaveBtn_Click");
        form.Close();
        Assert.Contains("<xs:schema", File.ReadAllText(Path.Combine(db, "orgs.xml")));

        var next = Open(db);
        // Picking the first saved organization copies its stored address into PSAddrTxt.
        Get<ComboBox>(next, "PSOrgTxt").SelectedIndex = 0;
        Assert.Equal("г. Минск", Text(next, "PSAddrTxt"));
        next.Close();
      });
    }
  }
}
