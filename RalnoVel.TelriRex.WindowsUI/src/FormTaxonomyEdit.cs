/*
 * Shows and edits the taxonomy tree for one TaxonomyType. When the form is shown, it loads the
 * taxonomy asynchronously, opens an edit session on it and binds it to both the binding source and
 * ctlTaxonomyEdit. RebindUIAsync ends that session: it either applies and saves the taxonomy or
 * cancels it, then rebinds when asked to or when the save failed. While it runs, list-change
 * events are paused.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Tools ▸ (Company, Contact, Drawing, ...) ▸ Taxonomy: edits the category tree of one kind of
	/// object; one window per taxonomy type.
	/// </summary>
	public class FormTaxonomyEdit : FormDockBaseEdit
	{
		private Panel pnlTaxonomy;
		private CtlTaxonomyEdit ctlTaxonomyEdit;

		/// <summary>
		/// The constructor without parameters builds the controls and the OK button. The public
		/// constructor chains to it before it sets the type.
		/// </summary>
		protected FormTaxonomyEdit()
		{
			InitializeComponent();
			NextControlsAddOKButton();
		}

		public FormTaxonomyEdit(TaxonomyType type)
			: this()
		{
			TaxonomyType = type;
		}

		public TaxonomyType TaxonomyType { get; private set; }

		public Taxonomy Taxonomy => BusinessObject as Taxonomy;

		public override string HelpKeyword => "taxonomy";

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			BeforeLoading();
			try
			{
				// If the load throws, BindUI and AfterLoading still run, so the form leaves its
				// loading state. With no Taxonomy to bind, BindUI falls back to a type-only data
				// source.
				BusinessObject = await Taxonomy.GetTaxonomyAsync(TaxonomyType);
			}
			catch (Exception ex)
			{
				UIHelper.ShowLoadFailedMessage(StringsBiz.Taxonomy, ex);
			}
			BindUI();
			AfterLoading();
		}

		private void BindUI()
		{
			Taxonomy taxonomy = Taxonomy;
			if (taxonomy == null)
			{
				bindObject.DataSource = typeof(Taxonomy);
				return;
			}
			// BeginEdit opens the edit session before binding, so CancelEdit in RebindUIAsync can
			// roll back every change made through the controls.
			taxonomy.BeginEdit();
			bindObject.DataSource = taxonomy;
			ctlTaxonomyEdit.BindUI(taxonomy);
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
			// Paused so the controls don't react to the half-unbound or saving object. The finally
			// block always turns the events back on.
			bindObject.RaiseListChangedEvents = false;
			try
			{
				bindObject.Unbind(saveObject);
				Taxonomy taxonomy = Taxonomy;
				if (saveObject)
				{
					taxonomy.ApplyEdit();
					try
					{
						// SaveAsync returns the saved instance, and that instance becomes the
						// BusinessObject. The old reference is not kept.
						taxonomy = await taxonomy.SaveAsync();
						BusinessObject = taxonomy;
						ObjectEventHelper.Instance.OnObjectSaved(this, taxonomy);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					taxonomy.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// After a failed save, BindUI runs again on the unsaved object and reopens an edit
				// session with BeginEdit. This leaves the user's changes editable.
				if (rebind || !operationCompleted)
					BindUI();
				bindObject.RaiseListChangedEvents = true;
				// Reset only after events are turned back on, so the controls re-read every value.
				if (rebind || !operationCompleted)
					bindObject.ResetBindings(false);
				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		private void InitializeComponent()
		{
			this.pnlTaxonomy = new System.Windows.Forms.Panel();
			this.ctlTaxonomyEdit = new Dravidor.Windows.CtlTaxonomyEdit();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlTaxonomy.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.Taxonomy);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlTaxonomy);
			this.pnlMain.Controls.SetChildIndex(this.pnlTaxonomy, 0);
			// 
			// pnlTaxonomy
			// 
			this.pnlTaxonomy.Controls.Add(this.ctlTaxonomyEdit);
			this.pnlTaxonomy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTaxonomy.Name = "pnlTaxonomy";
			this.pnlTaxonomy.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
			this.pnlTaxonomy.TabIndex = 0;
			// 
			// ctlTaxonomyEdit
			// 
			this.ctlTaxonomyEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlTaxonomyEdit.Name = "ctlTaxonomyEdit";
			this.ctlTaxonomyEdit.TabIndex = 0;
			// 
			// FormTaxonomyEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.ClientSize = new System.Drawing.Size(600, 450);
			this.Name = "FormTaxonomyEdit";
			this.Text = "Taxonomy";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlTaxonomy.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
