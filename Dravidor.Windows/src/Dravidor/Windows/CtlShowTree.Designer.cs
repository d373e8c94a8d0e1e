namespace Dravidor.Windows
{
    partial class CtlShowTree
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
            this.chkShowTree = new System.Windows.Forms.ChkLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // chkShowTree
            // 
            this.chkShowTree.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowTree.Image = global::Dravidor.Windows.Properties.Resources.TreeView16;
            this.chkShowTree.Location = new System.Drawing.Point(0, 0);
            this.chkShowTree.Name = "chkShowTree";
            this.chkShowTree.Size = new System.Drawing.Size(23, 23);
            this.chkShowTree.TabIndex = 0;
            this.toolTip.SetToolTip(this.chkShowTree, "Show tree view");
            this.chkShowTree.UseVisualStyleBackColor = true;
            this.chkShowTree.CheckedChanged += new System.EventHandler(this.OnShowTreeCheckedChanged);
            // 
            // CtlShowTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowTree);
            this.Name = "CtlShowTree";
            this.Size = new System.Drawing.Size(23, 23);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        public System.Windows.Forms.ChkLightweight chkShowTree;
    }
}
