/*
 * Checks the Gif Settings dialog against a local CONFIG passed by address. Each test builds the
 * same block, shows the form, then reads or edits its controls, which it finds by name in
 * Controls. The last two tests press the form's OK or Cancel button and compare the block with the
 * values it should then hold.
 */
using System.Windows.Forms;
using Xunit;

namespace AGifExport.Tests
{
  /// <summary>
  /// Drives the Gif Settings dialog on a settings block, as the host program does.
  /// </summary>
  public class frmConfigTests
  {
    private static CONFIG Block()
    {
      // Every field differs from the example program's defaults, so a control left at a default
      // would fail the load test.
      return new CONFIG { fps = 3, loop = 5, color = 128, fuzz = 10, dither = Dither_Method.Sierra };
    }

    [Fact]
    public unsafe void LoadShowsTheBlock()
    {
      CONFIG config = Block();
      // The form holds the address of the local config; the using block disposes it while config
      // is still in scope.
      using (frmConfig form = new frmConfig(&config))
      {
        form.Show();
        Assert.Equal(3m, ((NumericUpDown) form.Controls["numfps"]).Value);
        Assert.Equal(5m, ((NumericUpDown) form.Controls["numloop"]).Value);
        Assert.Equal(128m, ((NumericUpDown) form.Controls["numcolor"]).Value);
        Assert.Equal(10m, ((NumericUpDown) form.Controls["numfuzz"]).Value);
        // Dither is checked through the combo's text, where Sierra should read as Sierra3.
        Assert.Equal("Sierra3", form.Controls["cbDitherMethod"].Text);
      }
    }

    [Fact]
    public unsafe void OkWritesTheEditedValuesBack()
    {
      CONFIG config = Block();
      frmConfig form = new frmConfig(&config);
      form.Show();
      ((NumericUpDown) form.Controls["numfps"]).Value = 2;
      ((NumericUpDown) form.Controls["numloop"]).Value = 7;
      ((NumericUpDown) form.Controls["numcolor"]).Value = 100;
      ((NumericUpDown) form.Controls["numfuzz"]).Value = 20;
      ((ComboBox) form.Controls["cbDitherMethod"]).SelectedIndex = 5;
      form.AcceptButton.PerformClick();
      Assert.True(form.IsDisposed);
      // Index 5 should map to Stucki; struct equality compares all five fields.
      Assert.Equal(new CONFIG { fps = 2, loop = 7, color = 100, fuzz = 20, dither = Dither_Method.Stucki }, config);
    }

    [Fact]
    public unsafe void CancelLeavesTheBlockAlone()
    {
      CONFIG config = Block();
      frmConfig form = new frmConfig(&config);
      form.Show();
      ((NumericUpDown) form.Controls["numloop"]).Value = 7;
      ((ComboBox) form.Controls["cbDitherMethod"]).SelectedIndex = 5;
      form.CancelButton.PerformClick();
      Assert.True(form.IsDisposed);
      // Edits made before Cancel must not reach the block, so it should still equal a fresh
      // Block().
      Assert.Equal(Block(), config);
    }
  }
}
