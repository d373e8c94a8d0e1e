/*
 * Edits a generic object's name and the values of its properties in a grid, where each value is
 * shown and typed as text in an unbound Value column. FormatValue turns a stored value into text
 * after every data binding. OnGridValuesCellValidating checks typed text with TrySetValue without
 * storing it, and OnGridValuesCellEndEdit stores it and writes the stored value back as text.
 * BindUI points both binding sources at the object and its Properties list and moves the caller's
 * change handler onto them.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Edits a generic object (e.g. the extended data of a project): its name and a value for each
	/// property of its generic class, typed in as text and kept in the value of the property's data
	/// type. bindObject holds the generic object; the form that holds this control unbinds, resets
	/// and pauses both binding sources with its own.
	/// </summary>
	public class CtlExtendedDataEdit : UserControlBase
	{
		/// <summary>
		/// The handler attached by the last BindUI call, kept so the next call can detach it from
		/// both sources.
		/// </summary>
		private EventHandler m_onCurrentItemChanged;

		public BindingSource bindObject;
		private BindingSource bindValues;
		private DataGridViewTextBoxColumn colValue;
		private LblLabel lblName;
		private TxtTextBox txtName;
		private Grid gridValues;
		private IContainer components = null;

		public CtlExtendedDataEdit()
		{
			InitializeComponent();
			SetGrid(gridValues);
			SetUpBindings();
		}

		private void SetUpBindings()
		{
			txtName.Bind(bindObject, GenericObject.NameProperty);
			gridValues.BeginInit();
			gridValues.AddTextBoxColumn(nameof(GenericObjectPropertyValue.PropertyTypeName)).HeaderText = "Property";
			// No DataPropertyName, so the grid neither reads nor writes this column; its text is
			// converted by hand in both directions.
			colValue = new DataGridViewTextBoxColumn { Name = "colValue", HeaderText = "Value", ReadOnly = false };
			gridValues.Columns.Add(colValue);
			gridValues.AddTextBoxColumn(nameof(GenericObjectPropertyValue.UnitSymbol)).HeaderText = "Unit";
			gridValues.AddBlankFillColumn();
			// Rebinding rebuilds the rows, which empties the unbound Value cells, so they are
			// filled again after each binding.
			gridValues.DataBindingComplete += (s, e) => LoadValueCells();
			gridValues.CellValidating += OnGridValuesCellValidating;
			gridValues.CellEndEdit += OnGridValuesCellEndEdit;
			// Set before DataSource so only the columns added here appear.
			gridValues.AutoGenerateColumns = false;
			gridValues.DataSource = bindValues;
			gridValues.EndInit();
		}

		/// <summary>
		/// Binds the controls to the extended data; onCurrentItemChanged (the form's handler) is
		/// told of every change of the name or a value.
		/// </summary>
		public void BindUI<T>(GenericObjectBase<T> extendedData, EventHandler onCurrentItemChanged) where T : GenericObjectBase<T>
		{
			BindUI(extendedData == null ? null : extendedData.GenericObject, onCurrentItemChanged);
		}

		public void BindUI(GenericObject genericObject, EventHandler onCurrentItemChanged)
		{
			if (IsDesignMode) return;
			// Detaching a handler that was stored but never attached (after a null object) does
			// nothing.
			if (m_onCurrentItemChanged != null)
			{
				bindObject.CurrentItemChanged -= m_onCurrentItemChanged;
				bindValues.CurrentItemChanged -= m_onCurrentItemChanged;
			}
			m_onCurrentItemChanged = onCurrentItemChanged;
			// A null object binds the sources to types: the grid keeps its columns with no rows,
			// and the handler is stored but not attached.
			if (genericObject == null)
			{
				bindObject.DataSource = typeof(GenericObject);
				bindValues.DataSource = typeof(GenericObjectProperties);
				return;
			}
			bindObject.DataSource = genericObject;
			bindValues.DataSource = genericObject.Properties;
			if (onCurrentItemChanged != null)
			{
				bindObject.CurrentItemChanged += onCurrentItemChanged;
				bindValues.CurrentItemChanged += onCurrentItemChanged;
			}
		}

		#region Values as text

		private void LoadValueCells()
		{
			foreach (DataGridViewRow row in gridValues.Rows)
			{
				var value = row.DataBoundItem as GenericObjectPropertyValue;
				if (value != null) row.Cells[colValue.Index].Value = FormatValue(value);
			}
		}

		private void OnGridValuesCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// RowIndex -1 is the header row; other columns are left to the grid.
			if (e.ColumnIndex != colValue.Index || e.RowIndex < 0) return;
			var value = gridValues.Rows[e.RowIndex].DataBoundItem as GenericObjectPropertyValue;
			if (value == null) return;
			string error = null;
			// A dry run with set false, so nothing changes while the text may still be rejected.
			if (!TrySetValue(value, Convert.ToString(e.FormattedValue), false))
				error = string.Format(StringsScw.InvalidValue0, value.PropertyTypeDataType.GetFriendlyName());
			gridValues.Rows[e.RowIndex].ErrorText = error;
			// Cancelling keeps the cursor in the cell with the row's error text shown; a valid
			// text clears that text.
			e.Cancel = error != null;
		}

		private void OnGridValuesCellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex != colValue.Index || e.RowIndex < 0) return;
			var row = gridValues.Rows[e.RowIndex];
			var value = row.DataBoundItem as GenericObjectPropertyValue;
			if (value == null) return;
			// The text has passed validation, so this call stores it. Formatting it again shows
			// the stored form: a Decimal typed as 1,234.50 under a culture with comma thousands
			// separators reads back as 1234.5.
			TrySetValue(value, Convert.ToString(row.Cells[colValue.Index].Value), true);
			row.Cells[colValue.Index].Value = FormatValue(value);
		}

		/// <summary>
		/// The value of the property's data type, as text; empty for no value.
		/// </summary>
		internal static string FormatValue(GenericObjectPropertyValue value)
		{
			// Numbers and dates use the current culture, as TrySetValue does; Integer and Decimal
			// are printed without thousands separators.
			switch (value.PropertyTypeDataType)
			{
				case DataTypeEnum.Bool:
				case DataTypeEnum.BoolYesNo:
				case DataTypeEnum.BoolOnOff:
					return value.BoolValueDisplay;
				case DataTypeEnum.Integer:
				case DataTypeEnum.Categorical:
					return value.IntegerValue.ToString(CultureInfo.CurrentCulture);
				case DataTypeEnum.Decimal:
					return value.DecimalValue.ToString(CultureInfo.CurrentCulture);
				case DataTypeEnum.Date:
					return value.DateTimeValue.ToShortDateString();
				case DataTypeEnum.Guid:
					return value.GuidValue.ToString();
				default:
					return value.StringValue;
			}
		}

		/// <summary>
		/// Reads text as a value of the property's data type (an empty text clears a yes/no value);
		/// false when the text is no such value. The value is set only with set.
		/// </summary>
		internal static bool TrySetValue(GenericObjectPropertyValue value, string text, bool set)
		{
			// Surrounding blanks are dropped for every type, and null counts as empty.
			text = text == null ? string.Empty : text.Trim();
			switch (value.PropertyTypeDataType)
			{
				case DataTypeEnum.Bool:
				case DataTypeEnum.BoolYesNo:
				case DataTypeEnum.BoolOnOff:
					bool? boolValue;
					// Empty text gives null, so a yes/no value can be cleared; matching ignores
					// case, so true and TRUE both match bool.TrueString.
					if (text.Length == 0) boolValue = null;
					else if (IsAnyOf(text, bool.TrueString, StringsBiz.Yes, StringsScb.On, StringsScb.True)) boolValue = true;
					else if (IsAnyOf(text, bool.FalseString, StringsBiz.No, StringsScb.Off, StringsScb.False)) boolValue = false;
					else return false;
					if (set) value.BoolValue = boolValue;
					return true;
				case DataTypeEnum.Integer:
				case DataTypeEnum.Categorical:
					long integerValue;
					// Empty text counts as 0; NumberStyles.Integer allows a sign but no thousands
					// separator, so -42 is read while 1,000 is rejected.
					if (!long.TryParse(text.Length == 0 ? "0" : text, NumberStyles.Integer, CultureInfo.CurrentCulture, out integerValue)) return false;
					if (set) value.IntegerValue = integerValue;
					return true;
				case DataTypeEnum.Decimal:
					double decimalValue;
					// Float with AllowThousands takes signs, group separators and an exponent, so
					// under a culture with a point as decimal separator 1.5e3 gives 1500.
					if (!double.TryParse(text.Length == 0 ? "0" : text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out decimalValue)) return false;
					if (set) value.DecimalValue = decimalValue;
					return true;
				case DataTypeEnum.Date:
					DateTime dateTimeValue;
					// Empty text is not a date and is rejected, unlike the other types.
					if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out dateTimeValue)) return false;
					if (set) value.DateTimeValue = dateTimeValue;
					return true;
				case DataTypeEnum.Guid:
					Guid guidValue;
					// Empty text gives Guid.Empty; any other text must be in a form Guid.TryParse
					// reads.
					if (text.Length == 0) guidValue = Guid.Empty;
					else if (!Guid.TryParse(text, out guidValue)) return false;
					if (set) value.GuidValue = guidValue;
					return true;
				default:
					// Any other data type keeps the trimmed text as it is and never fails.
					if (set) value.StringValue = text;
					return true;
			}
		}

		private static bool IsAnyOf(string text, params string[] values)
		{
			foreach (var value in values)
			{
				if (string.Equals(text, value, StringComparison.CurrentCultureIgnoreCase)) return true;
			}
			return false;
		}

		#endregion

		public void UnbindBindingSources(bool saveObject)
		{
			// The values are a child list of the generic object, so they are unbound first.
			bindValues.Unbind(saveObject);
			bindObject.Unbind(saveObject);
		}

		public void SetRaiseListChangedEvents(bool value)
		{
			// While false, the controls are not refreshed for list changes; ResetBindingSources
			// brings them up to date afterwards.
			bindObject.RaiseListChangedEvents = value;
			bindValues.RaiseListChangedEvents = value;
		}

		public void ResetBindingSources()
		{
			bindObject.ResetBindings(false);
			bindValues.ResetBindings(false);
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
			this.bindObject = new System.Windows.Forms.BindingSource(this.components);
			this.bindValues = new System.Windows.Forms.BindingSource(this.components);
			this.lblName = new System.Windows.Forms.LblLabel();
			this.txtName = new System.Windows.Forms.TxtTextBox();
			this.gridValues = new Dravidor.Windows.Grid();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridValues)).BeginInit();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(Dravidor.Cooperative.Business.GenericObject);
			// 
			// bindValues
			// 
			this.bindValues.DataSource = typeof(Dravidor.Cooperative.Business.GenericObjectProperties);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(9, 9);
			this.lblName.Name = "lblName";
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(100, 6);
			this.txtName.MaxLength = 255;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(318, 23);
			this.txtName.TabIndex = 1;
			// 
			// gridValues
			// 
			this.gridValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gridValues.Location = new System.Drawing.Point(9, 38);
			this.gridValues.Name = "gridValues";
			this.gridValues.Size = new System.Drawing.Size(409, 247);
			this.gridValues.TabIndex = 2;
			// 
			// CtlExtendedDataEdit
			// 
			this.Controls.Add(this.gridValues);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Name = "CtlExtendedDataEdit";
			this.Size = new System.Drawing.Size(424, 291);
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridValues)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
