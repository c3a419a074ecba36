/*
 * Drives the measurement tab of MainForm: after the harness fills in an instrument, the range is
 * split into nominal points, readings are typed into MeasureGrid and the error calculation runs.
 * The nominals, the per-reading errors, the cell colours, the _valid flag and the messages shown
 * are then checked. Signal type tests confirm that errors are taken over the signal span, not the
 * pressure span. The last test drives the deadweight tester dialog through OnDialog and checks the
 * pressure it puts into the grid.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Telrofen.Tests.Harness;

namespace Telrofen.Tests
{
  public class MeasurementTests
  {
    /// <summary>
    /// Writes the values into the named column, row by row from row 0; the grid must already have
    /// at least that many rows.
    /// </summary>
    private static void Fill(DataGridView grid, string column, params double[] values)
    {
      for (var r = 0; r < values.Length; r++)
        grid[column, r].Value = values[r];
    }

    private static double[] Column(DataGridView grid, string column)
    {
      var values = new double[grid.Rows.Count];
      for (var r = 0; r < values.Length; r++)
        values[r] = Convert.ToDouble(grid[column, r].Value);
      return values;
    }

    [Fact]
    public void SplitAndErrorsOfPressureReadingsFlagAReadingOutOfClass()
    {
      Run(() =>
      {
        var form = Open(NewDb());
        FillInstrument(form);
        Type(form, "PointsNumBox", "3");
        Call(form, "DivRangeBtn_Click");
        var grid = Grid(form, "MeasureGrid");
        // Three points over the 0 to 10 range that FillInstrument sets give 0, 5 and 10.
        Assert.Equal(new[] { 0d, 5, 10 }, Column(grid, "NomVal"));
        Fill(grid, "DirVal", 0.05, 5.2, 10);
        Fill(grid, "RevVal", 0, 5.1, 9.95);
        Call(form, "CalcDiffBtn_Click");
        // Errors are percent of the 10 span: (5.2 − 5) / 10 · 100 = 2 and 0.05 / 10 · 100 = 0.5.
        Assert.Equal(new[] { 0.5, 2, 0 }, Column(grid, "DirDiff"));
        Assert.Equal(new[] { 0, 1, -0.5 }, Column(grid, "RevDiff"));
        // Variation is reverse minus direct error: 1 − 2 = −1 at the middle point.
        Assert.Equal(new[] { -0.5, -1, -0.5 }, Column(grid, "Vari"));
        // The 2 % error is marked out of class, while the 1 % error in the same row passes.
        Assert.Equal(Color.LightCoral, grid["DirDiff", 1].Style.BackColor);
        Assert.Equal(Color.LightGreen, grid["RevDiff", 1].Style.BackColor);
        Assert.False(Get<bool>(form, "_valid"));
        Assert.Equal(new[] { "Внимание" }, Messages);

        Call(form, "MeasClearBtn_Click");
        Assert.Equal(0, grid.Rows.Count);
        form.Close();
      });
    }

    [Fact]
    public void SplitRefusesEqualRangeEndsAndTooFewPoints()
    {
      Run(() =>
      {
        var form = Open(NewDb());
        // Clearing the points box puts back 5.
        Type(form, "PointsNumBox", "");
        Assert.Equal("5", Text(form, "PointsNumBox"));
        // With no range set, both ends are equal, so the split is refused.
        Call(form, "DivRangeBtn_Click");
        Type(form, "PSMaxRngBox", "10");
        // One point is too few even on a valid range, and the grid stays empty after both errors.
        Type(form, "PointsNumBox", "1");
        Call(form, "DivRangeBtn_Click");
        Assert.Equal(new[] { "Ошибка", "Ошибка" }, Messages);
        Assert.Equal(0, Grid(form, "MeasureGrid").Rows.Count);
        form.Close();
      });
    }

    [Fact]
    public void CurrentSignalNominalsAndErrorsFollowTheSignalSpan()
    {
      Run(() =>
      {
        var form = Open(NewDb());
        FillInstrument(form);
        // Index 1 is a 4–20 mA signal, and the reading column headers switch to мА.
        Get<ComboBox>(form, "PSSignalBox").SelectedIndex = 1;
        Assert.Equal("Показания, прямой ход, мА", Grid(form, "MeasureGrid").Columns["DirVal"].HeaderText);
        Type(form, "PointsNumBox", "3");
        Call(form, "DivRangeBtn_Click");
        var grid = Grid(form, "MeasureGrid");
        Assert.Equal(new[] { 4d, 12, 20 }, Column(grid, "SigNomVal"));
        Fill(grid, "DirVal", 4, 12.16, 20);
        Fill(grid, "RevVal", 4, 11.92, 20);
        // The actual reverse pressure at row 1 is 5.1, so its nominal signal is 4 + 16 · 0.51 =
        // 12.16 mA.
        grid["RealRevVal", 1].Value = 5.1;
        Call(form, "CalcDiffBtn_Click");
        // 12.16 mA at 5 kPa is 1 % of 16 mA off; at 5.1 kPa the nominal is 12.16 mA.
        Assert.Equal(new[] { 0, 1, 0d }, Column(grid, "DirDiff"));
        // (11.92 − 12.16) / 16 · 100 = −1.5 %.
        Assert.Equal(new[] { 0, -1.5, 0d }, Column(grid, "RevDiff"));
        Assert.False(Get<bool>(form, "_valid"));
        form.Close();
      });
    }

    [Fact]
    public void CustomSignalSetInItsDialogIsWhatTheErrorsUse()
    {
      Run(() =>
      {
        var form = Open(NewDb());
        FillInstrument(form);
        // Runs when the form shows a dialog; it clears itself first so that later dialogs are not
        // handled by it.
        OnDialog = dialog =>
        {
          Get<NumericUpDown>(dialog, "LowerBox").Value = 0;
          Get<NumericUpDown>(dialog, "UpperBox").Value = 5;
          // Index 2 is мВ, stored as unit code 13.
          Get<ComboBox>(dialog, "UnitBox").SelectedIndex = 2;
          OnDialog = null;
          Call(dialog, "OkBtn_Click");
        };
        // Choosing index 6 opens customInputSignalForm.
        Get<ComboBox>(form, "PSSignalBox").SelectedIndex = 6;
        Assert.Equal("Показания, прямой ход, мВ", Grid(form, "MeasureGrid").Columns["DirVal"].HeaderText);
        Type(form, "PointsNumBox", "3");
        Call(form, "DivRangeBtn_Click");
        var grid = Grid(form, "MeasureGrid");
        Assert.Equal(new[] { 0, 2.5, 5 }, Column(grid, "SigNomVal"));
        Fill(grid, "DirVal", 0, 2.55, 5);
        Fill(grid, "RevVal", 0, 2.5, 5);
        Call(form, "CalcDiffBtn_Click");
        // (2.55 − 2.5) / 5 · 100 = 1 % of the 0 to 5 mV span.
        Assert.Equal(new[] { 0, 1, 0d }, Column(grid, "DirDiff"));
        form.Close();
      });
    }

    [Fact]
    public void DeadweightTesterDialogPutsItsPressureIntoTheSelectedCell()
    {
      Run(() =>
      {
        var saved = Path.Combine(Application.StartupPath, "GaugeModelData.xml");
        // Deleting the saved model data first means the final check proves the dialog wrote it.
        File.Delete(saved);
        var form = Open(NewDb());
        FillInstrument(form);
        // With the points box at its default, the split gives enough rows for row 1 to exist.
        Call(form, "DivRangeBtn_Click");
        var grid = Grid(form, "MeasureGrid");
        grid.CurrentCell = grid["DirVal", 1];
        OnDialog = dialog =>
        {
          OnDialog = null;
          var data = Get<GaugeModelData>(dialog, "Data");
          data.TabIndex = 0;
          data.Mp600Values = new[] { 1, 0.5, 2 };
          data.MP600_names = new[] { "Поршень", "Груз 1", "Груз 2" };
          // Only checked parts count, so the loaded mass is 1 + 0.5 = 1.5 and the third part is
          // left out.
          data.MP600_check = new[] { true, true, false };
          data.MP600_IPS_area = 5;
          data.Mp600IpsKd = 0.001;
          data.Mp600Tkrl = 1e-5;
          data.temperature = 25;
          data.AccelerationFreeFail = 9.80665;
          Call(dialog, "BindData");
          Call(dialog, "OkBtn_Click");
        };
        Call(form, "button1_Click");
        // p (1 + Kd p) = g m / (A (1 + Tkrl (t - 20))), solved exactly.
        var q = 9.80665 * 1.5 / (5 * (1 + 1e-5 * 5));
        // This is the positive root of Kd·p² + p − q = 0, with the temperature term 1 + 1e-5 · (25
        // − 20).
        var expected = (-1 + Math.Sqrt(1 + 4 * 0.001 * q)) / (2 * 0.001);
        Assert.Equal(expected, PressureInputDialog.Pressure, 6);
        // The cell receives the pressure as text, rounded to three decimals.
        Assert.Equal(Math.Round(expected, 3).ToString(), grid["DirVal", 1].Value);
        Assert.True(File.Exists(saved));
        form.Close();
      });
    }
  }
}
