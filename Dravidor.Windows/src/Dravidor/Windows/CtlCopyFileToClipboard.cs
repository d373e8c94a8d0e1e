/*
 * Adds a one-button control that copies the file paths of the rows selected in an attached grid to
 * the clipboard. The host sets Grid, and the button's Click runs CopyFileToClipboard, which reads
 * FilePaths and hands the paths to ProcessHelper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dravidor.Business;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
  public class CtlCopyFileToClipboard : UserControlBase
  {
    public ToolTip toolTip;
    public BtnLightweight btnCopyFileToClipboard;

    private System.ComponentModel.IContainer components = null;

    public CtlCopyFileToClipboard()
    {
      InitializeComponent();
    }
    public DataGridView Grid { get; set; }

    /// <summary>
    /// Null when no grid is attached or no selected row is bound to an IHasFilePath item; otherwise
    /// one path per such item.
    /// </summary>
    public string[] FilePaths
    {
      get
      {
        if (this.Grid == null) return null;

        IHasFilePath[] items = this.Grid.GetSelectedDataBoundItems<IHasFilePath>(true);
        if (items == null || items.Length == 0) return null;

        string[] paths = items.GetFilePaths();
        return paths;
      }
    }

    /// <summary>
    /// Paths may be null when nothing usable is selected; that case is passed straight to
    /// ProcessHelper.
    /// </summary>
    public void CopyFileToClipboard(object sender, EventArgs e)
    {
      string[] paths = this.FilePaths;

      ProcessHelper.TryCopyToClipboard(paths);
    }

    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.btnCopyFileToClipboard = new System.Windows.Forms.BtnLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnCopyFileToClipboard
            // 
            this.btnCopyFileToClipboard.Image = global::Dravidor.Windows.Properties.Resources.Copy16;
            this.btnCopyFileToClipboard.IsLightweight = true;
            this.btnCopyFileToClipboard.Location = new System.Drawing.Point(0, 0);
            this.btnCopyFileToClipboard.Name = "btnCopyFileToClipboard";
            this.btnCopyFileToClipboard.Size = new System.Drawing.Size(23, 23);
            this.btnCopyFileToClipboard.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnCopyFileToClipboard, "Copy file to clipboard");
            this.btnCopyFileToClipboard.Click += new System.EventHandler(this.CopyFileToClipboard);
            // 
            // CtlCopyFileToClipboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCopyFileToClipboard);
            this.Name = "CtlCopyFileToClipboard";
            this.Size = new System.Drawing.Size(23, 23);
            this.ResumeLayout(false);

    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
