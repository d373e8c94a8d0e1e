/*
 * Adds a one-button control that opens the folder exposed by an ancestor implementing IHasFolder.
 * It needs no wiring beyond being placed inside such a container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
  public class CtlOpenFolder : UserControlBase
  {
    public ToolTip toolTip;
    public BtnLightweight btnOpenFolder;

    private IContainer components = null;

    public CtlOpenFolder()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Null when no ancestor implements IHasFolder.
    /// </summary>
    public string Folder
    {
      get
      {
        IHasFolder hasFolder = this.GetAncestorAs<IHasFolder>();
        if (hasFolder != null) return hasFolder.Folder;

        return null;
      }
    }

    /// <summary>
    /// Does nothing for a null or empty folder, so ProcessHelper is only called with a value.
    /// </summary>
    public void OpenFolder(object sender, EventArgs e)
    {
      string folder = this.Folder;
      if (string.IsNullOrEmpty(folder)) return;

      ProcessHelper.TryOpenFileLocation(folder);
    }

    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.btnOpenFolder = new System.Windows.Forms.BtnLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Image = global::Dravidor.Windows.Properties.Resources.Folder16;
            this.btnOpenFolder.IsLightweight = true;
            this.btnOpenFolder.Location = new System.Drawing.Point(0, 0);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(23, 23);
            this.btnOpenFolder.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnOpenFolder, "Open folder");
            this.btnOpenFolder.Click += new System.EventHandler(this.OpenFolder);
            // 
            // CtlOpenFolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOpenFolder);
            this.Name = "CtlOpenFolder";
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
