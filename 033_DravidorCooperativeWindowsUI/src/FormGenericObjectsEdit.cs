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
	/// on the left, the name and values of the current one on the right; OK saves them all.
	/// </summary>
	public class FormGenericObjectsEdit : FormBaseEdit
	{
		private ProjectGenericObjects m_list;

		private BindingSource bindList;
		private SplitContainer splitContainer;
		private Grid grid;
		private CtlExtendedDataEdit ctlGenericObjectEdit;
		private System.ComponentModel.IContainer components = null;

		public FormGenericObjectsEdit()
		{
			InitializeComponent();
			SetGrid(grid);
			grid.BeginInit();
			grid.AddTextBoxColumn(nameof(IGenericObject.GenericObject)).HeaderText = "Name";
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
		}

		public override string HelpKeyword => "generic-object";

		public void BindUI(ProjectGenericObjects list)
		{
			m_list = list;
			BusinessObject = list;
			BindUI();
		}

		private void BindUI()
		{
			if (m_list == null) return;
			m_list.BeginEdit();
			bindList.DataSource = m_list;
			BindCurrent();
		}

		private void BindCurrent()
		{
			var current = bindList.Current as IGenericObject;
			ctlGenericObjectEdit.BindUI(current == null ? null : current.GenericObject, OnCurrentItemChanged);
		}

		private void OnBindListCurrentChanged(object sender, EventArgs e)
		{
			BindCurrent();
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
			bindList.RaiseListChangedEvents = false;
			ctlGenericObjectEdit.SetRaiseListChangedEvents(false);
			try
			{
				ctlGenericObjectEdit.UnbindBindingSources(saveObject);
				bindList.Unbind(saveObject);
				if (saveObject)
				{
					m_list.ApplyEdit();
					try
					{
						m_list = await m_list.SaveAsync();
						BusinessObject = m_list;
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
				bindList.RaiseListChangedEvents = true;
				ctlGenericObjectEdit.SetRaiseListChangedEvents(true);
				if (rebind || !operationCompleted)
				{
					bindList.ResetBindings(false);
					ctlGenericObjectEdit.ResetBindingSources();
				}
				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindList = new System.Windows.Forms.BindingSource(this.components);
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.grid = new Dravidor.Windows.Grid();
			this.ctlGenericObjectEdit = new Dravidor.Cooperative.WindowsUI.CtlExtendedDataEdit();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindList
			// 
			this.bindList.CurrentChanged += new System.EventHandler(this.OnBindListCurrentChanged);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.splitContainer);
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
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
