namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDocumentCollectionTypePropertiesEdit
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnMoveDown = new System.Windows.Forms.BtnLightweight();
            this.btnMoveUp = new System.Windows.Forms.BtnLightweight();
            this.btnAdd = new System.Windows.Forms.BtnLightweight();
            this.btnRemove = new System.Windows.Forms.BtnLightweight();
            this.pnlProperties = new System.Windows.Forms.Panel();
            this.pnlPropertiesGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.Grid();
            this.pnlPropertiesTop = new System.Windows.Forms.Panel();
            this.lblSpacer = new System.Windows.Forms.LblLabel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.bindProperties = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlProperties.SuspendLayout();
            this.pnlPropertiesGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlPropertiesTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMoveDown.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowDown16;
            this.btnMoveDown.IsLightweight = true;
            this.btnMoveDown.Location = new System.Drawing.Point(81, 0);
            this.btnMoveDown.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(23, 23);
            this.btnMoveDown.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnMoveDown, "Move down (Ctrl + Down)");
            this.btnMoveDown.Click += new System.EventHandler(this.MoveDown);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMoveUp.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowUp16;
            this.btnMoveUp.IsLightweight = true;
            this.btnMoveUp.Location = new System.Drawing.Point(58, 0);
            this.btnMoveUp.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(23, 23);
            this.btnMoveUp.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnMoveUp, "Move up (Ctrl + Up)");
            this.btnMoveUp.Click += new System.EventHandler(this.MoveUp);
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAdd.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
            this.btnAdd.IsLightweight = true;
            this.btnAdd.Location = new System.Drawing.Point(6, 0);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(23, 23);
            this.btnAdd.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnAdd, "Add property...");
            this.btnAdd.Click += new System.EventHandler(this.AddNew);
            // 
            // btnRemove
            // 
            this.btnRemove.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRemove.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnRemove.IsLightweight = true;
            this.btnRemove.Location = new System.Drawing.Point(29, 0);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(23, 23);
            this.btnRemove.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnRemove, "Remove property");
            this.btnRemove.Click += new System.EventHandler(this.Remove);
            // 
            // pnlProperties
            // 
            this.pnlProperties.Controls.Add(this.pnlPropertiesGrid);
            this.pnlProperties.Controls.Add(this.pnlPropertiesTop);
            this.pnlProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProperties.Location = new System.Drawing.Point(0, 0);
            this.pnlProperties.Name = "pnlProperties";
            this.pnlProperties.Size = new System.Drawing.Size(480, 360);
            this.pnlProperties.TabIndex = 1;
            // 
            // pnlPropertiesGrid
            // 
            this.pnlPropertiesGrid.Controls.Add(this.grid);
            this.pnlPropertiesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPropertiesGrid.Location = new System.Drawing.Point(0, 23);
            this.pnlPropertiesGrid.Name = "pnlPropertiesGrid";
            this.pnlPropertiesGrid.Padding = new System.Windows.Forms.Padding(6, 3, 6, 0);
            this.pnlPropertiesGrid.Size = new System.Drawing.Size(480, 337);
            this.pnlPropertiesGrid.TabIndex = 1;
            // 
            // grid
            // 
            this.grid.AllowUserToOrderColumns = false;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(6, 3);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.ReadOnly = false;
            this.grid.Size = new System.Drawing.Size(468, 334);
            this.grid.TabIndex = 1;
            // 
            // pnlPropertiesTop
            // 
            this.pnlPropertiesTop.Controls.Add(this.btnMoveDown);
            this.pnlPropertiesTop.Controls.Add(this.btnMoveUp);
            this.pnlPropertiesTop.Controls.Add(this.lblSpacer);
            this.pnlPropertiesTop.Controls.Add(this.btnRemove);
            this.pnlPropertiesTop.Controls.Add(this.btnAdd);
            this.pnlPropertiesTop.Controls.Add(this.searchBox);
            this.pnlPropertiesTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPropertiesTop.Location = new System.Drawing.Point(0, 0);
            this.pnlPropertiesTop.Name = "pnlPropertiesTop";
            this.pnlPropertiesTop.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlPropertiesTop.Size = new System.Drawing.Size(480, 23);
            this.pnlPropertiesTop.TabIndex = 0;
            // 
            // lblSpacer
            // 
            this.lblSpacer.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer.Location = new System.Drawing.Point(52, 0);
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer.TabIndex = 2;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(244, 0);
            this.searchBox.Margin = new System.Windows.Forms.Padding(3, 6, 12, 3);
            this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 10;
            // 
            // bindProperties
            // 
            this.bindProperties.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentCollectionTypeProperty);
            // 
            // CtlDocumentCollectionTypePropertiesEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProperties);
            this.Name = "CtlDocumentCollectionTypePropertiesEdit";
            this.Size = new System.Drawing.Size(480, 360);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pnlProperties.ResumeLayout(false);
            this.pnlPropertiesGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlPropertiesTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindProperties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDataType;
        private System.Windows.Forms.ToolStripMenuItem menuAdd;
        private System.Windows.Forms.ToolStripMenuItem menuRemove;
        private System.Windows.Forms.ToolStripItem separator1;
        private System.Windows.Forms.ToolStripMenuItem menuMoveUp;
        private System.Windows.Forms.ToolStripMenuItem menuMoveDown;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolTip toolTip;

        TelriRex.Business.DocumentCollectionTypeProperties m_properties          = null;
        Dravidor.Business.FilterableBindingList<TelriRex.Business.DocumentCollectionTypeProperty> m_filterSearchBox = null;
        private System.Windows.Forms.Panel pnlProperties;
        private System.Windows.Forms.Panel pnlPropertiesGrid;
        private Dravidor.Windows.Grid grid;
        private System.Windows.Forms.Panel pnlPropertiesTop;
        private System.Windows.Forms.BtnLightweight btnMoveDown;
        private System.Windows.Forms.BtnLightweight btnMoveUp;
        public  System.Windows.Forms.BindingSource bindProperties;
        private Dravidor.Windows.SearchBox searchBox;
        private System.Windows.Forms.LblLabel lblSpacer;
        private System.Windows.Forms.BtnLightweight btnRemove;
        private System.Windows.Forms.BtnLightweight btnAdd;
    }
}
