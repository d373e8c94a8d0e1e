namespace RalnoVel.TelriRex.WindowsUI;
partial class CtlRecentEmailBox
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
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region "Component Designer generated code"

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        lnkItem = new System.Windows.Forms.LnkLabel();
        menu = new System.Windows.Forms.ContextMenuStrip(components);
        menuShowEmailBox = new System.Windows.Forms.ToolStripMenuItem();
        menuEditEmailBox = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        menuRemoveFromList = new System.Windows.Forms.ToolStripMenuItem();
        toolTip = new System.Windows.Forms.ToolTip(components);
        lnkOwner = new System.Windows.Forms.LnkLabel();
        chkPin = new System.Windows.Forms.ChkPin();
        pnlTop = new System.Windows.Forms.Panel();
        btnToggleInfo = new System.Windows.Forms.BtnButton();
        pnlInfo = new System.Windows.Forms.Panel();
        lnkFolderPath = new System.Windows.Forms.LnkLabel();
        lblDocuments = new System.Windows.Forms.LblLabel();
        menu.SuspendLayout();
        pnlTop.SuspendLayout();
        pnlInfo.SuspendLayout();
        SuspendLayout();
        // 
        // lnkItem
        // 
        lnkItem.AutoEllipsis = true;
        lnkItem.ContextMenuStrip = menu;
        lnkItem.Dock = System.Windows.Forms.DockStyle.Fill;
        lnkItem.Location = new System.Drawing.Point(23, 0);
        lnkItem.Name = "lnkItem";
        lnkItem.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
        lnkItem.Size = new System.Drawing.Size(258, 23);
        lnkItem.TabIndex = 1;
        lnkItem.TabStop = true;
        lnkItem.Text = "(Item)";
        toolTip.SetToolTip(lnkItem, "View email list");
        lnkItem.LinkClicked += OnLinkClicked;
        // 
        // menu
        // 
        menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuShowEmailBox, menuEditEmailBox, toolStripSeparator1, menuRemoveFromList });
        menu.Name = "menu";
        menu.Size = new System.Drawing.Size(208, 76);
        // 
        // menuShowEmailBox
        // 
        menuShowEmailBox.Image = Properties.Resources.GridView16;
        menuShowEmailBox.Name = "menuShowEmailBox";
        menuShowEmailBox.Size = new System.Drawing.Size(207, 22);
        menuShowEmailBox.Text = "View document list";
        menuShowEmailBox.Click += ShowEmailBoxStartPage;
        // 
        // menuEditEmailBox
        // 
        menuEditEmailBox.Image = Properties.Resources.Edit16;
        menuEditEmailBox.Name = "menuEditEmailBox";
        menuEditEmailBox.Size = new System.Drawing.Size(207, 22);
        menuEditEmailBox.Text = "Edit document collection";
        menuEditEmailBox.Click += EditEmailBox;
        // 
        // toolStripSeparator1
        // 
        toolStripSeparator1.Name = "toolStripSeparator1";
        toolStripSeparator1.Size = new System.Drawing.Size(204, 6);
        // 
        // menuRemoveFromList
        // 
        menuRemoveFromList.Name = "menuRemoveFromList";
        menuRemoveFromList.Size = new System.Drawing.Size(207, 22);
        menuRemoveFromList.Text = "Remove from list";
        menuRemoveFromList.Click += RemoveFromList;
        // 
        // lnkOwner
        // 
        lnkOwner.AutoEllipsis = true;
        lnkOwner.Dock = System.Windows.Forms.DockStyle.Top;
        lnkOwner.Location = new System.Drawing.Point(23, 18);
        lnkOwner.Name = "lnkOwner";
        lnkOwner.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
        lnkOwner.Size = new System.Drawing.Size(258, 18);
        lnkOwner.TabIndex = 1;
        lnkOwner.TabStop = true;
        lnkOwner.Text = "(Owner)";
        toolTip.SetToolTip(lnkOwner, "Owner");
        lnkOwner.LinkClicked += OnOwnerLinkClicked;
        // 
        // chkPin
        // 
        chkPin.Appearance = System.Windows.Forms.Appearance.Button;
        chkPin.Dock = System.Windows.Forms.DockStyle.Left;
        chkPin.Image = null;
        chkPin.Location = new System.Drawing.Point(0, 0);
        chkPin.Name = "chkPin";
        chkPin.Size = new System.Drawing.Size(23, 23);
        chkPin.TabIndex = 0;
        chkPin.UseVisualStyleBackColor = true;
        chkPin.CheckedChanged += OnPinCheckedChanged;
        // 
        // pnlTop
        // 
        pnlTop.Controls.Add(lnkItem);
        pnlTop.Controls.Add(btnToggleInfo);
        pnlTop.Controls.Add(chkPin);
        pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
        pnlTop.Location = new System.Drawing.Point(0, 0);
        pnlTop.Name = "pnlTop";
        pnlTop.Size = new System.Drawing.Size(304, 23);
        pnlTop.TabIndex = 0;
        // 
        // btnToggleInfo
        // 
        btnToggleInfo.Dock = System.Windows.Forms.DockStyle.Right;
        btnToggleInfo.Image = Properties.Resources.Expand16;
        btnToggleInfo.IsLightweight = true;
        btnToggleInfo.Location = new System.Drawing.Point(281, 0);
        btnToggleInfo.Name = "btnToggleInfo";
        btnToggleInfo.Size = new System.Drawing.Size(23, 23);
        btnToggleInfo.TabIndex = 2;
        btnToggleInfo.UseVisualStyleBackColor = true;
        btnToggleInfo.Click += ToggleInfo;
        // 
        // pnlInfo
        // 
        pnlInfo.Controls.Add(lnkFolderPath);
        pnlInfo.Controls.Add(lnkOwner);
        pnlInfo.Controls.Add(lblDocuments);
        pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
        pnlInfo.Location = new System.Drawing.Point(0, 23);
        pnlInfo.Name = "pnlInfo";
        pnlInfo.Padding = new System.Windows.Forms.Padding(23, 0, 23, 0);
        pnlInfo.Size = new System.Drawing.Size(304, 57);
        pnlInfo.TabIndex = 1;
        pnlInfo.Visible = false;
        // 
        // lnkFolderPath
        // 
        lnkFolderPath.AutoEllipsis = true;
        lnkFolderPath.Dock = System.Windows.Forms.DockStyle.Top;
        lnkFolderPath.Location = new System.Drawing.Point(23, 36);
        lnkFolderPath.Name = "lnkFolderPath";
        lnkFolderPath.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
        lnkFolderPath.Size = new System.Drawing.Size(258, 18);
        lnkFolderPath.TabIndex = 2;
        lnkFolderPath.TabStop = true;
        lnkFolderPath.Text = "(Folder)";
        lnkFolderPath.LinkClicked += OnFolderPathLinkClicked;
        // 
        // lblDocuments
        // 
        lblDocuments.Dock = System.Windows.Forms.DockStyle.Top;
        lblDocuments.Location = new System.Drawing.Point(23, 0);
        lblDocuments.Name = "lblDocuments";
        lblDocuments.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
        lblDocuments.Size = new System.Drawing.Size(258, 18);
        lblDocuments.TabIndex = 0;
        lblDocuments.Text = "(Documents)";
        // 
        // CtlRecentEmailBox
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(pnlInfo);
        Controls.Add(pnlTop);
        Name = "CtlRecentEmailBox";
        Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
        Size = new System.Drawing.Size(304, 27);
        menu.ResumeLayout(false);
        pnlTop.ResumeLayout(false);
        pnlInfo.ResumeLayout(false);
        ResumeLayout(false);
    }
    #endregion

    public System.Windows.Forms.LnkLabel lnkItem;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.ChkPin chkPin;
    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.ContextMenuStrip menu;
    private System.Windows.Forms.ToolStripMenuItem menuShowEmailBox;
    private System.Windows.Forms.ToolStripMenuItem menuEditEmailBox;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem menuRemoveFromList;
    private System.Windows.Forms.BtnButton btnToggleInfo;
    private System.Windows.Forms.Panel pnlInfo;
    private System.Windows.Forms.LnkLabel lnkFolderPath;
    private System.Windows.Forms.LblLabel lblDocuments;
    private System.Windows.Forms.LnkLabel lnkOwner;
}
