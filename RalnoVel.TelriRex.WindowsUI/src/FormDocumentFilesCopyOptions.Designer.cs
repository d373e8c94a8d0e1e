namespace RalnoVel.TelriRex.WindowsUI
{
  partial class FormDocumentFilesCopyOptions
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.lblDestinationFolder = new System.Windows.Forms.LblLabel();
      this.bindObject = new System.Windows.Forms.BindingSource( this.components);
      this.chkCategory = new System.Windows.Forms.ChkCheckBox();
      this.chkAppendRevisionCode = new System.Windows.Forms.ChkCheckBox();
      this.pnlAppendRevisionCode = new System.Windows.Forms.Panel();
      this.ctlAppendSpaceAndSquareBrackets = new System.Windows.Forms.CtlRadioButton();
      this.ctlAppendSquareBracketsNoSpace = new System.Windows.Forms.CtlRadioButton();
      this.ctlAppendUnderscore = new System.Windows.Forms.CtlRadioButton();
      this.chkSupersedeAllExistingFiles = new System.Windows.Forms.ChkCheckBox();
      this.pnlRevisionsToCopy = new System.Windows.Forms.Panel();
      this.lblRevisionsToCopy = new System.Windows.Forms.LblLabel();
      this.ctlCurrentRevisionOnly = new System.Windows.Forms.CtlRadioButton();
      this.ctlAllRevisions = new System.Windows.Forms.CtlRadioButton();
      this.pnlWindow = new System.Windows.Forms.Panel();
      this.ctlSupersededFolder = new Dravidor.Windows.CtlFileFolderBrowser();
      this.ewiProvider = new Dravidor.Windows.Csla.ErrorWarningInformationProvider( this.components);
      this.ctlDestinationFolder = new Dravidor.Windows.CtlFileFolderBrowser();
      this.pnlMain.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.bindObject)).BeginInit();
      this.pnlAppendRevisionCode.SuspendLayout();
      this.pnlRevisionsToCopy.SuspendLayout();
      this.pnlWindow.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.ewiProvider)).BeginInit();
      this.SuspendLayout();
// 
// pnlMain
// 
      this.pnlMain.Controls.Add( this.pnlWindow);
      this.pnlMain.Padding = new System.Windows.Forms.Padding( 0, 0, 0, 6);
      this.pnlMain.Size = new System.Drawing.Size( 714, 406);
// 
// pnlBottomBaseDialog
// 
      this.pnlBottomBaseDialog.Size = new System.Drawing.Size( 714, 35);
// 
// lblDestinationFolder
// 
      this.lblDestinationFolder.AutoSize = true;
      this.lblDestinationFolder.Font = new System.Drawing.Font( "Segoe UI", 12F);
      this.lblDestinationFolder.Location = new System.Drawing.Point( 8, 9);
      this.lblDestinationFolder.Name = "lblDestinationFolder";
      this.lblDestinationFolder.Size = new System.Drawing.Size( 137, 21);
      this.lblDestinationFolder.TabIndex = 0;
      this.lblDestinationFolder.Text = "Destination folder:";
// 
// bindObject
// 
      this.bindObject.DataSource = typeof( RalnoVel.TelriRex.DocumentManagement.DocumentFilesCopyOptions);
// 
// chkCategory
// 
      this.chkCategory.AutoSize = true;
      this.chkCategory.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.bindObject, "UseCategorySubfolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.chkCategory.Location = new System.Drawing.Point( 12, 171);
      this.chkCategory.Margin = new System.Windows.Forms.Padding( 3, 15, 3, 3);
      this.chkCategory.Name = "chkCategory";
      this.chkCategory.Size = new System.Drawing.Size( 196, 19);
      this.chkCategory.TabIndex = 7;
      this.chkCategory.Text = "Copy files to Ca&tegory subfolder";
      this.chkCategory.UseVisualStyleBackColor = true;
