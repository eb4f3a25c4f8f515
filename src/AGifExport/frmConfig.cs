/*
 * Shows a settings dialog that edits five 32-bit integers in a caller-owned block through a raw
 * pointer. The constructor only stores the pointer. On Load the block's values are copied into the
 * controls, and OK writes the controls back at the same byte offsets before closing. Cancel closes
 * without writing, so the block keeps its earlier values. The form neither copies nor owns that
 * memory, so the pointer must stay valid while the form can load or accept.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace AGifExport
{
  public class frmConfig : Form
  {
    /// <summary>
    /// Offsets 0, 4, 8, 12 and 16 hold the frame step, loop count, color limit, fuzziness and
    /// dither list index, in that order.
    /// </summary>
    private unsafe CONFIG* iConfig;
    private NumericUpDown numfps;
    private Label lblfps;
    private Label lblloop;
    private Label lblDitherMethod;
    private Label lblColorLimit;
    private Label lblFuzz;
    private NumericUpDown numloop;
    private ComboBox cbDitherMethod;
    private NumericUpDown numcolor;
    private NumericUpDown numfuzz;
    private Button btnOK;
    private Button btnCancel;
    private Label label1;
    private IContainer components;

    public unsafe frmConfig(CONFIG* data)
    {
      // Stays false if InitializeComponent throws, so the finally disposes the half-built form
      // before the exception propagates.
      bool constructed = false;
      try
      {
        this.InitializeComponent();
        this.iConfig = data;
        constructed = true;
      }
      finally
      {
        if (!constructed)
          base.Dispose(true);
      }
    }

    private void DisposeComponents()
    {
      if (this.components != null)
        this.components.Dispose();
    }

    private void InitializeComponent()
    {
      this.numfps = new NumericUpDown();
      this.lblfps = new Label();
      this.lblloop = new Label();
      this.lblDitherMethod = new Label();
      this.lblColorLimit = new Label();
      this.lblFuzz = new Label();
      this.numloop = new NumericUpDown();
      this.cbDitherMethod = new ComboBox();
      this.numcolor = new NumericUpDown();
      this.numfuzz = new NumericUpDown();
      this.btnOK = new Button();
      this.btnCancel = new Button();
      this.label1 = new Label();
      ((System.ComponentModel.ISupportInitialize) this.numfps).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.numloop).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.numcolor).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.numfuzz).BeginInit();
      this.SuspendLayout();
      this.numfps.Location = new Point(111, 16);
      this.numfps.Maximum = new Decimal(new int[4]
      {
        30,
        0,
        0,
        0
      });
      this.numfps.Minimum = new Decimal(new int[4]
      {
        1,
        0,
        0,
        0
      });
      this.numfps.Name = "numfps";
      this.numfps.Size = new Size(58, 22);
      this.numfps.TabIndex = 0;
      this.numfps.Value = new Decimal(new int[4]
      {
        15,
        0,
        0,
        0
      });
      
      this.lblfps.AutoSize = true;
      this.lblfps.Font = new Font("PMingLiU", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 136);
      this.lblfps.Location = new Point(11, 21);
      this.lblfps.Name = "lblfps";
      this.lblfps.Size = new Size(58, 12);
      this.lblfps.TabIndex = 1;
      this.lblfps.Text = "Drop every";
      
      this.lblfps.Click += new EventHandler(this.lblfps_Click);
      this.lblloop.AutoSize = true;
      this.lblloop.Location = new Point(11, 55);
      this.lblloop.Name = "lblloop";
      this.lblloop.Size = new Size(36, 12);
      this.lblloop.TabIndex = 2;
      this.lblloop.Text = "Loop#";
      
      this.lblloop.Click += new EventHandler(this.lblloop_Click);
      this.lblDitherMethod.AutoSize = true;
      this.lblDitherMethod.Location = new Point(11, 89);
      this.lblDitherMethod.Name = "lblDitherMethod";
      this.lblDitherMethod.Size = new Size(73, 12);
      this.lblDitherMethod.TabIndex = 3;
      this.lblDitherMethod.Text = "Dither Method";
      
      this.lblDitherMethod.Click += new EventHandler(this.lblDitherMethod_Click);
      this.lblColorLimit.AutoSize = true;
      this.lblColorLimit.Location = new Point(11, 123);
      this.lblColorLimit.Name = "lblColorLimit";
      this.lblColorLimit.Size = new Size(60, 12);
      this.lblColorLimit.TabIndex = 4;
      this.lblColorLimit.Text = "Color Limit";
      
      this.lblColorLimit.Click += new EventHandler(this.lblColorLimit_Click);
      this.lblFuzz.AutoSize = true;
      this.lblFuzz.Location = new Point(11, 157);
      this.lblFuzz.Name = "lblFuzz";
      this.lblFuzz.Size = new Size(66, 12);
      this.lblFuzz.TabIndex = 5;
      this.lblFuzz.Text = "Fuzziness(%)";
      
      this.lblFuzz.Click += new EventHandler(this.lblFuzz_Click);
      this.numloop.Location = new Point(111, 50);
      this.numloop.Maximum = new Decimal(new int[4]
      {
        99,
        0,
        0,
        0
      });
      this.numloop.Name = "numloop";
      this.numloop.Size = new Size(120, 22);
      this.numloop.TabIndex = 6;
      this.cbDitherMethod.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cbDitherMethod.FormattingEnabled = true;
      this.cbDitherMethod.Items.AddRange(new object[6]
      {
        "Burke",
        "Floyd-Steinburg",
        "JNN",
        "Ordered",
        "Sierra3",
        "Stucki"
      });
      this.cbDitherMethod.Location = new Point(111, 85);
      this.cbDitherMethod.Name = "cbDitherMethod";
      this.cbDitherMethod.Size = new Size(163, 20);
      this.cbDitherMethod.TabIndex = 7;
      this.numcolor.Location = new Point(111, 118);
      this.numcolor.Maximum = new Decimal(new int[4]
      {
        256,
        0,
        0,
        0
      });
      this.numcolor.Minimum = new Decimal(new int[4]
      {
        4,
        0,
        0,
        0
      });
      this.numcolor.Name = "numcolor";
      this.numcolor.Size = new Size(120, 22);
      this.numcolor.TabIndex = 8;
      this.numcolor.Value = new Decimal(new int[4]
      {
        64,
        0,
        0,
        0
      });
      this.numfuzz.Location = new Point(111, 152);
      this.numfuzz.Maximum = new Decimal(new int[4]
      {
        50,
        0,
        0,
        0
      });
      this.numfuzz.Name = "numfuzz";
      this.numfuzz.Size = new Size(120, 22);
      this.numfuzz.TabIndex = 9;
      this.btnOK.Location = new Point(37, 203);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new Size(75, 23);
      this.btnOK.TabIndex = 10;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new EventHandler(this.btnOK_Click);
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Location = new Point(160, 203);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(75, 23);
      this.btnCancel.TabIndex = 11;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
      this.label1.AutoSize = true;
      this.label1.Location = new Point(185, 21);
      this.label1.Name = "label1";
      this.label1.Size = new Size(36, 12);
      this.label1.TabIndex = 12;
      this.label1.Text = "frames";
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new SizeF(96f, 96f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new Size(284, 262);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.numfuzz);
      this.Controls.Add(this.numcolor);
      this.Controls.Add(this.cbDitherMethod);
      this.Controls.Add(this.numloop);
      this.Controls.Add(this.lblFuzz);
      this.Controls.Add(this.lblColorLimit);
      this.Controls.Add(this.lblDitherMethod);
      this.Controls.Add(this.lblloop);
      this.Controls.Add(this.lblfps);
      this.Controls.Add(this.numfps);
      this.Name = "frmConfig";
      this.Text = "Gif Settings";
      
      this.Load += new EventHandler(this.frmConfig_Load);
      ((System.ComponentModel.ISupportInitialize) this.numfps).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.numloop).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.numcolor).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.numfuzz).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private unsafe void frmConfig_Load(object sender, EventArgs e)
    {
      // Each stored value must fit its control's range (frames 1–30, loop 0–99, colors 4–256, fuzz
      // 0–50, index -1 to 5), or the setter throws ArgumentOutOfRangeException.
      this.numfps.Value = *(int*) this.iConfig;
      this.numloop.Value = *(int*) ((byte*) this.iConfig + 4);
      this.numcolor.Value = *(int*) ((byte*) this.iConfig + 8);
      this.numfuzz.Value = *(int*) ((byte*) this.iConfig + 12);
      this.cbDitherMethod.SelectedIndex = *(int*) ((byte*) this.iConfig + 16);
    }

    private void lblloop_Click(object sender, EventArgs e)
    {
    }

    private void lblFuzz_Click(object sender, EventArgs e)
    {
    }

    private void lblColorLimit_Click(object sender, EventArgs e)
    {
    }

    private void lblDitherMethod_Click(object sender, EventArgs e)
    {
    }

    private void lblfps_Click(object sender, EventArgs e)
    {
    }

    private void numfps_ValueChanged(object sender, EventArgs e)
    {
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// decimal.ToInt32 is exact here because the controls use no decimal places and their bounds
    /// fit in int. The dither index is stored as is, so it is -1 when nothing is selected.
    /// </summary>
    private unsafe void btnOK_Click(object sender, EventArgs e)
    {
      *(int*) this.iConfig = decimal.ToInt32(this.numfps.Value);
      *(int*) ((byte*) this.iConfig + 4) = decimal.ToInt32(this.numloop.Value);
      *(int*) ((byte*) this.iConfig + 8) = decimal.ToInt32(this.numcolor.Value);
      *(int*) ((byte*) this.iConfig + 12) = decimal.ToInt32(this.numfuzz.Value);
      *(int*) ((byte*) this.iConfig + 16) = this.cbDitherMethod.SelectedIndex;
      this.Close();
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The finally makes base disposal run even when disposing the components throws.
        try
        {
          this.DisposeComponents();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }
  }
}
