/*
 * Edits a GenericClass: bindObject carries its name, and bindProperties carries its Properties
 * list into a grid with a property type combo, value bounds and a deprecated tick. The form is
 * either handed an instance or given an id, which it loads when shown. In both cases the property
 * types are loaded into the combo column before BindUI binds the rows. BindUI opens an edit level.
 * RebindUIAsync unbinds, then applies and saves or cancels, and binds again when asked or when the
 * save fails. The New and Delete buttons and the context menu add and remove property rows.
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
	/// Edits a generic class: its name and its properties (each of a property type, with the
	/// bounds of its values; a deprecated property keeps its stored values but is no longer
	/// shown).
	/// </summary>
	public class FormGenericClassEdit : FormDockBaseEdit
	{
		/// <summary>
		/// The id loaded when the form is shown without an instance; for a given instance it is
		/// copied from that instance.
		/// </summary>
		private readonly Guid m_id;

		private BindingSource bindProperties;
		private LblLabel lblName;
		private TxtTextBox txtName;
		/// <summary>
		/// Kept so its DataSource can be set once the property types have loaded.
		/// </summary>
		private DataGridViewComboBoxColumn colPropertyType;
		private Panel pnlValuesTop;
		private BtnLightweight btnNew;
		private BtnLightweight btnDelete;
		private Grid gridProperties;
		private ToolTip toolTip;
		private System.ComponentModel.IContainer components = null;

		protected FormGenericClassEdit()
		{
			InitializeComponent();
			SetGrid(gridProperties);
			SetUpBindings();
		}

		public FormGenericClassEdit(Guid id)
			: this()
		{
			m_id = id;
		}

		public FormGenericClassEdit(GenericClass instance)
			: this()
		{
			m_id = instance.Id;
			BusinessObject = instance;
		}

		public override string HelpKeyword => "generic-class";

		private GenericClass GenericClass => BusinessObject as GenericClass;

		private void SetUpBindings()
		{
			txtName.Bind(bindObject, GenericClass.NameProperty);
			gridProperties.BeginInit();
			// The combo starts with no items; LoadPropertyTypesAsync fills them.
			colPropertyType = gridProperties.AddComboBoxColumn(GenericClassProperty.PropertyTypeIdProperty, null, readOnly: false,
				displayStyle: DataGridViewComboBoxDisplayStyle.DropDownButton);
			gridProperties.AddTextBoxColumn(GenericClassProperty.MinIntegerValueProperty, false);
			gridProperties.AddTextBoxColumn(GenericClassProperty.MaxIntegerValueProperty, false);
			gridProperties.AddTextBoxColumn(GenericClassProperty.MinDecimalValueProperty, false);
			gridProperties.AddTextBoxColumn(GenericClassProperty.MaxDecimalValueProperty, false);
			gridProperties.AddTextBoxColumn(GenericClassProperty.MinStringLengthProperty, false);
			gridProperties.AddTextBoxColumn(GenericClassProperty.MaxStringLengthProperty, false);
			gridProperties.AddCheckBoxColumn(GenericClassProperty.IsDeprecatedProperty, false);
			gridProperties.AddBlankFillColumn();
			gridProperties.AutoGenerateColumns = false;
			gridProperties.DataSource = bindProperties;
			gridProperties.EndInit();
			gridProperties.SetUpContextMenu(toolTip, btnNew, New, btnDelete, Delete);
			SubscribeOnCurrentItemChanged(bindProperties);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			// Both branches load the property types before BindUI, so the combo cells have items
			// when the rows bind.
			if (GenericClass == null)
				_ = TryLoadAsync();
			else
				_ = BindUINewAsync();
		}

		/// <summary>
		/// For an instance handed to the constructor, this loads the property types, binds, and
		/// sets the form text and the OK and Apply buttons. Any error is shown and the form stays
		/// unbound.
		/// </summary>
		private async Task BindUINewAsync()
		{
			try
			{
				await LoadPropertyTypesAsync();
				BindUI();
				SetFormTextWithBusinessObject();
				SetOKApplyEnabled();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// The property types the properties can be of.
		/// </summary>
		private async Task LoadPropertyTypesAsync()
		{
			// The combo column's items are replaced every time this runs.
			colPropertyType.DataSource = CoUIHelper.NewIdDisplayValueItems(await PropertyTypes.GetPropertyTypesAsync());
		}

		private async Task TryLoadAsync()
		{
			BeforeLoading();
			try
			{
				BusinessObject = await GenericClass.GetGenericClassAsync(m_id);
				// The types are loaded after the class but before BindUI. If either load fails,
				// BindUI is skipped, but AfterLoading still runs.
				await LoadPropertyTypesAsync();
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
			var instance = GenericClass;
			if (instance == null) return;
			// BeginEdit gives the CancelEdit or ApplyEdit in RebindUIAsync an edit level to close.
			instance.BeginEdit();
			bindObject.DataSource = instance;
			bindProperties.DataSource = instance.Properties;
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;
			// List-changed events stay off while the bindings are torn down, and are switched back
			// on in the finally block.
			bindObject.RaiseListChangedEvents = false;
			bindProperties.RaiseListChangedEvents = false;
			try
			{
				// The child list is unbound before the parent object, the reverse of the order
				// BindUI binds them.
				bindProperties.Unbind(saveObject);
				bindObject.Unbind(saveObject);
				var instance = GenericClass;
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
				// For example, a failed save calls BindUI again and opens a fresh edit level,
				// while a successful save with rebind false leaves the form unbound.
				if (rebind || !operationCompleted) BindUI();
				bindObject.RaiseListChangedEvents = true;
				bindProperties.RaiseListChangedEvents = true;
				if (rebind || !operationCompleted)
				{
					bindObject.ResetBindings(false);
					bindProperties.ResetBindings(false);
				}
				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		private void New(object sender, EventArgs e)
		{
			// New does nothing until a class has been loaded or given.
			if (GenericClass == null) return;
			// Mono's AddNew leaves the current row where it was (Windows' makes the new one current).
			bindProperties.SetPosition(bindProperties.AddNew());
			// The new row is made current first, so editing begins in that row.
			gridProperties.BeginEditAndFocusEditingControl(false);
		}

		private void Delete(object sender, EventArgs e)
		{
			bindProperties.RemoveSelectedRows(gridProperties, true);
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
			this.bindProperties = new System.Windows.Forms.BindingSource(this.components);
			this.lblName = new System.Windows.Forms.LblLabel();
			this.txtName = new System.Windows.Forms.TxtTextBox();
			this.pnlValuesTop = new System.Windows.Forms.Panel();
			this.btnNew = new System.Windows.Forms.BtnLightweight();
			this.btnDelete = new System.Windows.Forms.BtnLightweight();
			this.gridProperties = new Dravidor.Windows.Grid();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridProperties)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlValuesTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(Dravidor.Cooperative.Business.GenericClass);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.gridProperties);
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
			this.pnlValuesTop.Controls.Add(this.btnNew);
			this.pnlValuesTop.Controls.Add(this.btnDelete);
			this.pnlValuesTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlValuesTop.Name = "pnlValuesTop";
			this.pnlValuesTop.Size = new System.Drawing.Size(500, 68);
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
			// btnNew
			// 
			this.btnNew.IsLightweight = true;
			this.btnNew.Location = new System.Drawing.Point(0, 38);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(60, 23);
			this.btnNew.TabIndex = 3;
			this.btnNew.Text = "New";
			this.toolTip.SetToolTip(this.btnNew, "New property");
			this.btnNew.Click += new System.EventHandler(this.New);
			// 
			// btnDelete
			// 
			this.btnDelete.IsLightweight = true;
			this.btnDelete.Location = new System.Drawing.Point(66, 38);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(60, 23);
			this.btnDelete.TabIndex = 4;
			this.btnDelete.Text = "Delete";
			this.toolTip.SetToolTip(this.btnDelete, "Delete property");
			this.btnDelete.Click += new System.EventHandler(this.Delete);
			// 
			// gridProperties
			// 
			this.gridProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridProperties.Name = "gridProperties";
			this.gridProperties.TabIndex = 1;
			// 
			// FormGenericClassEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(724, 441);
			this.Name = "FormGenericClassEdit";
			this.Text = "Edit Generic Class";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridProperties)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlValuesTop.ResumeLayout(false);
			this.pnlValuesTop.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
