namespace RalnoVel.TelriRex.WindowsUI.Welcome {
	partial class PageBase {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.bindObject = new System.Windows.Forms.BindingSource(this.components);
            this.pnlBlurb = new System.Windows.Forms.Panel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.ewiObject = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBlurb
            // 
            this.pnlBlurb.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBlurb.Location = new System.Drawing.Point(0, 0);
            this.pnlBlurb.Name = "pnlBlurb";
            this.pnlBlurb.Size = new System.Drawing.Size(640, 81);
            this.pnlBlurb.TabIndex = 0;
            // 
            // pnlContent
            // 
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 81);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(640, 319);
            this.pnlContent.TabIndex = 1;
            // 
            // ewiObject
            // 
            this.ewiObject.ContainerControl = this;
            this.ewiObject.DataSource = this.bindObject;
            // 
            // PageBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlBlurb);
            this.Name = "PageBase";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		protected System.Windows.Forms.BindingSource bindObject;
		protected System.Windows.Forms.Panel pnlContent;
		protected System.Windows.Forms.Panel pnlBlurb;
		protected Dravidor.Windows.Csla.ErrorWarningInformationProvider ewiObject;
	}
}
