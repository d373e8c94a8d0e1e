/*
 * Edits one Model in a docked form. The model is either passed in or fetched by id when the form
 * is first shown, then put into edit mode and bound through bindObject to the embedded editing
 * control. Saving or cancelling goes through RebindUIAsync, which unbinds, applies or cancels the
 * edit, saves and announces the result, then rebinds. The form closes itself when another sender
 * deletes the project that owns the model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using Csla;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using System.IO;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class FormModelEdit : FormDockBaseEdit
	{
		private Guid			m_id;
		private ToolTip			toolTip;
		private OpenFileDialog	dlgOpen;
		private CtlModelEdit	ctlModelEdit;
		private	System.ComponentModel.IContainer components = null;

		// Constructors
		protected FormModelEdit()
		{
			this.InitializeComponent();
			// Both public constructors chain here, so the control is wired to the binding source
			// before an id or model is stored.
			this.ctlModelEdit.SetBindingSource(this.bindObject, this.ewiProvider, false);
		}

		public	FormModelEdit(Guid modelId) : this()
		{
			m_id = modelId;
		}

		public	FormModelEdit(Model model) : this()
		{
			m_id			= model.Id;
			BusinessObject	= model;
		}

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if(DesignMode) return;

			BeforeLoading();

			// A fetch happens only when no model was supplied. If the fetch fails, Model stays
			// null and BindUI binds to the type alone.
			if(Model == null) await TryLoadModelAsync();

			Model model = Model;
			// The list loading is not awaited, so binding and AfterLoading go ahead while the
			// lists arrive.
			if(model != null) _ = ctlModelEdit.TryLoadListsAsync(model.ProjectId);

			ctlModelEdit.OnShown();

			BindUI();

			AfterLoading();
		}

		protected override void SetIcon()
		{
			base.SetIcon(Resources.Model16);
		}

		public override string HelpKeyword
		{
			get { return ctlModelEdit.HelpKeyword; }
		}

		private async Task TryLoadModelAsync()
		{
			try
			{
				Model model = await Model.GetModelAsync(m_id);
				BusinessObject	= model;
			}
			catch(Exception ex)
			{
				UIHelper.ShowLoadFailedMessage(StringsCtb.Model, ex);
			}
		}

		public Model Model
		{
			get { return BusinessObject as Model; }
		}

		private void BindUI()
		{
			Model model = Model;
			if(model == null)
			{
				bindObject.DataSource	= typeof(Model);
			}
			else
			{
				// BeginEdit takes the snapshot that a later CancelEdit in RebindUIAsync rolls back
				// to.
				model.BeginEdit();
				bindObject.DataSource = model;
				ctlModelEdit.ctlTagsEdit.BindUI(model);
			}
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);

			bool operationCompleted = false;

			// Important for performance reasons.
			bindObject.RaiseListChangedEvents	= false;

			try
			{
				bindObject.Unbind(saveObject);

				Model model = Model;
				if(saveObject)
				{
					model.ApplyEdit();
					try
					{
						// SaveAsync returns a new instance, so BusinessObject is replaced before
						// other listeners are told about the save.
						model = await model.SaveAsync();
						BusinessObject	= model;
						ObjectEventHelper.Instance.OnObjectSaved(this, model);

						operationCompleted = true;
					}
					catch(Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					model.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
                //Rebind the values for the controls on the Form. This has to be called otherwise
                //the user won't see the refreshed values and there will be issues when the user
                //try to do a Save the second time.
                if (rebind || !operationCompleted) BindUI();

				// When the save throws, operationCompleted stays false, so the form rebinds and
				// resets even if rebind was false, and BindUI starts a new edit on the unsaved
				// model.
				bindObject.RaiseListChangedEvents	= true;
				if(rebind || !operationCompleted) bindObject.ResetBindings(false);

				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		private void TryScanForRelativePath(object sender, EventArgs e)
		{
			Model.TryScanForRelativePath();
		}

		private void BrowseFileName(object sender, EventArgs e)
		{
			Model model = Model;
			try
			{
				string					filePath	= model.FilePath;
				// Any exception while preparing the dialog is shown, but the dialog still opens
				// with whatever settings it already had.
				string					currentDir	= Path.GetDirectoryName(filePath);
				if(File.Exists(filePath))
				{
					dlgOpen.InitialDirectory	= currentDir;
					dlgOpen.FileName			= Path.GetFileName(filePath);
				}
				else if(Directory.Exists(currentDir))
				{
					dlgOpen.InitialDirectory	= currentDir;
				}
			}
			catch(Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			if(dlgOpen.ShowDialog(this) == DialogResult.OK)
			{
				model.FileName				= dlgOpen.FileName;
			}
		}

		private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Model	model	= Model;
			ProcessHelper.TryOpen(model.FilePath);
		}

		public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
		{
			// Deletions raised by this form itself are ignored.
			if(sender == this) return;

			Model	model	= Model;
			if(model == null) return;

			if(type == typeof(Project))
			{
				// For example, if project 42 is deleted elsewhere, a form editing a model whose
				// ProjectId is 42 closes.
				if(model.ProjectId == id) Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.ctlModelEdit = new CtlModelEdit();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.Model);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.ctlModelEdit);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.pnlMain.Size = new System.Drawing.Size(784, 412);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 412);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
			// 
			// dlgOpen
			// 
			this.dlgOpen.DefaultExt = "dwg";
			this.dlgOpen.Filter = "Drawing (*.dwg)|*.dwg";
			this.dlgOpen.Title = "Select DWG File";
			// 
			// ctlModelEdit
			// 
			this.ctlModelEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlModelEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlModelEdit.Location = new System.Drawing.Point(0, 6);
			this.ctlModelEdit.Name = "ctlModelEdit";
			this.ctlModelEdit.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
			this.ctlModelEdit.Size = new System.Drawing.Size(784, 406);
			this.ctlModelEdit.TabIndex = 0;
			// 
			// FormModelEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.ClientSize = new System.Drawing.Size(784, 447);
			this.MinimumSize = new System.Drawing.Size(660, 486);
			this.Name = "FormModelEdit";
			this.Text = "Edit Model";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
