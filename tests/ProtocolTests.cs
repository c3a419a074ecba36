/*
 * Round-trip tests for the verification protocol. A report is made from a filled form, and the
 * files it writes are loaded into a fresh window. Each test runs inside the harness's Run and
 * builds its own database folder with NewDb. Open then binds a form to that folder. Private
 * handlers are called by name, and every error dialog shown is collected in Messages.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Telrofen.Tests.Harness;

namespace Telrofen.Tests
{
  public class ProtocolTests
  {
    /// <summary>
    /// Picks the reference instrument by list position. The later assertions rely on range index 19
    /// reading back as "0...100 кПа".
    /// </summary>
    private static void FillReference(Form form)
    {
      Get<ComboBox>(form, "SPModelBox").SelectedIndex = 0;
      Get<ComboBox>(form, "SPAccBox").SelectedIndex = 2;
      Get<ComboBox>(form, "SPRangeBox").SelectedIndex = 19;
      Type(form, "SPSerNumBox", "555");
    }

    [Fact]
    public void ReportWritesTheProtocolThatLoadingBringsBack()
    {
      Run(() =>
      {
        var db = NewDb();
        var form = Open(db);
        FillReference(form);
        FillInstrument(form);
        Call(form, "DivRangeBtn_Click");
        var grid = Grid(form, "MeasureGrid");
        for (var r = 0; r < grid.Rows.Count; r++)
        {
          grid["DirVal", r].Value = grid["NomVal", r].Value;
          grid["RevVal", r].Value = 2.5 * r + 0.05;
        }
        Call(form, "MakeReportBtn_Click");
        // The first protocol in an empty database is number 1, so its files go into the subfolder
        // "1".
        var folder = Path.Combine(db, "1");
        Assert.True(File.Exists(Path.Combine(folder, "protocol.xml")));
        Assert.True(File.Exists(Path.Combine(folder, "measure.xml")));
        var pdf = Path.Combine(folder, "ПРОТОКОЛ ПОВЕРКИ № 1 от " + Text(form, "RepDatePicker") + ".pdf");
        // Only the first four bytes are checked, against the PDF header.
        Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 4));
        Assert.Empty(Messages);

        // Restarting proposes the next number, 2, and clears the instrument fields and the table.
        Call(form, "RestartBtn_Click");
        Assert.Equal("2", Text(form, "ProtNumBox"));
        Assert.Equal("", Text(form, "PSSerNumBox"));
        Assert.Equal(0, grid.Rows.Count);
        // A letter typed into the number box must leave it at "2".
        Type(form, "ProtNumBox", "x");
        Assert.Equal("2", Text(form, "ProtNumBox"));
        form.Close();

        var next = Open(db);
        // The loaders read from _workPath, so it is pointed at the saved folder before both calls.
        Harness.Set(next, "_workPath", folder);
        Call(next, "OpenProtoXML");
        Call(next, "OpenMeasureXML");
        Assert.Equal("1", Text(next, "ProtNumBox"));
        Assert.Equal("A-17", Text(next, "PSSerNumBox"));
        Assert.Equal("555", Text(next, "SPSerNumBox"));
        Assert.Equal("0...100 кПа", Text(next, "SPRangeBox"));
        var loaded = Grid(next, "MeasureGrid");
        Assert.Equal(5, loaded.Rows.Count);
        Assert.Equal(7.55, loaded["RevVal", 3].Value);
        Assert.Equal(0.5, loaded["RevDiff", 0].Value);
        next.Close();
      });
    }

    [Fact]
    public void MeasurementsWithEmptyCellsLoadBack()
    {
      Run(() =>
      {
        // Folder "1" already exists, so the form proposes number 2, and the measurements are
        // written to "1" by hand.
        var db = NewDb("1");
        var form = Open(db);
        FillInstrument(form);
        Call(form, "DivRangeBtn_Click");
        Harness.Set(form, "_workPath", Path.Combine(db, "1"));
        Call(form, "SaveMeasureXML");
        // The schema is written inline with the data, so typed columns survive even when cells are
        // empty.
        Assert.Contains("<xs:schema", File.ReadAllText(Path.Combine(db, "1", "measure.xml")));
        Call(form, "MeasClearBtn_Click");
        Call(form, "OpenMeasureXML");
        var grid = Grid(form, "MeasureGrid");
        Assert.Equal(5, grid.Rows.Count);
        Assert.Equal(10.0, grid["RealRevVal", 4].Value);
        // The direct reading was never entered, so the loaded cell formats as empty text.
        Assert.Equal("", grid["DirVal", 4].FormattedValue);
        Assert.Empty(Messages);
        form.Close();
      });
    }

    [Fact]
    public void ReportWithAnEmptyInstrumentFieldWritesNothing()
    {
      Run(() =>
      {
        var db = NewDb();
        var form = Open(db);
        FillReference(form);
        FillInstrument(form);
        // Clearing the brand field is enough to block the report.
        Type(form, "PSBrandTxt", "");
        Call(form, "DivRangeBtn_Click");
        Call(form, "MakeReportBtn_Click");
        // Nothing may be written into the database folder when validation fails.
        Assert.Empty(Directory.GetFileSystemEntries(db));
        Call(form, "OpenReportBtn_Click");
        // "Введите ..." for the field, then "Отчет еще не сформирован!" for the missing PDF.
        Assert.Equal(new[] { "Ошибка", "Ошибка" }, Messages);
        // Nor does a table with a reading left empty, or a range of zero span written another way.
        Type(form, "PSBrandTxt", "Завод");
        // The brand is restored, but the readings are still empty, so this call adds a third
        // error.
        Call(form, "MakeReportBtn_Click");
        var grid = Grid(form, "MeasureGrid");
        for (var r = 0; r < grid.Rows.Count; r++)
          grid["DirVal", r].Value = grid["RevVal", r].Value = grid["NomVal", r].Value;
        // A zero span written with a decimal comma must still be rejected, which gives the fourth
        // error.
        Type(form, "PSMaxRngBox", "0,0");
        Call(form, "MakeReportBtn_Click");
        Assert.Empty(Directory.GetFileSystemEntries(db));
        Assert.Equal(new[] { "Ошибка", "Ошибка", "Ошибка", "Ошибка" }, Messages);
        form.Close();
      });
    }
  }
}
