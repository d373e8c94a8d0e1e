using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace System.Windows.Forms
{
	/// <summary>
	/// A combo box cell that shows the DisplayMember of the item of its list whose ValueMember is
	/// the cell's value, and stores the ValueMember of the item picked, as Windows' does. Mono's
	/// DataGridViewComboBoxCell shows the value itself (a Guid for a unit's name), parses the name
	/// picked as the value (which fails, so the cell can't be left) and opens its list at the first
	/// item.
	/// </summary>
	public class DataGridViewComboBoxLookupCell : DataGridViewComboBoxCell
	{
		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
			TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
			=> Lookup(value, ValueMember, DisplayMember)
				?? base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);

		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
			TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
			=> Lookup(formattedValue, DisplayMember, ValueMember)
				?? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			if (DataGridView.EditingControl is ComboBox comboBox && initialFormattedValue is string text)
				comboBox.SelectedIndex = comboBox.FindStringExact(text);
		}

		// The resultMember of the list's item whose member has the value; null when none has.
		private object Lookup(object value, string member, string resultMember)
		{
			if (string.IsNullOrEmpty(member) || string.IsNullOrEmpty(resultMember) || !(ListBindingHelper.GetList(DataSource) is IList list))
				return null;
			PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(list);
			PropertyDescriptor key = properties.Find(member, true), result = properties.Find(resultMember, true);
			object item = key == null ? null : list.Cast<object>().FirstOrDefault(i => Equals(key.GetValue(i), value));
			return item == null ? null : result?.GetValue(item);
		}
	}
}