// 
// chkAppendRevisionCode
// 
      this.chkAppendRevisionCode.AutoSize = true;
      this.chkAppendRevisionCode.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.bindObject, "AppendRevisionCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.chkAppendRevisionCode.Location = new System.Drawing.Point( 12, 0);
      this.chkAppendRevisionCode.Margin = new System.Windows.Forms.Padding( 3, 15, 3, 3);
      this.chkAppendRevisionCode.Name = "chkAppendRevisionCode";
      this.chkAppendRevisionCode.Size = new System.Drawing.Size( 210, 19);
      this.chkAppendRevisionCode.TabIndex = 0;
      this.chkAppendRevisionCode.Text = "A&ppend revision code to file name:";
      this.chkAppendRevisionCode.UseVisualStyleBackColor = true;
// 
// pnlAppendRevisionCode
// 
      this.pnlAppendRevisionCode.Controls.Add( this.ctlAppendSpaceAndSquareBrackets);
      this.pnlAppendRevisionCode.Controls.Add( this.chkAppendRevisionCode);
      this.pnlAppendRevisionCode.Controls.Add( this.ctlAppendSquareBracketsNoSpace);
      this.pnlAppendRevisionCode.Controls.Add( this.ctlAppendUnderscore);
      this.pnlAppendRevisionCode.Location = new System.Drawing.Point( 0, 208);
      this.pnlAppendRevisionCode.Margin = new System.Windows.Forms.Padding( 3, 15, 3, 3);
      this.pnlAppendRevisionCode.Name = "pnlAppendRevisionCode";
      this.pnlAppendRevisionCode.Size = new System.Drawing.Size( 538, 94);
      this.pnlAppendRevisionCode.TabIndex = 10;
// 
// ctlAppendSpaceAndSquareBrackets
// 
      this.ctlAppendSpaceAndSquareBrackets.AutoSize = true;
      this.ctlAppendSpaceAndSquareBrackets.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.bindObject, "AppendSpaceSquareBracketsRevisionCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.ctlAppendSpaceAndSquareBrackets.DataBindings.Add( new System.Windows.Forms.Binding( "Enabled", this.bindObject, "AppendRevisionCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.ctlAppendSpaceAndSquareBrackets.Enabled = false;
      this.ctlAppendSpaceAndSquareBrackets.Location = new System.Drawing.Point( 30, 47);
      this.ctlAppendSpaceAndSquareBrackets.Name = "ctlAppendSpaceAndSquareBrackets";
      this.ctlAppendSpaceAndSquareBrackets.Size = new System.Drawing.Size( 250, 19);
      this.ctlAppendSpaceAndSquareBrackets.TabIndex = 2;
      this.ctlAppendSpaceAndSquareBrackets.Text = "&Space and square brackets, e.g. 000 [A].pdf";
// 
// ctlAppendSquareBracketsNoSpace
// 
      this.ctlAppendSquareBracketsNoSpace.AutoSize = true;
      this.ctlAppendSquareBracketsNoSpace.Checked = true;
      this.ctlAppendSquareBracketsNoSpace.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.bindObject, "AppendSquareBracketsRevisionCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.ctlAppendSquareBracketsNoSpace.DataBindings.Add( new System.Windows.Forms.Binding( "Enabled", this.bindObject, "AppendRevisionCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.ctlAppendSquareBracketsNoSpace.Enabled = false;
      this.ctlAppendSquareBracketsNoSpace.Location = new System.Drawing.Point( 30, 22);
      this.ctlAppendSquareBracketsNoSpace.Name = "ctlAppendSquareBracketsNoSpace";
      this.ctlAppendSquareBracketsNoSpace.Size = new System.Drawing.Size( 191, 19);
      this.ctlAppendSquareBracketsNoSpace.TabIndex = 1;
      this.ctlAppendSquareBracketsNoSpace.TabStop = true;
      this.ctlAppendSquareBracketsNoSpace.Text = "Square &brackets, e.g. 000[A].pdf";
// 
// ctlAppendUnderscore
// 
      this.ctlAppendUnderscore.AutoSize = true;
      this.ctlAppendUnderscore.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.bindObject, "AppendUnderscoreRevisionCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.ctlAppendUnderscore.DataBindings.Add( new System.Windows.Forms.Binding( "Enabled", this.bindObject, "AppendRevisionCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.ctlAppendUnderscore.Enabled = false;
      this.ctlAppendUnderscore.Location = new System.Drawing.Point( 30, 72);
      this.ctlAppendUnderscore.Name = "ctlAppendUnderscore";
      this.ctlAppendUnderscore.Size = new System.Drawing.Size( 165, 19);
      this.ctlAppendUnderscore.TabIndex = 3;
      this.ctlAppendUnderscore.Text = "&Underscore, e.g. 000_A.pdf";
      this.ctlAppendUnderscore.UseVisualStyleBackColor = true;
