using System;
using Microsoft.Office.Interop.Excel;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.Office
{
	public partial class ExcelFieldsDictionary
	{
		/// <summary>
		/// Adds a field for each defined name of the workbook that names a field type ("Title" or, for a
		/// further instance, "Title.2") and refers to cells; its value is the cell's value until
		/// UpdateValues overwrites it.
		/// </summary>
		public void BuildNames(Workbook workbook)
		{
			foreach (Name name in workbook.Names)
			{
				int? instance;
				var documentFieldType = DocumentFieldType.ToDocumentFieldType(name.Name, out instance);
				if (documentFieldType == null)
					continue;
				Range range;
				try
				{
					range = name.RefersToRange;
				}
				catch (Exception ex)
				{
					// A name of a constant or formula holds no cell to write the value into.
					ex.Dump();
					continue;
				}
				var excelField = AddNewField(documentFieldType.Value, name.Name, ExcelStorageType.Name);
				excelField.Instance = instance;
				excelField.Value = range.Value;
			}
		}

		/// <summary>
		/// Writes the field's value into the cell of the name, in the number format of the field's data
		/// type: dates and numbers as they are, anything else as its display text. Returns true when the
		/// cell changed.
		/// </summary>
		public static bool StoreFieldName(Name name, ExcelField excelField)
		{
			bool anyChanges = false;
			Range range = name.RefersToRange;

			string numberFormat = NumberCellFormat(excelField.FieldType.GetDataType());
			if (!IsNumberFormatSimilar(Convert.ToString(range.NumberFormat), numberFormat))
			{
				range.NumberFormat = numberFormat;
				anyChanges = true;
			}

			object value = excelField.Value;
			if (value is int || value is long || value is decimal || value is float)
				value = Convert.ToDouble(value);
			else if (!(value is double || value is DateTime))
				value = excelField.ValueDisplay;
			if (!Equals(range.Value ?? string.Empty, value))
			{
				range.Value = value;
				anyChanges = true;
			}

			return anyChanges;
		}
	}
}
