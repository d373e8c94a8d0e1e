/*
 * Provides a path picker made of a link label showing the chosen file or folder, a browse button,
 * and a context menu with Browse and Clear. Type decides whether browsing opens a file-open
 * dialog, a file-save dialog or a folder picker. It also sets the menu text, the tooltip and the
 * allowed drop types. Browsing, clearing and dropping a file on the link all end in ValueChanged.
 * Clicking a filled link opens the file, or its location, instead of browsing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
  public class CtlFileFolderBrowser : UserControlSystemFont
  {
    #region Fields

    private ToolTip toolTip;
    public LnkLabel linkValue;
    public BtnLightweight btnBrowse;
    public OpenFileDialog dlgFileOpen;
    private ContextMenuStrip menu;
    private ToolStripMenuItem menuBrowse;
    private ToolStripMenuItem menuClear;
    public FileDragDropper dragDropper;
    public Panel pnlButton;
    public SaveFileDialog dlgFileSave;
    /// <summary>
    /// Kept in step with the menu text, tooltip and drag-drop settings only through the Type
    /// setter.
    /// </summary>
    private FileFolderBrowserType m_type = FileFolderBrowserType.FileOpen;
    private ErrorProvider m_errorProvider = null;

    /// <summary>
    /// Used only as the dialog's starting folder when the link is empty, and only ever set to a
    /// directory that existed when it was stored.
    /// </summary>
    private string m_initialDirectory = null;
    /// <summary>
    /// Set on MouseDown and read then cleared by OnLinkClicked, linking the two events of a single
    /// click.
    /// </summary>
    private bool m_clickBegunEmpty = false;

    #endregion

    #region Constructor

    private System.ComponentModel.IContainer components = null;

    public CtlFileFolderBrowser()
    {
      InitializeComponent();
      // Must come after InitializeComponent, because the setter touches controls created there. It
      // also replaces the folder-style drop types the designer code sets with the file-open
      // settings.
      this.Type = FileFolderBrowserType.FileOpen;
    }

    #endregion

    #region Properties

    [Category("Behavior")]
    [DefaultValue(typeof(FileFolderBrowserType), "FileOpen")]
    public FileFolderBrowserType Type
    {
      get
      {
        return m_type;
      }
      // Folder mode passes a single backslash as the allowed drop type; both file modes pass an
      // empty array.
      set
      {
        m_type = value;
        if (m_type == FileFolderBrowserType.FileOpen)
        {
          this.menuBrowse.Text = StringsWin.SelectFile;
          this.toolTip.SetToolTip(this.btnBrowse, StringsWin.SelectFile);
          this.dragDropper.AllowedFileTypes = new string[] { };
        }
        else if (m_type == FileFolderBrowserType.FileSave)
        {
          this.menuBrowse.Text = StringsWin.SaveAs;
          this.toolTip.SetToolTip(this.btnBrowse, StringsWin.SaveAs);
          this.dragDropper.AllowedFileTypes = new string[] { };
        }
        else
        {
          this.menuBrowse.Text = StringsWin.SelectFolder;
          this.toolTip.SetToolTip(this.btnBrowse, StringsWin.SelectFolder);
          this.dragDropper.AllowedFileTypes = new string[] { @"\" };
        }
      }
    }

    [DefaultValue(null)]
    public ErrorProvider ErrorProvider
    {
      get
      {
        return m_errorProvider;
      }
      // The negative padding makes the error icon overlap the link's area instead of sitting
      // beyond it.
      set
      {
        m_errorProvider = value;
        if(value != null)
          value.SetIconPadding(this.linkValue, -16);
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// A value that is not an existing directory leaves the previous initial directory in place. A
    /// failure from the check is dumped and ignored.
    /// </summary>
    public void SetInitialDirectory(string value)
    {
      try
      {
        if (Directory.Exists(value)) m_initialDirectory = value;
      }
      catch (Exception e)
      {
        e.Dump();
      }
    }

    private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Only left clicks act, so a right click is left to the context menu. A click that began on an empty link
      // only browses: Mono raises LinkClicked for it after Click has filled the text, Windows' none.
      bool browsing = m_clickBegunEmpty;
      m_clickBegunEmpty = false;
      if (e.Button != MouseButtons.Left || browsing) return;

      // FileOpen opens the file itself; FileSave and Folder show where the path lives.
      if(this.Type == FileFolderBrowserType.FileOpen)
        ProcessHelper.TryOpen(this.linkValue.Text);
      else
        ProcessHelper.TryOpenFileLocation(this.linkValue.Text);
    }

    /// <summary>
    /// Records whether the link was empty before Click can fill it through a browse.
    /// </summary>
    private void OnLinkValueMouseDown(object sender, MouseEventArgs e)
    {
      m_clickBegunEmpty = this.linkValue.Text == string.Empty;
    }

    /// <summary>
    /// An empty link acts as a browse button; a filled one is handled by OnLinkClicked.
    /// </summary>
    private void OnLinkValueClick(object sender, EventArgs e)
    {
      if (this.linkValue.Text != string.Empty) return;

      this.Browse();
    }

    /// <summary>
    /// Shared Click handler for the browse button and the Browse menu item; the bool result is
    /// dropped.
    /// </summary>
    private void Browse(object sender, EventArgs e)
    {
      this.Browse();
    }

    /// <summary>
    /// Opens a dialog allowing the user to select a file or a folder dependin on the
    /// type of control.
    /// </summary>
    public bool Browse()
    {

      switch (this.Type)
      {
        case FileFolderBrowserType.FileOpen:
          return this.BrowseFileOpen();

        case FileFolderBrowserType.FileSave:
          return this.BrowseFileSave();

        default:
          return this.BrowseFolder();
      }
    }

    /// <summary>
    /// Pre-seeds the dialog from the current text. For "C:\a\b.txt" that exists, it starts in C:\a
    /// with b.txt selected. If only C:\a exists, it just starts there. A path that makes the checks
    /// throw is ignored, and the dialog still opens. Cancel returns false and leaves the text
    /// unchanged, with no event.
    /// </summary>
    private bool BrowseFileOpen()
    {
      string fileName = this.linkValue.Text;
      if (fileName != string.Empty)
      {
        try
        {
          string folder = Path.GetDirectoryName(fileName);
          if (File.Exists(fileName))
          {
            this.dlgFileOpen.InitialDirectory = folder;
            this.dlgFileOpen.FileName = fileName;
          }
          else
          {
            if (Directory.Exists(folder))
              this.dlgFileOpen.InitialDirectory = folder;
          }
        }
        catch { }
      }
      else
      {
        if (!String.IsNullOrEmpty(m_initialDirectory))
          this.dlgFileOpen.InitialDirectory = m_initialDirectory;
      }

      if (this.dlgFileOpen.ShowDialog(this) != DialogResult.OK) return false;
      this.linkValue.Text = this.dlgFileOpen.FileName;
      this.OnValueChanged();
      return true;
    }

    /// <summary>
    /// Same seeding and result rules as BrowseFileOpen, applied to the save dialog.
    /// </summary>
    private bool BrowseFileSave()
    {
      string fileName = this.linkValue.Text;
      if (fileName != string.Empty)
      {
        try
        {
          string folder = Path.GetDirectoryName(fileName);
          if (File.Exists(fileName))
          {
            this.dlgFileSave.InitialDirectory = folder;
            this.dlgFileSave.FileName = fileName;
          }
          else
          {
            if (Directory.Exists(folder))
              this.dlgFileSave.InitialDirectory = folder;
          }
        }
        catch { }
      }
      else
      {
        if (!String.IsNullOrEmpty(m_initialDirectory))
          this.dlgFileSave.InitialDirectory = m_initialDirectory;
      }

      if (this.dlgFileSave.ShowDialog(this) != DialogResult.OK) return false;
      this.linkValue.Text = this.dlgFileSave.FileName;
      this.OnValueChanged();
      return true;
    }

    /// <summary>
    /// Falls back to the initial directory when the link is empty. folderName is both the start
    /// folder and, through ref, the picked result. ParentForm is dereferenced, so the control must
    /// be on a form.
    /// </summary>
    public bool BrowseFolder()
    {
      string folderName = this.linkValue.Text;
      if (String.IsNullOrEmpty(folderName))
        folderName = m_initialDirectory;

      if (!UIHelper.SelectFolder(folderName, this.ParentForm.Handle, ref folderName)) return false;

      this.linkValue.Text = folderName;
      this.OnValueChanged();
      return true;
    }

    /// <summary>
    /// Raises ValueChanged even when the link was already empty.
    /// </summary>
    private void ClearValue(object sender, EventArgs e)
    {
      this.linkValue.Text = string.Empty;
      this.OnValueChanged();
    }

    /// <summary>
    /// The dropped name is not used here; the handler only forwards the change as ValueChanged.
    /// </summary>
    private void OnDragDropperFileDropped(Control control, string fileName)
    {
      this.OnValueChanged();
    }

    /// <summary>
    /// Overridden only to declare Segoe UI 9pt as the default, so the designer does not serialize
    /// that font.
    /// </summary>
    [DefaultValue(typeof(Font), "Segoe UI, 9pt")]
    public override Font Font
    {
      get
      {
        return base.Font;
      }
      set
      {
        base.Font = value;
      }
    }

    #endregion

    #region Events

    public event EventHandler ValueChanged;
    /// <summary>
    /// Raised only after a browse that was not cancelled, a clear or a drop. Setting the public
    /// linkValue.Text from outside raises nothing.
    /// </summary>
    private void OnValueChanged()
    {
      if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
    }

    #endregion

    #region Enum

    public enum FileFolderBrowserType
    {
      FileOpen,
      FileSave,
      Folder
    }
    #endregion

    #region Destructor
    
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Layout

    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.linkValue = new System.Windows.Forms.LnkLabel();
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuBrowse = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
            this.btnBrowse = new System.Windows.Forms.BtnLightweight();
            this.dragDropper = new System.Windows.Forms.FileDragDropper();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.dlgFileSave = new System.Windows.Forms.SaveFileDialog();
            this.menu.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkValue
            // 
            this.linkValue.BackColor = System.Drawing.SystemColors.Control;
            this.linkValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.linkValue.ContextMenuStrip = this.menu;
            this.linkValue.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkValue.LinkColor = System.Drawing.SystemColors.ControlText;
            this.linkValue.Location = new System.Drawing.Point(0, 0);
            this.linkValue.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.linkValue.Name = "linkValue";
            this.linkValue.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.linkValue.Size = new System.Drawing.Size(400, 38);
            this.linkValue.TabIndex = 0;
            this.linkValue.UseMnemonic = false;
            this.linkValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            this.linkValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnLinkValueMouseDown);
            this.linkValue.Click += new System.EventHandler(this.OnLinkValueClick);
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBrowse,
            this.menuClear});
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(113, 48);
            // 
            // menuBrowse
            // 
            this.menuBrowse.Image = global::Dravidor.Windows.Properties.Resources.Browse16;
            this.menuBrowse.Name = "menuBrowse";
            this.menuBrowse.Size = new System.Drawing.Size(112, 22);
            this.menuBrowse.Text = "Browse";
            this.menuBrowse.Click += new System.EventHandler(this.Browse);
            // 
            // menuClear
            // 
            this.menuClear.Image = global::Dravidor.Windows.Properties.Resources.Cancel16;
            this.menuClear.Name = "menuClear";
            this.menuClear.Size = new System.Drawing.Size(112, 22);
            this.menuClear.Text = "Clear";
            this.menuClear.Click += new System.EventHandler(this.ClearValue);
            // 
            // dlgFileOpen
            // 
            this.dlgFileOpen.Title = "Select File";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = global::Dravidor.Windows.Properties.Resources.Browse16;
            this.btnBrowse.IsLightweight = true;
            this.btnBrowse.Location = new System.Drawing.Point(0, 0);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(23, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Click += new System.EventHandler(this.Browse);
            // 
            // dragDropper
            // 
            this.dragDropper.AllowedFileTypes = new string[] {
        "\\"};
            this.dragDropper.Control = this.linkValue;
            this.dragDropper.DropOnText = true;
            this.dragDropper.FileDropped += new System.Windows.Forms.FileDragDropper.FileDelegate(this.OnDragDropperFileDropped);
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnBrowse);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButton.Location = new System.Drawing.Point(400, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(23, 38);
            this.pnlButton.TabIndex = 0;
            // 
            // CtlFileFolderBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.linkValue);
            this.Name = "CtlFileFolderBrowser";
            this.Size = new System.Drawing.Size(423, 38);
            this.menu.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion
  }
}
