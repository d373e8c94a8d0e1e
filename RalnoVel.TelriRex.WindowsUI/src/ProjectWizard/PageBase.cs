using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI.ProjectWizard
{
	/// <summary>
	/// Base of the pages of the project wizard (FormProjectWizard): a blurb panel on top of the
	/// content panel, and the binding source with its error provider that each page binds to the
	/// wizard's project, as the pages of the welcome wizard have.
	/// </summary>
	public class PageBase : Dravidor.Windows.Base.WizardPage
	{
		protected BindingSource bindObject;
		protected Panel pnlContent;
		protected Panel pnlBlurb;
		protected Dravidor.Windows.Csla.ErrorWarningInformationProvider ewiObject;
		private IContainer components = null;

		public PageBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Null when the hosting wizard is not a FormProjectWizard.
		/// </summary>
		protected FormProjectWizard FormProjectWizard
		{
			get { return Wizard as FormProjectWizard; }
		}

		/// <summary>
		/// The project the wizard creates.
		/// </summary>
		protected Project Project
		{
			get { return FormProjectWizard.Project; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.bindObject = new BindingSource(this.components);
			this.pnlBlurb = new Panel();
			this.pnlContent = new Panel();
			this.ewiObject = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
			((ISupportInitialize)(this.bindObject)).BeginInit();
			((ISupportInitialize)(this.ewiObject)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlBlurb
			// 
			this.pnlBlurb.Dock = DockStyle.Top;
			this.pnlBlurb.Location = new Point(0, 0);
			this.pnlBlurb.Name = "pnlBlurb";
			this.pnlBlurb.Size = new Size(640, 81);
			this.pnlBlurb.TabIndex = 0;
			// 
			// pnlContent
			// 
			this.pnlContent.Dock = DockStyle.Fill;
			this.pnlContent.Location = new Point(0, 81);
			this.pnlContent.Name = "pnlContent";
			this.pnlContent.Size = new Size(640, 319);
			this.pnlContent.TabIndex = 1;
			// 
			// ewiObject
			// 
			this.ewiObject.ContainerControl = this;
			this.ewiObject.DataSource = this.bindObject;
			// 
			// PageBase
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnlContent);
			this.Controls.Add(this.pnlBlurb);
			this.Name = "PageBase";
			((ISupportInitialize)(this.bindObject)).EndInit();
			((ISupportInitialize)(this.ewiObject)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
