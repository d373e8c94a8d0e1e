namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlPropertyFormatPart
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
            this.lblPrefixValueSuffix = new System.Windows.Forms.LblLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnMenu = new System.Windows.Forms.BtnDropDown();
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMain.SuspendLayout();
            this.menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrefixValueSuffix
            // 
            this.lblPrefixValueSuffix.AutoSize = true;
            this.lblPrefixValueSuffix.Location = new System.Drawing.Point(0, 3);
            this.lblPrefixValueSuffix.Name = "lblPrefixValueSuffix";
            this.lblPrefixValueSuffix.Size = new System.Drawing.Size(0, 15);
            this.lblPrefixValueSuffix.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMain.Controls.Add(this.btnMenu);
            this.pnlMain.Controls.Add(this.lblPrefixValueSuffix);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(1, 1);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(38, 21);
            this.pnlMain.TabIndex = 1;
            // 
            // btnMenu
            // 
            this.btnMenu.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMenu.DropDownMenu = this.menu;
            this.btnMenu.DropDownMenuAlignRight = true;
            this.btnMenu.IsDropDownButtonVisible = true;
            this.btnMenu.IsLightweight = true;
            this.btnMenu.Location = new System.Drawing.Point(23, 0);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(15, 21);
            this.btnMenu.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnMenu, "Show menu");
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEdit,
            this.menuDelete,
            this.menu_0,
            this.menuMoveUp,
            this.menuMoveDown});
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(133, 98);
            // 
            // menuEdit
            // 
            this.menuEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(132, 22);
            this.menuEdit.Text = "Edit";
            // 
            // menuDelete
            // 
            this.menuDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Size = new System.Drawing.Size(132, 22);
            this.menuDelete.Text = "Delete";
            // 
            // menu_0
            // 
            this.menu_0.Name = "menu_0";
            this.menu_0.Size = new System.Drawing.Size(129, 6);
            // 
            // menuMoveUp
            // 
            this.menuMoveUp.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowLeft16;
            this.menuMoveUp.Name = "menuMoveUp";
            this.menuMoveUp.Size = new System.Drawing.Size(132, 22);
            this.menuMoveUp.Text = "Move left";
            // 
            // menuMoveDown
            // 
            this.menuMoveDown.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowRight16;
            this.menuMoveDown.Name = "menuMoveDown";
            this.menuMoveDown.Size = new System.Drawing.Size(132, 22);
            this.menuMoveDown.Text = "Move right";
            // 
            // CtlPropertyFormatPart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.pnlMain);
            this.Name = "CtlPropertyFormatPart";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(40, 23);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.LblLabel lblPrefixValueSuffix;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.BtnDropDown btnMenu;
        private System.Windows.Forms.ContextMenuStrip menu;
        public System.Windows.Forms.ToolStripMenuItem menuEdit;
        public System.Windows.Forms.ToolStripMenuItem menuDelete;
        private System.Windows.Forms.ToolStripSeparator menu_0;
        public System.Windows.Forms.ToolStripMenuItem menuMoveUp;
        public System.Windows.Forms.ToolStripMenuItem menuMoveDown;

    }
}
