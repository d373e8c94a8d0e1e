/*
 * Lets the user edit a SitePoint in a dialog. The constructor binds the site datum drop-down,
 * number and comments controls to the binding source, and the public constructor then hands over
 * the point. OnLoad starts a CSLA edit on the point, attaches it to the binding source and fetches
 * the datum list off the UI thread. RebindUIAsync ends that edit, keeping or undoing the changes,
 * and can start a new one.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using Csla;
using Csla.Windows;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.AutoCAD;

namespace RalnoVel.TelriRex.AutoCAD
{
	public partial class FormSitePointEdit : FormBaseEdit
	{
		public SitePoint SitePoint { get; private set; }

		protected FormSitePointEdit() : base()
		{
			InitializeComponent();
			// These must match the property names on the items that LoadDropDownDataSourcesAsync
			// later supplies; the combo shows Display and writes Value into SiteDatumId.
			cboSiteDatum.DisplayMember = "Display";
			cboSiteDatum.ValueMember = "Value";
			SetUpBindings();
		}

		/// <summary>
		/// Chaining to the protected constructor builds the controls and bindings before the point
		/// is assigned, so bindings exist before OnLoad attaches data.
		/// </summary>
		public FormSitePointEdit(SitePoint sitePoint)
			: this()
		{
			this.SitePoint = sitePoint;
			this.BusinessObject = sitePoint;
		}

		private void SetUpBindings()
		{
			cboSiteDatum.Bind(bindObject, SitePoint.SiteDatumIdProperty);
			txtNumber.Bind(bindObject, SitePoint.NumberProperty);
			txtComments.Bind(bindObject, SitePoint.CommentsProperty);	

		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (this.DesignMode)
				return;

			this.BindUI();

			// This is not awaited, so the form shows at once and the drop-down fills when the list
			// arrives; the code after the await resumes on the UI thread.
			this.LoadDropDownDataSourcesAsync();

		}

		private void BindUI()
		{
			if (this.SitePoint == null)
				return;

			// BeginEdit takes the CSLA undo snapshot that CancelEdit in RebindUIAsync rolls back
			// to, so it must happen before the controls can change the object.
			this.SitePoint.BeginEdit();

			this.bindObject.DataSource = this.SitePoint;
		}

		private async System.Threading.Tasks.Task LoadDropDownDataSourcesAsync()
		{

			if (SitePoint == null)
				return;

			var model = SitePoint.Model;
			if (model == null)
				return;

			DisplayValueItems list = null;
			await Task.Run(() => 
			{
				list = model.GetSiteDatumDisplayValueItems(true);
			});

			cboSiteDatum.SuspendBindingsAndSetDataSource(list);
			
		}

		protected override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			var result = false;

			// List-changed events stay off while unbinding and applying or cancelling. This stops
			// the controls from reacting to in-between states. The finally block turns them back
			// on.
			this.bindObject.RaiseListChangedEvents = false;

			try
			{
				bindObject.Unbind(saveObject);

				if (saveObject)
				{
					if (this.SitePoint != null)
						this.SitePoint.ApplyEdit();
					result = true;
				}
				else
				{
					if (this.SitePoint != null)
						this.SitePoint.CancelEdit();
					result = true;
				}
			}
			finally
			{
				// Always set the binding source object back to the business object
				if (rebind & result)
					BindUI();

				this.bindObject.RaiseListChangedEvents = true;
				// Both branches set result to true, so a rebind happens unless an exception
				// escapes. In that case the events are re-enabled and the exception propagates.
				if (rebind & result)
					this.bindObject.ResetBindings(false);

			}

			return Task.FromResult(result);
		}


	}
}
