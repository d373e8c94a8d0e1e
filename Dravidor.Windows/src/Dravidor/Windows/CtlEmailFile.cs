/*
 * Adds a one-button control that emails the files behind the selected grid rows as attachments.
 * EmailFile collects the selected IHasFilePath items and builds a subject and a body from them. It
 * then passes the file paths, subject and body to ProcessHelper.TryMapiEmailFile. The host must
 * set Grid, or the click does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
  public class CtlEmailFile : UserControlBase
  {
    public ToolTip toolTip;
    public BtnLightweight btnEmailFile;

    private IContainer components = null;

    public CtlEmailFile()
    {
      InitializeComponent();
    }
    public DataGridView Grid { get; set; }

    /// <summary>
    /// Returns silently when there is no grid or no selected file-bearing row, so no empty email is
    /// ever started.
    /// </summary>
    public void EmailFile(object sender, EventArgs e)
    {
      if (this.Grid == null) return;

      IHasFilePath[] items = this.Grid.GetSelectedDataBoundItems<IHasFilePath>(true);
      if (items == null || items.Length == 0) return;

      string subject = this.GetSubject(items);
      string body = this.GetBody(items); ;

      string[] paths = items.GetFilePaths();

      ProcessHelper.TryMapiEmailFile(paths, subject, body);
    }

    /// <summary>
    /// For one item the subject is a singular noun plus the item's text, e.g. "File report.pdf"
    /// when the item has no friendly name. For three items it is the count plus a plural noun, e.g.
    /// "3 Files", or "3 " followed by FriendlyNamePlural.
    /// </summary>
    private string GetSubject(IHasFilePath[] items)
    {
      if (items == null || items.Length == 0) return null;

      // Show a friendly name in the subject line.  This helps when you have
      // an attachment that does not include the report name in the file name.
      IFriendlyName friendlyName = this.GetFriendlyName(items);

      string subject = null;
      if (items.Length == 1)
      {
        if (friendlyName != null) subject = friendlyName.FriendlyNameSingular;
        else subject = StringsBiz.File;

        subject += " " + items[0].ToString();
      }
      else
      {
        subject = items.Length.ToString() + " ";
        if (friendlyName != null) subject += friendlyName.FriendlyNamePlural;
        else subject += StringsBiz.Files;
      }

      return subject;
    }

    /// <summary>
    /// Null for a single item, whose name is already in the subject. For two or more items, each
    /// gets a three-line block: its display text, its bare file name, then a blank line.
    /// </summary>
    private string GetBody(IHasFilePath[] items)
    {
      if (items == null || items.Length < 2) return null;

      // If we have more than one item, let's specify the file name as well
      // so recipient's can associate file names with the hyperlink text.
      StringBuilder body = new StringBuilder();
      foreach (var item in items)
      {
        string fileName = System.IO.Path.GetFileName(item.FilePath);

        body.AppendLine(item.ToString());
        body.AppendLine(fileName);
        body.AppendLine();
      }

      return body.ToString();
    }

    /// <summary>
    /// Only the first item is tested for IFriendlyName, so a mixed selection takes its wording from
    /// whichever item is first.
    /// </summary>
    private IFriendlyName GetFriendlyName(IHasFilePath[] items)
    {
      if (items == null || items.Length == 0) return null;

      return items[0] as IFriendlyName;
    }

    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.btnEmailFile = new System.Windows.Forms.BtnLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnEmailFile
            // 
            this.btnEmailFile.Image = global::Dravidor.Windows.Properties.Resources.Email16;
            this.btnEmailFile.IsLightweight = true;
            this.btnEmailFile.Location = new System.Drawing.Point(0, 0);
            this.btnEmailFile.Name = "btnEmailFile";
            this.btnEmailFile.Size = new System.Drawing.Size(23, 23);
            this.btnEmailFile.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnEmailFile, "Email file...");
            this.btnEmailFile.Click += new System.EventHandler(this.EmailFile);
            // 
            // CtlEmailFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnEmailFile);
            this.Name = "CtlEmailFile";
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
