/*
 * Models the places in an Excel workbook where document field values appear, named ranges and text
 * boxes, and writes values into them. ExcelFieldsDictionary groups ExcelField entries by field
 * type. Each group is an ExcelFieldList that numbers repeated occurrences by instance. The
 * expected order is BuildAll to collect the fields from the workbook, UpdateValues to assign the
 * values, then StoreFields to write them back, which reports whether anything in the workbook
 * changed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using System.Linq.Expressions;
using System.Reflection;
using Dravidor.Business;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.Office
{
	public class ExcelField
	{
		#region Constructors
		public ExcelField(DocumentFieldType fieldType, ExcelStorageType storageType, string id, int? instance = null, object value = null)
		{
			FieldType = fieldType;
			FieldName = fieldType.GetFieldName();
			StorageType = storageType;
			Id = id;
			Instance = instance;
			Value = value;
		}
		#endregion // Constructors

		#region Properties
		public DocumentFieldType FieldType { get; private set; }
		public string FieldName { get; private set; }
		public ExcelStorageType StorageType { get; private set; }
		public string Id { get; private set; }
		public int? Instance { get; set; }
		public object Value { get; set; }

		/// <summary>
		/// Name used to find the field in the workbook: the field name alone when there is no
		/// instance, otherwise the field name, a dot and the instance. So FieldName Title with
		/// Instance 2 gives Title.2.
		/// </summary>
		public string RangeName { get { return Instance != null ? String.Format("{0}.{1}", FieldName, Instance) : FieldName; } }
		public string ValueDisplay { get { return DocumentFieldTypeValueInfo.GetValueDisplay(Value); } }
		#endregion // Properties
	}

	public class ExcelFieldList : List<ExcelField>
	{
		#region Constructors
		public ExcelFieldList(DocumentFieldType fieldType)
		{
			FieldType = fieldType;
		}
		#endregion // Constructors

		#region Properties
		public DocumentFieldType FieldType { get; private set; }
		/// <summary>
		/// An empty list yields null, so the first field added carries no instance. Otherwise the
		/// result is one more than the largest instance present, with null instances counted as 0.
		/// For instances null and 3 the next is 4; for a single field with null it is 1.
		/// </summary>
		public int? NextInstance
		{
			get
			{
				if (Count == 0)
					return null;
				var max = 0;
				foreach (var field in this)
				{
					var instance = field.Instance;
					if (instance != null && instance > max)
						max = instance.Value;
				}
				return max + 1;
			}
		}
		#endregion // Properties

		#region Methods
		public ExcelField AddNewField(string id, ExcelStorageType storageType = ExcelStorageType.Name)
		{
			var nextInstance = NextInstance;
			var field = new ExcelField(FieldType, storageType, id, nextInstance);
			Add(field);
			return field;
		}

		/// <summary>
		/// Uses nullable equality, so passing null finds the field that has no instance; the first
		/// match is returned.
		/// </summary>
		public ExcelField GetField(int? instance)
		{
			foreach (var field in this)
			{
				if (field.Instance == instance)
					return field;
			}
					
			return null;
		}

		public void RemoveByInstance(int? instance)
		{
			// Walks backwards so RemoveAt does not shift the positions of entries still to be
			// checked. Every field with a matching instance is removed, not just the first.
			var count = Count;
			while (count-- > 0)
			{
				var field = this[count];
				if (field.Instance == instance)
					RemoveAt(count);
			}
		}
		#endregion // Methods
	}

	public partial class ExcelFieldsDictionary : Dictionary<DocumentFieldType, ExcelFieldList>
	{
		#region Constructors
		public ExcelFieldsDictionary()
		{
		}
		#endregion // Constructors

		#region Methods
		/// <summary>
		/// Creates the list for a field type on first use, so the new field's instance follows only
		/// the existing entries of that same type.
		/// </summary>
		public ExcelField AddNewField(DocumentFieldType fieldType, string id = null, ExcelStorageType storageType = ExcelStorageType.Name)
		{
			ExcelFieldList excelFieldList;
			if (!TryGetValue(fieldType, out excelFieldList))
			{
				excelFieldList = new ExcelFieldList(fieldType);
				Add(fieldType, excelFieldList);
			}

			return excelFieldList.AddNewField(id, storageType);
		}

		public ExcelField AddNewField(DocumentFieldType fieldType, string id, ExcelStorageType storageType, object  value)
		{
			var excelNamedField = AddNewField(fieldType, id, storageType);
			if (excelNamedField != null)
				excelNamedField.Value = value;
			return excelNamedField;
		}

		public void BuildAll(Microsoft.Office.Interop.Excel.Workbook workbook)
		{
			// Clearing first keeps a rebuild from appending duplicates of the entries from an
			// earlier build.
			Clear();
			BuildNames(workbook);
			BuildShapes(workbook);
		}

		private void BuildShapes(Workbook workbook)
		{
			foreach (Worksheet worksheet in workbook.Worksheets)
			{
				Shapes shapes = worksheet.Shapes;
				foreach (Microsoft.Office.Interop.Excel.Shape shape in shapes)
				{
					if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoTextBox)
						continue;
					int? instance = null;
					string name = shape.Name;
					// Only text boxes whose names parse as a field type become fields. The
					// instance parsed from the name then replaces the one AddNewField assigned,
					// and the box's current text becomes the value.
					var documentFieldType = DocumentFieldType.ToDocumentFieldType(name, out instance);
					if (documentFieldType == null)
						continue;
					var excelFieldName = AddNewField(documentFieldType.Value, shape.Name, ExcelStorageType.TextBox);
					excelFieldName.Instance = instance;
					excelFieldName.Value = shape.TextEffect.Text;
				}
			}
		}

		public void UpdateValues(Document document)
		{
			var documentValues = document.GetAllValues((DocumentRevision)null);

			foreach (var kvp1 in this)
			{
				DocumentFieldType documentFieldType = kvp1.Key;
				var nameList = kvp1.Value;
				object value = document.GetValue(documentFieldType, null);
				foreach (var nameInfo in nameList)
					nameInfo.Value = value;
			}
		}

		/// <summary>
		/// Every field of one type receives the same value, looked up in values by that type.
		/// </summary>
		public void UpdateValues(DocumentFieldTypeValueDictionary values)
		{
			foreach (var kvp1 in this)
			{
				DocumentFieldType documentFieldType = kvp1.Key;
				var nameList = kvp1.Value;
				object value = null;
				values.TryGetValue(documentFieldType, out value);
				foreach (var nameInfo in nameList)
					nameInfo.Value = value;
			}
		}

		public bool StoreFields(Workbook workbook)
		{
			bool anyChanges = StoreFieldNames(workbook);
			if (StoreFieldTextBoxes(workbook))
				anyChanges = true;
			return anyChanges;
		}

		/// <summary>
		/// Handles only fields stored as workbook names. A failing lookup or write for one field is
		/// caught and dumped, so the remaining fields are still processed.
		/// </summary>
		public bool StoreFieldNames(Workbook workbook)
		{
			bool anyChanges = false;
			foreach (var kvp1 in this)
			{
				DocumentFieldType documentFieldType = kvp1.Key;
				var nameList = kvp1.Value;

				foreach (var nameInfo in nameList)
				{
					try
					{
						if (nameInfo.StorageType != ExcelStorageType.Name)
							continue;
						
						var name = workbook.Names.Item(nameInfo.RangeName);
						if (name == null)
							continue;

						if (StoreFieldName(name, nameInfo))
							anyChanges = true;
					}
					catch (Exception ex)
					{
						ex.Dump();
					}
				}
			}

			return anyChanges;
		}

		/// <summary>
		/// Maps a data type to an Excel number format: dates use the current culture's short date
		/// pattern, text-like types use "@", booleans use "#", and everything else uses
		/// "General".
		/// </summary>
		public static string NumberCellFormat(DataTypeEnum dataType)
		{
			switch (dataType)
			{
				case DataTypeEnum.Date:
					// The result follows the current culture, so the same date field can get
					// different formats on differently configured machines.
					return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
				case DataTypeEnum.Text:
				case DataTypeEnum.MultilineText:
				case DataTypeEnum.Url:
				case DataTypeEnum.ImageUrl:
				case DataTypeEnum.Guid:
				case DataTypeEnum.Categorical:
					return "@";
				case DataTypeEnum.BoolYesNo:
				case DataTypeEnum.BoolOnOff:
				case DataTypeEnum.Bool:
					return "#";
				default:
					return "General";
			}
		}

		/// <summary>
		/// Formats match when they are equal ignoring case, or when both start with a digit, '.' or
		/// '#'. So 0.00 and #,##0 count as similar, while General and 0 do not.
		/// </summary>
		public static bool IsNumberFormatSimilar(string numberFormat1, string numberFormat2)
		{
			if (String.Compare(numberFormat1, numberFormat2, true) == 0)
				return true;
			else if (IsNumeric(numberFormat1) && IsNumeric(numberFormat2))
				return true;
			return false;
		}

		public static bool IsNumeric(string numberFormat)
		{
			if (String.IsNullOrEmpty(numberFormat))
				return false;

			char c = numberFormat[0];
			if (Char.IsNumber(c))
				return true;
			else if (c == '.')
				return true;
			else if (c == '#')
				return true;
			return false;
		}

		/// <summary>
		/// Looks for each text-box field's range name on every worksheet, and a matching shape
		/// found on several sheets is updated on each. A failure on one sheet is caught and dumped,
		/// so the other sheets and fields are still tried.
		/// </summary>
		public bool StoreFieldTextBoxes(Workbook workbook)
		{
			bool anyChanges = false;
			foreach (var kvp1 in this)
			{
				DocumentFieldType documentFieldTypeInfo = kvp1.Key;
				var nameList = kvp1.Value;

				foreach (var nameInfo in nameList)
				{
					if (nameInfo.StorageType != ExcelStorageType.TextBox)
						continue;
					var rangeName = nameInfo.RangeName;
					foreach (Worksheet worksheet in workbook.Worksheets)
					{
						try
						{
							var shape = (Microsoft.Office.Interop.Excel.Shape)worksheet.Shapes.Item(rangeName);
							if (shape == null)
								continue;

							if (StoreFieldTextBox(shape, nameInfo))
								anyChanges = true;
						}
						catch (Exception ex)
						{
							ex.Dump();
						}
					}
				}
			}

			return anyChanges;
		}


		/// <summary>
		/// Writes the name and display text only when they differ, so the result is true only if
		/// the shape was actually changed.
		/// </summary>
		public static bool StoreFieldTextBox(Microsoft.Office.Interop.Excel.Shape shape, ExcelField excelField)
		{
			bool anyChanges = false;
			if (shape.Name != excelField.RangeName)
			{
				shape.Name = excelField.RangeName;
				anyChanges = true;
			}

			var value = excelField.ValueDisplay;
			if (shape.TextEffect.Text != value)
			{
				shape.TextEffect.Text = value;
				anyChanges = true;
			}

			return anyChanges;
		}

		public ExcelField GetField(DocumentFieldType fieldType, int? instance)
		{
			ExcelFieldList excelNamedFieldList;
			if (!TryGetValue(fieldType, out excelNamedFieldList))
				return null;

			return excelNamedFieldList.GetField(instance);
		}

		/// <summary>
		/// Does nothing when the type has no list; otherwise removes every field of that type with
		/// the given instance.
		/// </summary>
		public void RemoveField(DocumentFieldType fieldType, int? instance)
		{
			ExcelFieldList fieldList;
			
			if (TryGetValue(fieldType, out fieldList))
				fieldList.RemoveByInstance(instance);
		}

		public void RemoveField(ExcelField excelNamedField)
		{
			ExcelFieldList fieldList;

			if (TryGetValue(excelNamedField.FieldType, out fieldList))
				fieldList.Remove(excelNamedField);
		}
		#endregion // Methods
	}
}
