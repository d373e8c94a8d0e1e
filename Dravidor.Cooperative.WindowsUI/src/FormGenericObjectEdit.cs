/*
 * Edits one generic object in a dock form. The form either receives the instance itself and binds
 * it when shown, or receives an id and type and loads the object on show. BindUI opens an edit on
 * the object and binds both bindObject and the CtlExtendedDataEdit. RebindUIAsync detaches both
 * sources, then applies and saves or cancels. A successful save replaces BusinessObject with the
 * returned instance.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI.Base;
using Dravidor.Windows;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Edits a generic object: its name and the values of its class's properties.
	/// </summary>
	public class FormGenericObjectEdit : FormDockBaseEdit
	{
		private readonly Guid m_id;
		private readonly int m_type;

		private CtlExtendedDataEdit ctlGenericObjectEdit;

		protected FormGenericObjectEdit()
		{
			InitializeComponent();
		}

		public FormGenericObjectEdit(Guid id, int type)
			: this()
		{
			m_id = id;
			m_type = type;
		}

		public FormGenericObjectEdit(GenericObjectInfo genericObjectInfo)
			: this(genericObjectInfo.Id, genericObjectInfo.Type)
		{
		}

		public FormGenericObjectEdit(IGenericObject instance)
			: this()
		{
			m_id = instance.Id;
			m_type = instance.Type;
			BusinessObject = instance;
		}

		public override string HelpKeyword => "generic-object";

		private IGenericObject GenericObject => BusinessObject as IGenericObject;

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			// A null object means the form was built from an id and type, so it is fetched now;
			// the load is not awaited.
			if (GenericObject == null)
				_ = TryLoadAsync();
			else
			{
				BindUI();
				SetFormTextWithBusinessObject();
				SetOKApplyEnabled();
			}
		}

		private async Task TryLoadAsync()
		{
			BeforeLoading();
			try
			{
				BusinessObject = await GenericObjectBase.GetGenericObjectAsync(m_id, m_type);
				BindUI();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			AfterLoading();
		}

		private void BindUI()
		{
			var instance = GenericObject;
			if (instance == null) return;
			// The BeginEdit here is paired with the ApplyEdit or CancelEdit in RebindUIAsync,
			// which is why every path there that leaves the form bound calls BindUI again.
			instance.BeginEdit();
			bindObject.DataSource = instance;
			ctlGenericObjectEdit.BindUI(instance.GenericObject, OnCurrentItemChanged);
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
			// List-changed events stay off while sources are detached and reattached, and are
			// turned back on in finally.
			bindObject.RaiseListChangedEvents = false;
			ctlGenericObjectEdit.SetRaiseListChangedEvents(false);
			try
			{
				ctlGenericObjectEdit.UnbindBindingSources(saveObject);
				bindObject.Unbind(saveObject);
				var instance = GenericObject;
				if (saveObject)
				{
					instance.ApplyEdit();
					try
					{
						// The save returns a new instance, which becomes BusinessObject and is
						// announced. If the save throws, the error is shown and operationCompleted
						// stays false.
						instance = await instance.SaveGenericObjectAsync();
						BusinessObject = instance;
						ObjectEventHelper.Instance.OnObjectSaved(this, instance);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					instance.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// The form rebinds when asked to, or when the save failed so the user can keep
				// editing. After a successful save or cancel without rebind, nothing is bound.
				if (rebind || !operationCompleted) BindUI();
				bindObject.RaiseListChangedEvents = true;
				ctlGenericObjectEdit.SetRaiseListChangedEvents(true);
				if (rebind || !operationCompleted)
				{
					bindObject.ResetBindings(false);
					ctlGenericObjectEdit.ResetBindingSources();
				}
				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		private void InitializeComponent()
		{
			this.ctlGenericObjectEdit = new Dravidor.Cooperative.WindowsUI.CtlExtendedDataEdit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.ctlGenericObjectEdit);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(6);
			this.pnlMain.Size = new System.Drawing.Size(524, 366);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 366);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(524, 35);
			// 
			// ctlGenericObjectEdit
			// 
			this.ctlGenericObjectEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlGenericObjectEdit.Name = "ctlGenericObjectEdit";
			this.ctlGenericObjectEdit.TabIndex = 0;
			// 
			// FormGenericObjectEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(524, 401);
			this.Name = "FormGenericObjectEdit";
			this.Text = "Edit Generic Object";
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
