/*
 * Edits all generic objects of a ProjectGenericObjects list in one form. The grid on bindObject
 * lists them, and each CurrentChanged rebinds the CtlExtendedDataEdit to the current object's
 * GenericObject, so the right side follows the selection. BindUI(list) must be called to supply
 * the list. RebindUIAsync saves or cancels the whole list at once.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Edits several generic objects of a project (of one generic class) in one go: the objects
	/// on the left, the name and values of the current one on the right; OK saves them all. No
	/// object is added or removed here.
	/// </summary>
	public class FormGenericObjectsEdit : FormBaseEditCollection
	{
		private ProjectGenericObjects m_list;

		private SplitContainer splitContainer;
		private Grid grid;
		private CtlExtendedDataEdit ctlGenericObjectEdit;

		public FormGenericObjectsEdit()
		{
			InitializeComponent();
			// New and Delete are overridden as no-ops below and their buttons are hidden, so the
			// set of objects stays fixed.
			HidePnlButtonsNewDelete();
			SetGrid(grid);
			grid.BeginInit();
			// The column is bound to the GenericObject member and headed "Name".
			grid.AddTextBoxColumn(nameof(IGenericObject.GenericObject)).HeaderText = "Name";
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindObject;
			grid.EndInit();
		}

		public override string HelpKeyword => "generic-object";

		public void BindUI(ProjectGenericObjects list)
		{
			// The list is kept both as the base Collection and in m_list, which RebindUIAsync
			// saves or cancels.
			Collection = m_list = list;
			BindUI();
		}

		protected override void BindUI()
		{
			base.BindUI();
			BindCurrent();
		}

		private void BindCurrent()
		{
			var current = bindObject.Current as IGenericObject;
			// With no current row the editor control is bound to null.
			ctlGenericObjectEdit.BindUI(current == null ? null : current.GenericObject, OnCurrentItemChanged);
		}

		protected override void New()
		{
		}

		protected override void Delete()
		{
		}

		private void OnBindListCurrentChanged(object sender, EventArgs e)
		{
			BindCurrent();
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
			bindObject.RaiseListChangedEvents = false;
			ctlGenericObjectEdit.SetRaiseListChangedEvents(false);
			try
			{
				ctlGenericObjectEdit.UnbindBindingSources(saveObject);
				bindObject.Unbind(saveObject);
				if (saveObject)
				{
					m_list.ApplyEdit();
					try
					{
						// SaveAsync returns a new list, which replaces both references before it
						// is announced. A failure leaves the old list, and finally rebinds it.
						Collection = m_list = await m_list.SaveAsync();
						ObjectEventHelper.Instance.OnObjectSaved(this, m_list);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					m_list.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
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
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.grid = new Dravidor.Windows.Grid();
			this.ctlGenericObjectEdit = new Dravidor.Cooperative.WindowsUI.CtlExtendedDataEdit();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.CurrentChanged += new System.EventHandler(this.OnBindListCurrentChanged);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.splitContainer);
			this.pnlMain.Controls.SetChildIndex(this.splitContainer, 0);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(6);
			this.pnlMain.Size = new System.Drawing.Size(784, 426);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 426);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.Controls.Add(this.grid);
			this.splitContainer.Panel2.Controls.Add(this.ctlGenericObjectEdit);
			this.splitContainer.Size = new System.Drawing.Size(772, 414);
			this.splitContainer.SplitterDistance = 250;
			this.splitContainer.TabIndex = 0;
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			// 
			// ctlGenericObjectEdit
			// 
			this.ctlGenericObjectEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlGenericObjectEdit.Name = "ctlGenericObjectEdit";
			this.ctlGenericObjectEdit.TabIndex = 1;
			// 
			// FormGenericObjectsEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 461);
			this.Name = "FormGenericObjectsEdit";
			this.Text = "Edit Generic Objects";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
