/*
 * Modal dialog that edits the tags and notes of one project, company or contact, chosen by the
 * owner type and id given to the public constructor. When shown, it loads the available tags for
 * that owner type into CtlTagsNotesEdit, fetches the note object and binds it to the control.
 * RebindUIAsync later either saves the edited object, replacing the instance with the returned
 * copy and announcing it through ObjectEventHelper, or cancels the edits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Threading.Tasks;
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Data;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Office;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class FormTagsNotesEdit : FormBaseEdit
	{
		private OwnerType m_ownerType;
		private Guid 	  m_id;
		private ITagsNotes m_instance;
		private CtlTagsNotesEdit ctlTagsNotesEdit;
		private IContainer components = null;

		protected FormTagsNotesEdit()
		{
			InitializeComponent();

			ApplyVisible = true;

			bindTagsNotes.CurrentItemChanged += OnCurrentItemChanged;
		}

		public FormTagsNotesEdit(OwnerType ownerType, Guid id) : this()
		{
			m_ownerType = ownerType;
			m_id        = id;
		}

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			
			BeforeLoading();

			// Tags load before the note so the control has its tag list when BindUI runs; if the
			// note fetch fails, m_instance stays null and nothing is bound.
			await ctlTagsNotesEdit.TryLoadTagsAsync(m_ownerType);

			if (TagsNotes == null) await TryLoadTagsNoteAsync();

			if (m_instance != null) 
				ctlTagsNotesEdit.BindUI(m_instance, true, null);
				
			AfterLoading();
		}

		protected override void SetIcon()
		{
			base.SetIcon(RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16);
		}

		protected override void SetFormTextWithBusinessObject()
		{
		}

		/// <summary>
		/// Stores the fetched note in both m_instance and BusinessObject; an error is shown to the
		/// user and leaves both unassigned.
		/// </summary>
		async Task TryLoadTagsNoteAsync()
		{
			try
			{
				ITagsNotes t;
				switch (m_ownerType)
				{
					case OwnerType.Project:
						BusinessObject = (IEditableBusinessObject)(t = m_instance = await ProjectNote.GetProjectNoteAsync(m_id));
						break;

					case OwnerType.Company:
						BusinessObject = (IEditableBusinessObject)(t = m_instance = await CompanyNote.GetCompanyNoteAsync(m_id));
						break;

					case OwnerType.Contact:
						BusinessObject = (IEditableBusinessObject)(t = m_instance = await ContactNote.GetContactNoteAsync(m_id));
						break;
				}
			}
			catch(Exception ex)
			{
				UIHelper.ShowLoadFailedMessage(StringsCtb.TagsPlusNotes, ex);
			}
		}

		BindingSource bindTagsNotes
		{
			get
			{
				return ctlTagsNotesEdit.bindObject;
			}
		}

		public ITagsNotes TagsNotes
		{
			get
			{
				return BusinessObject as ITagsNotes;
			}
		}

		protected override async Task<Boolean> RebindUIAsync(Boolean saveObject, Boolean rebind)
		{
			BeforeRebindUI(saveObject);

			Boolean operationCompleted = false;
			
			// List-change events stay off while the object is unbound and saved; the finally block
			// turns them back on.
			bindTagsNotes.RaiseListChangedEvents = false;
			try
			{
				bindTagsNotes.Unbind(saveObject);

				if (saveObject)
				{
					// ApplyEdit commits the edits before saving; SaveAsync returns a new object,
					// so m_instance and BusinessObject are both pointed at it.
					m_instance.ApplyEdit();

					try
					{
						Object result = await ((ISavable)m_instance).SaveAsync(); // every ITagsNotes is a CSLA business object
						BusinessObject = (IEditableBusinessObject)(m_instance = (ITagsNotes)result);

						ObjectEventHelper.Instance.OnObjectSaved(this, m_instance);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					m_instance.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// After a failed save the unsaved instance is bound again, so the user's edits
				// stay on screen for another try.
				if (rebind || !operationCompleted)	
					ctlTagsNotesEdit.BindUI(m_instance, true, null);
				
				bindTagsNotes.RaiseListChangedEvents = true;
				if (rebind || !operationCompleted)	
					bindTagsNotes.ResetBindings(false);

				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
            this.ctlTagsNotesEdit = new RalnoVel.TelriRex.WindowsUI.CtlTagsNotesEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.ITagsNotes);
            this.pnlMain.Controls.Add(this.ctlTagsNotesEdit);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(6, 9, 6, 6);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            this.ctlTagsNotesEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlTagsNotesEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlTagsNotesEdit.Location = new System.Drawing.Point(6, 9);
            this.ctlTagsNotesEdit.Name = "ctlTagsNotesEdit";
            this.ctlTagsNotesEdit.Size = new System.Drawing.Size(772, 511);
            this.ctlTagsNotesEdit.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Name = "FormTagsNotesEdit";
            this.Text = "Edit Tags + Notes";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
