/*
 * Edits the PropertyTypes collection in a grid of name, data type, unit type and categorical data
 * type. Each time the form is shown it loads the unit types and categorical data types into the
 * two combo-box columns, then loads the collection and binds it. RebindUIAsync detaches
 * bindObject, then applies and saves or cancels the collection. It rebinds when asked to or when
 * the save failed.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI.Base;
using Dravidor.Windows;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Edits the property types that generic class properties are of: name, data type, unit and,
	/// for categorical data, the categorical data type whose codes the values are.
	/// </summary>
	public class FormPropertyTypesEdit : FormDockBaseEditCollection
	{
		private PropertyTypes m_propertyTypes;
		private Grid grid;
		private DataGridViewComboBoxColumn colUnitType;
		private DataGridViewComboBoxColumn colCategoricalDataType;
		private Panel pnlGrid;

		public FormPropertyTypesEdit()
		{
			InitializeComponent();
			grid.BeginInit();
			grid.AddTextBoxColumn(PropertyType.NameProperty, false);
			// The data type column lists every DataTypeEnum value under its friendly name.
			grid.AddComboBoxColumn(PropertyType.DataTypeProperty,
				DisplayValueItems.GetList<DataTypeEnum>(v => v.GetFriendlyName()), readOnly: false,
				displayStyle: DataGridViewComboBoxDisplayStyle.DropDownButton);
			// The unit and categorical columns start with no item list; TryLoadAsync fills them.
			colUnitType = grid.AddComboBoxColumn(PropertyType.UnitTypeIdProperty, null, readOnly: false, displayStyle: DataGridViewComboBoxDisplayStyle.DropDownButton);
			colCategoricalDataType = grid.AddComboBoxColumn(PropertyType.CategoricalDataTypeIdProperty, null, readOnly: false, displayStyle: DataGridViewComboBoxDisplayStyle.DropDownButton);
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindObject;
			grid.EndInit();
			SetGrid(grid);
		}

		public override string HelpKeyword => "property-types";

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			// Loading runs on every show and is not awaited.
			_ = TryLoadAsync();
		}

		private async Task TryLoadAsync()
		{
			BeforeLoading();
			try
			{
				// The units and categorical data types the property types can take (or none yet).
				colUnitType.DataSource = CoUIHelper.NewIdDisplayValueItems(await UnitTypes.GetUnitTypesAsync());
				colCategoricalDataType.DataSource = CoUIHelper.NewIdDisplayValueItems(await CategoricalDataTypeList.GetListAsync());
				// The column lists are set before rows are bound, so each stored id already has an
				// item to show when the rows appear.
				Collection = m_propertyTypes = await PropertyTypes.GetPropertyTypesAsync();
				BindUI();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			// AfterLoading runs after a failure too, because the catch shows the error without
			// rethrowing.
			AfterLoading();
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
			bindObject.RaiseListChangedEvents = false;
			try
			{
				// Only bindObject needs detaching here, since this form has no separate editor
				// control.
				bindObject.Unbind(saveObject);
				if (saveObject)
				{
					m_propertyTypes.ApplyEdit();
					try
					{
						// The saved collection returned by SaveAsync replaces both references. On
						// failure the old one stays and is rebound in finally.
						Collection = m_propertyTypes = await m_propertyTypes.SaveAsync();
						ObjectEventHelper.Instance.OnObjectSaved(this, m_propertyTypes);
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					m_propertyTypes.CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				if (rebind || !operationCompleted) BindUI();
				bindObject.RaiseListChangedEvents = true;
				if (rebind || !operationCompleted) bindObject.ResetBindings(false);
				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		private void InitializeComponent()
		{
			this.grid = new Dravidor.Windows.Grid();
			this.pnlGrid = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(Dravidor.Cooperative.Business.PropertyTypes);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlGrid);
			this.pnlMain.Controls.SetChildIndex(this.pnlGrid, 0);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
			this.pnlGrid.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			// 
			// FormPropertyTypesEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 411);
			this.Name = "FormPropertyTypesEdit";
			this.Text = "Property Types";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
