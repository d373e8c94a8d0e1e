namespace Dravidor.Windows
{
    partial class CtlTextBoxCaseChanger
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
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btn = new System.Windows.Forms.BtnDropDown();
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuToUpperCase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToSentenceCase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToTitleCase = new System.Windows.Forms.ToolStripMenuItem();
            this.menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn
            // 
            this.btn.BackColor = System.Drawing.Color.Transparent;
            this.btn.DropDownMenu = this.menu;
            this.btn.Image = global::Dravidor.Windows.Properties.Resources.Aa16;
            this.btn.IsLightweight = true;
            this.btn.Location = new System.Drawing.Point(0, 0);
            this.btn.Name = "btn";
            this.btn.Size = new System.Drawing.Size(23, 23);
            this.btn.TabIndex = 1;
            this.toolTip.SetToolTip(this.btn, "Change case...");
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToUpperCase,
            this.menuToSentenceCase,
            this.menuToTitleCase});
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(165, 70);
            // 
            // menuToUpperCase
            // 
            this.menuToUpperCase.Name = "menuToUpperCase";
            this.menuToUpperCase.Size = new System.Drawing.Size(164, 22);
            this.menuToUpperCase.Text = "To UPPER CASE";
            this.menuToUpperCase.Click += new System.EventHandler(this.ToUpperCase);
            // 
            // menuToSentenceCase
            // 
            this.menuToSentenceCase.Name = "menuToSentenceCase";
            this.menuToSentenceCase.Size = new System.Drawing.Size(164, 22);
            this.menuToSentenceCase.Text = "To sentence case";
            this.menuToSentenceCase.Click += new System.EventHandler(this.ToSentenceCase);
            // 
            // menuToTitleCase
            // 
            this.menuToTitleCase.Name = "menuToTitleCase";
            this.menuToTitleCase.Size = new System.Drawing.Size(164, 22);
            this.menuToTitleCase.Text = "To Title Case";
            this.menuToTitleCase.Click += new System.EventHandler(this.ToTitleCase);
            // 
            // CtlTextBoxCaseChanger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn);
            this.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Name = "CtlTextBoxCaseChanger";
            this.Size = new System.Drawing.Size(23, 23);
            this.menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem menuToUpperCase;
        private System.Windows.Forms.ToolStripMenuItem menuToSentenceCase;
        private System.Windows.Forms.ToolStripMenuItem menuToTitleCase;
        private System.Windows.Forms.BtnDropDown btn;
    }
}