// 
// chkSupersedeAllExistingFiles
// 
      this.chkSupersedeAllExistingFiles.AutoSize = true;
      this.chkSupersedeAllExistingFiles.Location = new System.Drawing.Point( 12, 93);
      this.chkSupersedeAllExistingFiles.Margin = new System.Windows.Forms.Padding( 3, 15, 3, 3);
      this.chkSupersedeAllExistingFiles.Name = "chkSupersedeAllExistingFiles";
      this.chkSupersedeAllExistingFiles.Size = new System.Drawing.Size( 522, 19);
      this.chkSupersedeAllExistingFiles.TabIndex = 3;
      this.chkSupersedeAllExistingFiles.Text = "Move e&xisting document revisions in the destination folder to the following super" +
          "seded folder:";
      this.chkSupersedeAllExistingFiles.UseVisualStyleBackColor = true;
// 
// pnlRevisionsToCopy
// 
      this.pnlRevisionsToCopy.Controls.Add( this.lblRevisionsToCopy);
      this.pnlRevisionsToCopy.Controls.Add( this.ctlCurrentRevisionOnly);
      this.pnlRevisionsToCopy.Controls.Add( this.ctlAllRevisions);
      this.pnlRevisionsToCopy.Location = new System.Drawing.Point( 0, 320);
      this.pnlRevisionsToCopy.Margin = new System.Windows.Forms.Padding( 3, 15, 3, 3);
      this.pnlRevisionsToCopy.Name = "pnlRevisionsToCopy";
      this.pnlRevisionsToCopy.Size = new System.Drawing.Size( 538, 65);
      this.pnlRevisionsToCopy.TabIndex = 11;
// 
// lblRevisionsToCopy
// 
      this.lblRevisionsToCopy.AutoSize = true;
      this.lblRevisionsToCopy.Location = new System.Drawing.Point( 9, 0);
      this.lblRevisionsToCopy.Margin = new System.Windows.Forms.Padding( 3, 15, 3, 0);
      this.lblRevisionsToCopy.Name = "lblRevisionsToCopy";
      this.lblRevisionsToCopy.Size = new System.Drawing.Size( 102, 15);
      this.lblRevisionsToCopy.TabIndex = 0;
      this.lblRevisionsToCopy.Text = "Revisions to copy:";
// 
// ctlCurrentRevisionOnly
// 
      this.ctlCurrentRevisionOnly.AutoSize = true;
      this.ctlCurrentRevisionOnly.Checked = true;
      this.ctlCurrentRevisionOnly.Location = new System.Drawing.Point( 12, 18);
      this.ctlCurrentRevisionOnly.Name = "ctlCurrentRevisionOnly";
      this.ctlCurrentRevisionOnly.Size = new System.Drawing.Size( 135, 19);
      this.ctlCurrentRevisionOnly.TabIndex = 1;
      this.ctlCurrentRevisionOnly.TabStop = true;
      this.ctlCurrentRevisionOnly.Text = "Current &revision only";
// 
// ctlAllRevisions
// 
      this.ctlAllRevisions.AutoSize = true;
      this.ctlAllRevisions.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.bindObject, "CopyAllRevisions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.ctlAllRevisions.Location = new System.Drawing.Point( 12, 43);
      this.ctlAllRevisions.Name = "ctlAllRevisions";
      this.ctlAllRevisions.Size = new System.Drawing.Size( 88, 19);
      this.ctlAllRevisions.TabIndex = 2;
      this.ctlAllRevisions.Text = "All re&visions";
      this.ctlAllRevisions.UseVisualStyleBackColor = true;
