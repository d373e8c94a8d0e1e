namespace Dravidor.Windows
{
    partial class CtlDetailsPaneMenu
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btn = new System.Windows.Forms.BtnDropDown();
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuShowOnRight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShowOnBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFloatWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn
            // 
            this.btn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn.DropDownMenu = this.menu;
            this.btn.DropDownMenuAlignRight = true;
            this.btn.Image = Properties.Resources.PaneDetailsRight16;
            this.btn.IsLightweight = true;
            this.btn.Location = new System.Drawing.Point(0, 0);
            this.btn.Name = "btn";
            this.btn.Size = new System.Drawing.Size(23, 23);
            this.btn.TabIndex = 0;
            this.toolTip.SetToolTip(this.btn, "Details pane...");
            this.btn.UseVisualStyleBackColor = true;
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuShowOnRight,
            this.menuShowOnBottom,
            this.menuFloatWindow});
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(199, 70);
            this.menu.Opening += new System.ComponentModel.CancelEventHandler(this.OnMenuOpening);
            // 
            // menuShowOnRight
            // 
            this.menuShowOnRight.CheckOnClick = true;
            this.menuShowOnRight.Image = Properties.Resources.PaneDetailsRight16;
            this.menuShowOnRight.Name = "menuShowOnRight";
            this.menuShowOnRight.Size = new System.Drawing.Size(198, 22);
            this.menuShowOnRight.Text = "Details pane on right";
            this.menuShowOnRight.Click += new System.EventHandler(this.ShowOnRight);
            // 
            // menuShowOnBottom
            // 
            this.menuShowOnBottom.CheckOnClick = true;
            this.menuShowOnBottom.Image = Properties.Resources.PaneDetailsBottom16;
            this.menuShowOnBottom.Name = "menuShowOnBottom";
            this.menuShowOnBottom.Size = new System.Drawing.Size(198, 22);
            this.menuShowOnBottom.Text = "Details pane on bottom";
            this.menuShowOnBottom.Click += new System.EventHandler(this.ShowOnBottom);
            // 
            // menuFloatWindow
            // 
            this.menuFloatWindow.CheckOnClick = true;
            this.menuFloatWindow.Image = Properties.Resources.FloatWindow16;
            this.menuFloatWindow.Name = "menuFloatWindow";
            this.menuFloatWindow.Size = new System.Drawing.Size(198, 22);
            this.menuFloatWindow.Text = "Float details in window";
            this.menuFloatWindow.Click += new System.EventHandler(this.FloatWindow);
            // 
            // CtlDetailsPaneMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn);
            this.Name = "CtlDetailsPaneMenu";
            this.Size = new System.Drawing.Size(23, 23);
            this.menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.BtnDropDown btn;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem menuShowOnRight;
        private System.Windows.Forms.ToolStripMenuItem menuShowOnBottom;
        private System.Windows.Forms.ToolStripMenuItem menuFloatWindow;
    }
}
