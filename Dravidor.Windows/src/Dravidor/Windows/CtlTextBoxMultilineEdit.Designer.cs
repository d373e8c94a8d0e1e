namespace Dravidor.Windows
{
    partial class CtlTextBoxMultilineEdit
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
            this.btnEditInPopUpWindow = new System.Windows.Forms.BtnButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnEditInPopUpWindow
            // 
            this.btnEditInPopUpWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnEditInPopUpWindow.Image = global::Dravidor.Windows.Properties.Resources.FloatWindow16;
            this.btnEditInPopUpWindow.IsLightweight = true;
            this.btnEditInPopUpWindow.Location = new System.Drawing.Point(0, 0);
            this.btnEditInPopUpWindow.Name = "btnEditInPopUpWindow";
            this.btnEditInPopUpWindow.Size = new System.Drawing.Size(23, 23);
            this.btnEditInPopUpWindow.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnEditInPopUpWindow, "Edit in pop-up window...");
            this.btnEditInPopUpWindow.UseVisualStyleBackColor = true;
            this.btnEditInPopUpWindow.Click += new System.EventHandler(this.EditInPopUpWindow);
            // 
            // CtlTextBoxMultilineEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnEditInPopUpWindow);
            this.Name = "CtlTextBoxMultilineEdit";
            this.Size = new System.Drawing.Size(23, 23);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BtnButton btnEditInPopUpWindow;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
