using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.WindowsUI
{
  /// <summary>
  /// <para>The form to enter the file and folder names when copying documents and files.</para>
  /// </summary>
  public partial class FormDocumentFilesCopyOptions : Dravidor.Windows.Base.FormBaseDialog
  {
    /// <summary>
    /// <para>Gets the options to control the file and folder copying.</para>
    /// </summary>
    public DocumentFilesCopyOptions Options
    {
      get;
      private set;
    }

    /// <summary>
    /// <para>Initialises a new instance of the form.</para>
    /// </summary>
    public FormDocumentFilesCopyOptions()
    {
      InitializeComponent();
      this.SetUpBindings();
      // Options is created after SetUpBindings but is only assigned to the binding source in
      // OnLoad, so the bindings set up earlier take effect once the form loads.
      this.Options = DocumentFilesCopyOptions.NewDocumentFilesCopyOptions();
    }

    /// <summary>
    /// <para>Sets up the data bindings.</para>
    /// </summary>
    private void SetUpBindings()
    {
      // Bind the file folders.
      this.ctlDestinationFolder.Bind( this.bindObject, DocumentFilesCopyOptions.DestinationFolderProperty);
      this.ctlSupersededFolder.Bind( this.bindObject, DocumentFilesCopyOptions.SupersededFolderProperty);
      // The superseded folder browser is enabled only while the supersede option is set, so no
      // folder is entered unless existing revisions are moved.
      this.ctlSupersededFolder.BindEnabled( this.bindObject, DocumentFilesCopyOptions.SupersedeExistingFilesProperty);

      // Bind supersede check box.
      this.chkSupersedeAllExistingFiles.Bind( this.bindObject, DocumentFilesCopyOptions.SupersedeExistingFilesProperty);
    }

    /// <summary>
    /// <para>Performs the on load actions.</para>
    /// </summary>
    protected override void OnLoad( EventArgs e)
    {
      // The base load runs before binding so the base dialog is set up first.
      base.OnLoad( e);

      // Bind the UI.
      this.BindUI();
    }

    /// <summary>
    /// <para>Performs the on shown actions.</para>
    /// </summary>
    protected override void OnShown( EventArgs e)
    {
      base.OnShown( e);

      // Browse for the destination folder.
      this.ctlDestinationFolder.BrowseFolder();
    }

    /// <summary>
    /// <para>Binds the user interface controls.</para>
    /// </summary>
    private void BindUI()
    {
      // Bind the object to the binding source.
      this.bindObject.DataSource = this.Options;
    }
  }
}
