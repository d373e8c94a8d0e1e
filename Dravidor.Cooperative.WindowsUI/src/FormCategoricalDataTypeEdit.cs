/*
 * Edits a CategoricalDataType: bindObject carries its name and flags setting, and bindValues
 * carries its Values list into the grid. The form is either handed an instance or given an id, and
 * loads by that id when first shown. BindUI opens an edit level on the instance and binds it.
 * RebindUIAsync unbinds, then applies and saves or cancels that edit, and binds again when asked
 * or when the save fails. The New and Delete buttons and the grid's context menu add and remove
 * value rows.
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
	/// Edits a categorical data type: its name, whether its codes combine as flags, and its coded
	/// values.
	/// </summary>
	public class FormCategoricalDataTypeEdit : FormDockBaseEdit
	{
		/// <summary>
		/// The id loaded when the form is shown without an instance; for a given instance it is
		/// copied from that instance.
		/// </summary>
		private readonly Guid m_id;

		private BindingSource bindValues;
		private LblLabel lblName;
		private TxtTextBox txtName;
		private ChkCheckBox chkIsFlags;
		private Panel pnlValuesTop;
		private BtnLightweight btnNew;
		private BtnLightweight btnDelete;
		private Grid gridValues;
		private ToolTip toolTip;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Both public constructors chain here, so the designer layout and the bindings are always
		/// set up before m_id or BusinessObject is assigned.
		/// </summary>
		protected FormCategoricalDataTypeEdit()
		{
			InitializeComponent();
			SetGrid(gridValues);
			SetUpBindings();
		}

		public FormCategoricalDataTypeEdit(Guid id)
			: this()
		{
			m_id = id;
		}

		public FormCategoricalDataTypeEdit(CategoricalDataType instance)
			: this()
		{
			m_id = instance.Id;
			BusinessObject = instance;
		}

		public override string HelpKeyword => "categorical-data-type";

		private CategoricalDataType CategoricalDataType => BusinessObject as CategoricalDataType;

		private void SetUpBindings()
		{
			txtName.Bind(bindObject, CategoricalDataType.NameProperty);
			chkIsFlags.Bind(bindObject, CategoricalDataType.IsFlagsProperty);
			gridValues.BeginInit();
			gridValues.AddTextBoxColumn(CategoricalDataTypeValue.CodeProperty, false);
			gridValues.AddTextBoxColumn(CategoricalDataTypeValue.ValueProperty, false);
			gridValues.AddBlankFillColumn();
			gridValues.AutoGenerateColumns = false;
			gridValues.DataSource = bindValues;
			gridValues.EndInit();
			gridValues.SetUpContextMenu(toolTip, btnNew, New, btnDelete, Delete);
			SubscribeOnCurrentItemChanged(bindValues);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			// The load is started and not awaited; TryLoadAsync shows its own errors.
			if (CategoricalDataType == null)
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
				BusinessObject = await CategoricalDataType.GetCategoricalDataTypeAsync(m_id);
				BindUI();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			// This runs whether or not the load succeeded, because the exception is caught above
			// it.
			AfterLoading();
		}

		private void BindUI()
		{
			var instance = CategoricalDataType;
			if (instance == null) return;
			// BeginEdit gives the CancelEdit or ApplyEdit in RebindUIAsync an edit level to close.
			instance.BeginEdit();
			bindObject.DataSource = instance;
			bindValues.DataSource = instance.Values;
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
			// List-changed events stay off while the bindings are torn down, and are switched back
			// on in the finally block.
			bindObject.RaiseListChangedEvents = false;
			bindValues.RaiseListChangedEvents = false;
			try
			{
				// The child list is unbound before the parent object, the reverse of the order
				// BindUI binds them.
				bindValues.Unbind(saveObject);
				bindObject.Unbind(saveObject);
				var instance = CategoricalDataType;
				if (saveObject)
				{
					instance.ApplyEdit();
					try
					{
						// SaveAsync returns a new instance, which replaces BusinessObject so the
						// next BindUI binds the saved copy.
						instance = await instance.SaveAsync();
						BusinessObject = instance;
						ObjectEventHelper.Instance.OnObjectSaved(this, instance);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						// operationCompleted stays false here, so the finally block binds the
						// unsaved instance again and the user keeps the edits.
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
				// For example, a successful save with rebind false leaves the form unbound, while
				// a failed save calls BindUI again and opens a fresh edit level.
				if (rebind || !operationCompleted) BindUI();
				bindObject.RaiseListChangedEvents = true;
				bindValues.RaiseListChangedEvents = true;
				if (rebind || !operationCompleted)
				{
					bindObject.ResetBindings(false);
					bindValues.ResetBindings(false);
				}
				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		private void New(object sender, EventArgs e)
		{
			if (CategoricalDataType == null) return;
			// Mono's AddNew leaves the current row where it was (Windows' makes the new one current).
			bindValues.SetPosition(bindValues.AddNew());
			gridValues.BeginEditAndFocusEditingControl(false);
		}

		private void Delete(object sender, EventArgs e)
		{
			bindValues.RemoveSelectedRows(gridValues, true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// bindObject and pnlMain are inherited from the base form; only their settings are changed
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindValues = new System.Windows.Forms.BindingSource(this.components);
			this.lblName = new System.Windows.Forms.LblLabel();
			this.txtName = new System.Windows.Forms.TxtTextBox();
			this.chkIsFlags = new System.Windows.Forms.ChkCheckBox();
			this.pnlValuesTop = new System.Windows.Forms.Panel();
			this.btnNew = new System.Windows.Forms.BtnLightweight();
			this.btnDelete = new System.Windows.Forms.BtnLightweight();
			this.gridValues = new Dravidor.Windows.Grid();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridValues)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlValuesTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(Dravidor.Cooperative.Business.CategoricalDataType);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.gridValues);
			this.pnlMain.Controls.Add(this.pnlValuesTop);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
			this.pnlMain.Size = new System.Drawing.Size(524, 406);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 406);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(524, 35);
			// 
			// pnlValuesTop
			// 
			this.pnlValuesTop.Controls.Add(this.lblName);
			this.pnlValuesTop.Controls.Add(this.txtName);
			this.pnlValuesTop.Controls.Add(this.chkIsFlags);
			this.pnlValuesTop.Controls.Add(this.btnNew);
			this.pnlValuesTop.Controls.Add(this.btnDelete);
			this.pnlValuesTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlValuesTop.Name = "pnlValuesTop";
			this.pnlValuesTop.Size = new System.Drawing.Size(500, 96);
			this.pnlValuesTop.TabIndex = 0;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(0, 9);
			this.lblName.Name = "lblName";
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name (required):";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(140, 6);
			this.txtName.MaxLength = 50;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(300, 23);
			this.txtName.TabIndex = 1;
			// 
			// chkIsFlags
			// 
			this.chkIsFlags.AutoSize = true;
			this.chkIsFlags.Location = new System.Drawing.Point(140, 36);
			this.chkIsFlags.Name = "chkIsFlags";
			this.chkIsFlags.TabIndex = 2;
			this.chkIsFlags.Text = "The codes combine (flags)";
			// 
			// btnNew
			// 
			this.btnNew.IsLightweight = true;
			this.btnNew.Location = new System.Drawing.Point(0, 66);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(60, 23);
			this.btnNew.TabIndex = 3;
			this.btnNew.Text = "New";
			this.toolTip.SetToolTip(this.btnNew, "New value");
			this.btnNew.Click += new System.EventHandler(this.New);
			// 
			// btnDelete
			// 
			this.btnDelete.IsLightweight = true;
			this.btnDelete.Location = new System.Drawing.Point(66, 66);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(60, 23);
			this.btnDelete.TabIndex = 4;
			this.btnDelete.Text = "Delete";
			this.toolTip.SetToolTip(this.btnDelete, "Delete value");
			this.btnDelete.Click += new System.EventHandler(this.Delete);
			// 
			// gridValues
			// 
			this.gridValues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridValues.Name = "gridValues";
			this.gridValues.TabIndex = 1;
			// 
			// FormCategoricalDataTypeEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(524, 441);
			this.Name = "FormCategoricalDataTypeEdit";
			this.Text = "Edit Categorical Data Type";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridValues)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlValuesTop.ResumeLayout(false);
			this.pnlValuesTop.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
