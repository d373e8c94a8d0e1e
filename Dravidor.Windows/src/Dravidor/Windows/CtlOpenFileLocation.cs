/*
 * Adds a one-button control that opens the location of the files behind the selected rows of an
 * attached grid. The button's Click reads FilePaths and passes the result, possibly null, to
 * ProcessHelper.TryOpenFileLocation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
  public class CtlOpenFileLocation : UserControlBase
  {
    public ToolTip toolTip;
    public BtnLightweight btnOpenFileLocation;

    private IContainer components = null;

    public CtlOpenFileLocation()
    {
      InitializeComponent();
    }

    public DataGridView Grid { get; set; }

    /// <summary>
    /// Null when Grid is unset or no selected row is bound to an IHasFilePath item.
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

    public void OpenFileLocation(object sender, EventArgs e)
    {
      string[] paths = this.FilePaths;
      ProcessHelper.TryOpenFileLocation(paths);
    }

    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.btnOpenFileLocation = new System.Windows.Forms.BtnLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnOpenFileLocation
            // 
            this.btnOpenFileLocation.Image = global::Dravidor.Windows.Properties.Resources.OpenFileLocation16;
            this.btnOpenFileLocation.IsLightweight = true;
            this.btnOpenFileLocation.Location = new System.Drawing.Point(0, 0);
            this.btnOpenFileLocation.Name = "btnOpenFileLocation";
            this.btnOpenFileLocation.Size = new System.Drawing.Size(23, 23);
            this.btnOpenFileLocation.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnOpenFileLocation, "Open file location");
            this.btnOpenFileLocation.Click += new System.EventHandler(this.OpenFileLocation);
            // 
            // CtlOpenFileLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOpenFileLocation);
            this.Name = "CtlOpenFileLocation";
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
