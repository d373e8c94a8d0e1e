namespace RalnoVel.TelriRex.AutoCAD
{
    partial class FormDrawingReNumberMultiple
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
            this.ewiProvider = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
            this.txtNewNumber = new System.Windows.Forms.TxtTextBox();
            this.grid = new Dravidor.Windows.GridSelectable();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.lblNewNumber = new System.Windows.Forms.LblLabel();
            this.ctlDrawingNameFormat = new RalnoVel.TelriRex.WindowsUI.Controls.CtlDrawingNameFormat();
            this.btnNumber = new System.Windows.Forms.BtnLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menuNumber = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuSelectAnExistingDrawingNumberToFollow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGenerateNewNumbers = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.menuNumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingsToReNumber);
            this.bindList.CurrentItemChanged += new System.EventHandler(this.OnBindListCurrentItemChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnNumber);
            this.pnlMain.Controls.Add(this.ctlDrawingNameFormat);
            this.pnlMain.Controls.Add(this.lblNewNumber);
            this.pnlMain.Controls.Add(this.txtNewNumber);
            this.pnlMain.Controls.Add(this.searchBox);
            this.pnlMain.Controls.Add(this.grid);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            // 
            // ewiProvider
            // 
            this.ewiProvider.ContainerControl = this;
            this.ewiProvider.DataSource = this.bindList;
            // 
            // txtNewNumber
            // 
            this.txtNewNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtNewNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindList, "NewNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ewiProvider.SetIconPadding(this.txtNewNumber, 23);
            this.txtNewNumber.Location = new System.Drawing.Point(153, 582);
            this.txtNewNumber.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtNewNumber.MaxLength = 50;
            this.txtNewNumber.Name = "txtNewNumber";
            this.txtNewNumber.Size = new System.Drawing.Size(400, 23);
            this.txtNewNumber.TabIndex = 3;
            this.txtNewNumber.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnNewNumberKeyUp);
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Location = new System.Drawing.Point(12, 38);
            this.grid.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(940, 538);
            this.grid.TabIndex = 1;
            // 
            // searchBox
            // 
            this.searchBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Location = new System.Drawing.Point(722, 12);
            this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 0;
            // 
            // lblNewNumber
            // 
            this.lblNewNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNewNumber.AutoSize = true;
            this.lblNewNumber.Location = new System.Drawing.Point(9, 585);
            this.lblNewNumber.Name = "lblNewNumber";
            this.lblNewNumber.Size = new System.Drawing.Size(79, 15);
            this.lblNewNumber.TabIndex = 2;
            this.lblNewNumber.Text = "New number:";
            // 
            // ctlDrawingNameFormat
            // 
            this.ctlDrawingNameFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ctlDrawingNameFormat.Location = new System.Drawing.Point(6, 611);
            this.ctlDrawingNameFormat.Name = "ctlDrawingNameFormat";
            this.ctlDrawingNameFormat.NameFormat = "";
            this.ctlDrawingNameFormat.Size = new System.Drawing.Size(766, 23);
            this.ctlDrawingNameFormat.TabIndex = 5;
            this.ctlDrawingNameFormat.TxtNameFormatLocationX = 147;
            // 
            // btnNumber
            // 
            this.btnNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNumber.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Number16;
            this.btnNumber.IsLightweight = true;
            this.btnNumber.Location = new System.Drawing.Point(553, 582);
            this.btnNumber.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnNumber.Name = "btnNumber";
            this.btnNumber.Size = new System.Drawing.Size(23, 23);
            this.btnNumber.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnNumber, "Number...");
            this.btnNumber.Click += new System.EventHandler(this.ShowMenuNumber);
            // 
            // menuNumber
            // 
            this.menuNumber.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSelectAnExistingDrawingNumberToFollow,
            this.menuGenerateNewNumbers});
            this.menuNumber.Name = "menuNumber";
            this.menuNumber.Size = new System.Drawing.Size(306, 48);
            // 
            // menuSelectAnExistingDrawingNumberToFollow
            // 
            this.menuSelectAnExistingDrawingNumberToFollow.Name = "menuSelectAnExistingDrawingNumberToFollow";
            this.menuSelectAnExistingDrawingNumberToFollow.Size = new System.Drawing.Size(305, 22);
            this.menuSelectAnExistingDrawingNumberToFollow.Text = "Select an existing drawing number to follow";
            this.menuSelectAnExistingDrawingNumberToFollow.Click += new System.EventHandler(this.SelectAnExistingDrawingNumberToFollow);
            // 
            // menuGenerateNewNumbers
            // 
            this.menuGenerateNewNumbers.Name = "menuGenerateNewNumbers";
            this.menuGenerateNewNumbers.Size = new System.Drawing.Size(305, 22);
            this.menuGenerateNewNumbers.Text = "Generate new numbers";
            this.menuGenerateNewNumbers.Click += new System.EventHandler(this.GenerateNewNumbers);
            // 
            // FormDrawingReNumberMultiple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormDrawingReNumberMultiple";
            this.Text = "Re-number Multiple Drawings";
            this.Controls.SetChildIndex(this.pnlBottomBaseDialog, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.menuNumber.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.DataGridViewAutoFilterStringColumn colNewNumber;
        private System.Windows.Forms.DataGridViewAutoFilterStringColumn colDrawingNameFormat;
        private System.Windows.Forms.DataGridViewAutoFilterStringColumn colNewFileName;
        private System.Windows.Forms.DataGridViewAutoFilterStringColumn colNumber;
        private System.Windows.Forms.DataGridViewAutoFilterStringColumn colDwgFileName;
        private Dravidor.Windows.GridSelectable grid;
        private Dravidor.Windows.SearchBox searchBox;
        private System.Windows.Forms.LblLabel lblNewNumber;
        private System.Windows.Forms.TxtTextBox txtNewNumber;
        private RalnoVel.TelriRex.WindowsUI.Controls.CtlDrawingNameFormat ctlDrawingNameFormat;
        private System.Windows.Forms.BtnLightweight btnNumber;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip menuNumber;
        private System.Windows.Forms.ToolStripMenuItem menuSelectAnExistingDrawingNumberToFollow;
        private System.Windows.Forms.ToolStripMenuItem menuGenerateNewNumbers;
        private Dravidor.Windows.Csla.ErrorWarningInformationProvider ewiProvider;
    }
}