// 
// pnlWindow
// 
      this.pnlWindow.BackColor = System.Drawing.SystemColors.Window;
      this.pnlWindow.Controls.Add( this.ctlSupersededFolder);
      this.pnlWindow.Controls.Add( this.ctlDestinationFolder);
      this.pnlWindow.Controls.Add( this.lblDestinationFolder);
      this.pnlWindow.Controls.Add( this.pnlRevisionsToCopy);
      this.pnlWindow.Controls.Add( this.chkSupersedeAllExistingFiles);
      this.pnlWindow.Controls.Add( this.chkCategory);
      this.pnlWindow.Controls.Add( this.pnlAppendRevisionCode);
      this.pnlWindow.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlWindow.Location = new System.Drawing.Point( 0, 0);
      this.pnlWindow.Name = "pnlWindow";
      this.pnlWindow.Size = new System.Drawing.Size( 714, 400);
      this.pnlWindow.TabIndex = 0;
// 
// ctlSupersededFolder
// 
      this.ctlSupersededFolder.ErrorProvider = this.ewiProvider;
      this.ctlSupersededFolder.Font = new System.Drawing.Font( "Segoe UI", 9F);
      this.ctlSupersededFolder.Location = new System.Drawing.Point( 12, 115);
      this.ctlSupersededFolder.Name = "ctlSupersededFolder";
      this.ctlSupersededFolder.Size = new System.Drawing.Size( 690, 38);
      this.ctlSupersededFolder.TabIndex = 4;
      this.ctlSupersededFolder.Type = Dravidor.Windows.CtlFileFolderBrowser.FileFolderBrowserType.Folder;
// 
// ewiProvider
// 
      this.ewiProvider.ContainerControl = this;
      this.ewiProvider.DataSource = this.bindObject;
// 
// ctlDestinationFolder
// 
      this.ctlDestinationFolder.ErrorProvider = this.ewiProvider;
      this.ctlDestinationFolder.Font = new System.Drawing.Font( "Segoe UI", 9F);
      this.ctlDestinationFolder.Location = new System.Drawing.Point( 12, 33);
      this.ctlDestinationFolder.Name = "ctlDestinationFolder";
      this.ctlDestinationFolder.Size = new System.Drawing.Size( 690, 38);
      this.ctlDestinationFolder.TabIndex = 1;
      this.ctlDestinationFolder.Type = Dravidor.Windows.CtlFileFolderBrowser.FileFolderBrowserType.Folder;
// 
// FormDocumentFilesCopyOptions
// 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 714, 441);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormDocumentFilesCopyOptions";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Copy Document Files";
      this.pnlMain.ResumeLayout( false);
      ( (System.ComponentModel.ISupportInitialize)( this.bindObject)).EndInit();
      this.pnlAppendRevisionCode.ResumeLayout( false);
      this.pnlAppendRevisionCode.PerformLayout();
      this.pnlRevisionsToCopy.ResumeLayout( false);
      this.pnlRevisionsToCopy.PerformLayout();
      this.pnlWindow.ResumeLayout( false);
      this.pnlWindow.PerformLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.ewiProvider)).EndInit();
      this.ResumeLayout( false);

    }

    #endregion

    private System.Windows.Forms.LblLabel lblDestinationFolder;
    private System.Windows.Forms.ChkCheckBox chkCategory;
    private System.Windows.Forms.ChkCheckBox chkAppendRevisionCode;
    private System.Windows.Forms.Panel pnlAppendRevisionCode;
    private System.Windows.Forms.CtlRadioButton ctlAppendSquareBracketsNoSpace;
    private System.Windows.Forms.CtlRadioButton ctlAppendUnderscore;
    private System.Windows.Forms.ChkCheckBox chkSupersedeAllExistingFiles;
    private System.Windows.Forms.Panel pnlRevisionsToCopy;
    private System.Windows.Forms.LblLabel lblRevisionsToCopy;
    private System.Windows.Forms.CtlRadioButton ctlCurrentRevisionOnly;
    private System.Windows.Forms.CtlRadioButton ctlAllRevisions;
    private System.Windows.Forms.CtlRadioButton ctlAppendSpaceAndSquareBrackets;
    private System.Windows.Forms.Panel pnlWindow;
    private System.Windows.Forms.BindingSource bindObject;
    private Dravidor.Windows.Csla.ErrorWarningInformationProvider ewiProvider;
    private Dravidor.Windows.CtlFileFolderBrowser ctlDestinationFolder;
    private Dravidor.Windows.CtlFileFolderBrowser ctlSupersededFolder;
  }
}
