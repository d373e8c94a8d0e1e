namespace RalnoVel.TelriRex.WindowsUI;

partial class CtlRecentDocumentCollection
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
        if ( disposing && ( components != null ) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.lnkItem = new System.Windows.Forms.LnkLabel();
        this.menu = new System.Windows.Forms.ContextMenuStrip( this.components );
        this.menuShowDocumentCollection = new System.Windows.Forms.ToolStripMenuItem();
        this.menuEditDocumentCollection = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.menuRemoveFromList = new System.Windows.Forms.ToolStripMenuItem();
        this.toolTip = new System.Windows.Forms.ToolTip( this.components );
        this.lnkOwner = new System.Windows.Forms.LnkLabel();
        this.chkPin = new System.Windows.Forms.ChkPin();
        this.pnlTop = new System.Windows.Forms.Panel();
        this.btnToggleInfo = new System.Windows.Forms.BtnButton();
        this.pnlInfo = new System.Windows.Forms.Panel();
        this.lnkFolderPath = new System.Windows.Forms.LnkLabel();
        this.lblDocuments = new System.Windows.Forms.LblLabel();
        this.menu.SuspendLayout();
        this.pnlTop.SuspendLayout();
        this.pnlInfo.SuspendLayout();
        this.SuspendLayout();
        // 
        // lnkItem
        // 
        this.lnkItem.AutoEllipsis = true;
        this.lnkItem.ContextMenuStrip = this.menu;
        this.lnkItem.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lnkItem.Location = new System.Drawing.Point( 23, 0 );
        this.lnkItem.Name = "lnkItem";
        this.lnkItem.Padding = new System.Windows.Forms.Padding( 0, 4, 0, 0 );
        this.lnkItem.Size = new System.Drawing.Size( 258, 23 );
        this.lnkItem.TabIndex = 1;
        this.lnkItem.TabStop = true;
        this.lnkItem.Text = "(Item)";
        this.toolTip.SetToolTip( this.lnkItem, "View document collection" );
        this.lnkItem.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.OnLinkClicked );
        // 
        // menu
        // 
        this.menu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
        this.menuShowDocumentCollection,
        this.menuEditDocumentCollection,
        this.toolStripSeparator1,
        this.menuRemoveFromList} );
        this.menu.Name = "menu";
        this.menu.Size = new System.Drawing.Size( 208, 76 );
        // 
        // menuShowDocumentCollection
        // 
        this.menuShowDocumentCollection.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.GridView16;
        this.menuShowDocumentCollection.Name = "menuShowDocumentCollection";
        this.menuShowDocumentCollection.Size = new System.Drawing.Size( 207, 22 );
        this.menuShowDocumentCollection.Text = "View document list";
        this.menuShowDocumentCollection.Click += new System.EventHandler( this.ShowDocumentCollectionStartPage );
        // 
        // menuEditDocumentCollection
        // 
        this.menuEditDocumentCollection.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
        this.menuEditDocumentCollection.Name = "menuEditDocumentCollection";
        this.menuEditDocumentCollection.Size = new System.Drawing.Size( 207, 22 );
        this.menuEditDocumentCollection.Text = "Edit document collection";
        this.menuEditDocumentCollection.Click += new System.EventHandler( this.EditDocumentCollection );
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size( 204, 6 );
        // 
        // menuRemoveFromList
        // 
        this.menuRemoveFromList.Name = "menuRemoveFromList";
        this.menuRemoveFromList.Size = new System.Drawing.Size( 207, 22 );
        this.menuRemoveFromList.Text = "Remove from list";
        this.menuRemoveFromList.Click += new System.EventHandler( this.RemoveFromList );
        // 
        // lnkOwner
        // 
        this.lnkOwner.AutoEllipsis = true;
        this.lnkOwner.Dock = System.Windows.Forms.DockStyle.Top;
        this.lnkOwner.Location = new System.Drawing.Point( 23, 18 );
        this.lnkOwner.Name = "lnkOwner";
        this.lnkOwner.Padding = new System.Windows.Forms.Padding( 0, 3, 0, 0 );
        this.lnkOwner.Size = new System.Drawing.Size( 258, 18 );
        this.lnkOwner.TabIndex = 1;
        this.lnkOwner.TabStop = true;
        this.lnkOwner.Text = "(Owner)";
        this.toolTip.SetToolTip( this.lnkOwner, "Owner" );
        this.lnkOwner.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.OnOwnerLinkClicked );
        // 
        // chkPin
        // 
        this.chkPin.Appearance = System.Windows.Forms.Appearance.Button;
        this.chkPin.Dock = System.Windows.Forms.DockStyle.Left;
        this.chkPin.Image = null;
        this.chkPin.Location = new System.Drawing.Point( 0, 0 );
        this.chkPin.Name = "chkPin";
        this.chkPin.Size = new System.Drawing.Size( 23, 23 );
        this.chkPin.TabIndex = 0;
        this.chkPin.UseVisualStyleBackColor = true;
        this.chkPin.CheckedChanged += new System.EventHandler( this.OnPinCheckedChanged );
        // 
        // pnlTop
        // 
        this.pnlTop.Controls.Add( this.lnkItem );
        this.pnlTop.Controls.Add( this.btnToggleInfo );
        this.pnlTop.Controls.Add( this.chkPin );
        this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlTop.Location = new System.Drawing.Point( 0, 0 );
        this.pnlTop.Name = "pnlTop";
        this.pnlTop.Size = new System.Drawing.Size( 304, 23 );
        this.pnlTop.TabIndex = 0;
        // 
        // btnToggleInfo
        // 
        this.btnToggleInfo.Dock = System.Windows.Forms.DockStyle.Right;
        this.btnToggleInfo.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Expand16;
        this.btnToggleInfo.IsLightweight = true;
        this.btnToggleInfo.Location = new System.Drawing.Point( 281, 0 );
        this.btnToggleInfo.Name = "btnToggleInfo";
        this.btnToggleInfo.Size = new System.Drawing.Size( 23, 23 );
        this.btnToggleInfo.TabIndex = 2;
        this.btnToggleInfo.UseVisualStyleBackColor = true;
        this.btnToggleInfo.Click += new System.EventHandler( this.ToggleInfo );
        // 
        // pnlInfo
        // 
        this.pnlInfo.Controls.Add( this.lnkFolderPath );
        this.pnlInfo.Controls.Add( this.lnkOwner );
        this.pnlInfo.Controls.Add( this.lblDocuments );
        this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlInfo.Location = new System.Drawing.Point( 0, 23 );
        this.pnlInfo.Name = "pnlInfo";
        this.pnlInfo.Padding = new System.Windows.Forms.Padding( 23, 0, 23, 0 );
        this.pnlInfo.Size = new System.Drawing.Size( 304, 57 );
        this.pnlInfo.TabIndex = 1;
        this.pnlInfo.Visible = false;
        // 
        // lnkFolderPath
        // 
        this.lnkFolderPath.AutoEllipsis = true;
        this.lnkFolderPath.Dock = System.Windows.Forms.DockStyle.Top;
        this.lnkFolderPath.Location = new System.Drawing.Point( 23, 36 );
        this.lnkFolderPath.Name = "lnkFolderPath";
        this.lnkFolderPath.Padding = new System.Windows.Forms.Padding( 0, 3, 0, 0 );
        this.lnkFolderPath.Size = new System.Drawing.Size( 258, 18 );
        this.lnkFolderPath.TabIndex = 2;
        this.lnkFolderPath.TabStop = true;
        this.lnkFolderPath.Text = "(Folder)";
        this.lnkFolderPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.OnFolderPathLinkClicked );
        // 
        // lblDocuments
        // 
        this.lblDocuments.Dock = System.Windows.Forms.DockStyle.Top;
        this.lblDocuments.Location = new System.Drawing.Point( 23, 0 );
        this.lblDocuments.Name = "lblDocuments";
        this.lblDocuments.Padding = new System.Windows.Forms.Padding( 0, 3, 0, 0 );
        this.lblDocuments.Size = new System.Drawing.Size( 258, 18 );
        this.lblDocuments.TabIndex = 0;
        this.lblDocuments.Text = "(Documents)";
        // 
        // CtlRecentDocumentCollection
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add( this.pnlInfo );
        this.Controls.Add( this.pnlTop );
        this.Name = "CtlRecentDocumentCollection";
        this.Padding = new System.Windows.Forms.Padding( 0, 0, 0, 4 );
        this.Size = new System.Drawing.Size( 304, 27 );
        this.menu.ResumeLayout( false );
        this.pnlTop.ResumeLayout( false );
        this.pnlInfo.ResumeLayout( false );
        this.ResumeLayout( false );
    }

    #endregion

    public System.Windows.Forms.LnkLabel lnkItem;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.ChkPin chkPin;
    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.ContextMenuStrip menu;
    private System.Windows.Forms.ToolStripMenuItem menuShowDocumentCollection;
    private System.Windows.Forms.ToolStripMenuItem menuEditDocumentCollection;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem menuRemoveFromList;
    private System.Windows.Forms.BtnButton btnToggleInfo;
    private System.Windows.Forms.Panel pnlInfo;
    private System.Windows.Forms.LnkLabel lnkFolderPath;
    private System.Windows.Forms.LblLabel lblDocuments;
    private System.Windows.Forms.LnkLabel lnkOwner;
}
