/*
 * Base wizard page that shares the host form's OutIssue across pages through a BindingSource and
 * an ErrorProvider. BindUI opens an edit level on the issue before binding it. UnbindUI detaches
 * the binding and then applies that edit, so each BindUI call must be paired with an UnbindUI
 * call.
 */
using Csla.Core;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows.Base;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI {
	public class PageBaseOutIssueCreate : WizardPage {

		protected BindingSource bindIssue;
		protected ErrorProvider errorProvider;
		private IContainer components = null;

		public PageBaseOutIssueCreate() {
			InitializeComponent();
		}

		protected FormOutIssueCreate FormOutIssueCreate {
			get { return Wizard as FormOutIssueCreate; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public OutIssue OutIssue {
			// Yields null when the page sits in any other wizard.
			get { return FormOutIssueCreate != null ? FormOutIssueCreate.Issue : null; }
			set { if (FormOutIssueCreate != null) FormOutIssueCreate.Issue = value; }
		}

		public override void BindUI() {
			OutIssue.BeginEdit();
			bindIssue.DataSource = OutIssue;
		}

		public override void UnbindUI() {
			// Unbinding first keeps bound controls from writing to the issue after ApplyEdit
			// closes the edit level.
			bindIssue.Unbind(true);
			OutIssue.ApplyEdit();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code du Designer Windows Forms

		private void InitializeComponent() {
			components = new Container();
			bindIssue = new BindingSource(components);
			errorProvider = new ErrorProvider(components);
			((ISupportInitialize)(bindIssue)).BeginInit();
			((ISupportInitialize)(errorProvider)).BeginInit();
			SuspendLayout();
			// 
			// bindIssue
			// 
			bindIssue.DataSource = typeof(OutIssue);
			// 
			// errorProvider
			// 
			errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			errorProvider.ContainerControl = this;
			errorProvider.DataSource = bindIssue;
			// 
			// PageBase
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			Name = "PageBase";
			((ISupportInitialize)(bindIssue)).EndInit();
			((ISupportInitialize)(errorProvider)).EndInit();
			ResumeLayout(false);
		}
		#endregion
	}
}
