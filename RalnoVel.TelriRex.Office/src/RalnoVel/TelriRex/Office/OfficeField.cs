/*
 * Reads and writes document field values as Office document properties on Word documents, Excel
 * workbooks and PowerPoint presentations, and as Word document variables.
 * GetOfficePropertyLocation decides where each field type lives, and the per-host overloads route
 * to the matching collection before sharing TryGetProperty, SetProperty and the type conversions
 * AsMsDocPropertyType and ToMsPropertyValue. Only Word honours the Variables location;
 * presentations and workbooks send those field types to custom properties. Store methods return
 * true only when something was actually written, which is how the update methods report a change.
 * Exceptions raised while looking up or setting a property are passed to Dump and come back as
 * null or false.
 */
using System;
using System.Collections.Generic;
using MSO = Microsoft.Office.Core;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Dravidor.Business;
using Dravidor.Office;
using Document = Microsoft.Office.Interop.Word.Document;

namespace RalnoVel.TelriRex.Office
{
	
	public static class OfficeField
	{
		/// <summary>
		/// Names of the two custom properties that the ClearAll methods remove outright, after
		/// every field type has been blanked.
		/// </summary>
		public const string CT_DOCUMENT_ID = "CT_DocumentId";
		public const string  CT_REVISION_ID = "CT_RevisionId";
		public const string  CT_PDF_ON_SAVE = "CT_PdfOnSave";
		public const string  CT_PDF_ON_CLOSE = "CT_PdfOnClose";
		
		
		// MS Office interface
		
		public static OfficePropertyLocation GetOfficePropertyLocation(this DocumentFieldType fieldType)
		{
			var propertyType = fieldType.DocumentPropertyType;
			
			switch(propertyType)
			{
				case DocumentPropertyTypeEnum.Author:
				case DocumentPropertyTypeEnum.Category:
				case DocumentPropertyTypeEnum.Subject:
					return OfficePropertyLocation.BuiltIn;
				default:
					// Any other property type goes to Word document variables when
					// IsMaxLengthGT255 is true for its type, and to custom properties otherwise;
					// the types listed above, named as Office's own document properties, always
					// map to built-in properties.
					if (propertyType.IsMaxLengthGT255())
						return OfficePropertyLocation.Variables;
					else
						return OfficePropertyLocation.Custom;
			}
		}
		
		
		/// <summary>
		/// A Variables location also lands here in custom properties, since presentations are given
		/// no variable branch.
		/// </summary>
		public static MSO.DocumentProperties GetDocumentProperties(Presentation presentation, DocumentFieldType fieldType)
		{ 
			if (GetOfficePropertyLocation(fieldType) == OfficePropertyLocation.BuiltIn)
				return presentation.BuiltInDocumentProperties; 
			else
				return presentation.CustomDocumentProperties; 
		}

		
		public static MSO.DocumentProperties GetDocumentProperties(Document wordDocument, DocumentFieldType fieldType) 
		{ 
			var wasSaved = wordDocument.Saved; // getting a variable seems to modify the saved flag, using !hasProperty, this cleared the flag and caused the document to not close
			MSO.DocumentProperties result;
			if (GetOfficePropertyLocation(fieldType) == OfficePropertyLocation.BuiltIn)
				result = wordDocument.BuiltInDocumentProperties;
			else
				result = wordDocument.CustomDocumentProperties; 
			// Restored after either branch, so a lookup that only reads leaves the Saved flag as
			// the caller had it.
			wordDocument.Saved = wasSaved;
			return result;
		}
			
		/// <summary>
		/// Same routing as for presentations; note that Excel spells the built-in collection
		/// Builtin.
		/// </summary>
		public static MSO.DocumentProperties GetDocumentProperties(Workbook workbook, DocumentFieldType fieldType) 
		{ 
			if (GetOfficePropertyLocation(fieldType) == OfficePropertyLocation.BuiltIn)
				return workbook.BuiltinDocumentProperties; 
			else
				return workbook.CustomDocumentProperties; 
		}

		/// <summary>
		/// Searches only built-in or custom properties, so for a Variables-location field it looks
		/// in custom properties; HasProperty and StoreOfficeProperty for Word check the location
		/// first.
		/// </summary>
		public static MSO.DocumentProperty GetProperty(Document wordDocument, DocumentFieldType fieldType)
		{ 
			var documentProperties = GetDocumentProperties(wordDocument, fieldType);
			var propertyName = fieldType.GetFieldName();
			return TryGetProperty(documentProperties, propertyName);
		}

		public static MSO.DocumentProperty GetProperty(Workbook workbook, DocumentFieldType fieldType) 
		{ 
			var documentProperties = GetDocumentProperties(workbook, fieldType);
			var propertyName = fieldType.GetFieldName();
			return TryGetProperty(documentProperties, propertyName);
		}

		public static bool HasProperty(Presentation presentation, DocumentFieldType fieldType) 
		{ 
			return GetProperty(presentation, fieldType) != null;
		}

		/// <summary>
		/// Variables-location fields are looked up among Word variables, everything else among
		/// document properties.
		/// </summary>
		public static bool HasProperty(Document wordDocument, DocumentFieldType fieldType) 
		{
			if (GetOfficePropertyLocation(fieldType) == OfficePropertyLocation.Variables)
				return TryGetWordVariable(wordDocument, fieldType) != null;
			else
				return GetProperty(wordDocument, fieldType) != null;
		}

		public static bool HasProperty(Workbook workbook, DocumentFieldType fieldType) 
		{ 
			return GetProperty(workbook, fieldType) != null;
		}

		public static bool StoreOfficeProperty(Presentation presentation, DocumentFieldType fieldType, object value)
		{
			var docProps = GetDocumentProperties(presentation, fieldType);
			return StoreOfficeProperty(docProps, fieldType, value);
		}

		public static bool StoreOfficeProperty(Document wordDocument, DocumentFieldType fieldType, object value)
		{
			if (GetOfficePropertyLocation(fieldType) == OfficePropertyLocation.Variables)
				return StoreWordVariable(wordDocument, fieldType, value);
			else
			{
				var docProps = GetDocumentProperties(wordDocument, fieldType);
				return StoreOfficeProperty(docProps, fieldType, value);
			}
		}
		
		public static bool StoreOfficeProperty(Workbook workbook, DocumentFieldType fieldType, object value)
		{
			var docProps = GetDocumentProperties(workbook, fieldType);
			return StoreOfficeProperty(docProps, fieldType, value);
		}
		
		/// <summary>
		/// Linear scan with an exact, case-sensitive name match; any exception during enumeration
		/// is dumped and reported as null, so a failure reads the same as a missing variable.
		/// </summary>
		public static Variable TryGetWordVariable(Document wordDocument, DocumentFieldType fieldType)
		{
			var fieldName = fieldType.GetFieldName();
			try
			{
				foreach (Variable v in wordDocument.Variables)
				{
					if (v.Name == fieldName) return v;
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return null;
		}
		
		/// <summary>
		/// Returns false only when an existing variable already holds the same display text. For
		/// example, storing an empty value twice writes " " the first time and, on the second call,
		/// compares " " with " " and returns false.
		/// </summary>
		public static bool StoreWordVariable(Document wordDocument, DocumentFieldType fieldType, object value)
		{
			var variable = TryGetWordVariable(wordDocument, fieldType);
			string valueDisplay = DocumentFieldTypeValueInfo.GetValueDisplay(value);
			if (variable == null)
			{
				var propName = fieldType.GetFieldName();
				if (string.IsNullOrEmpty(valueDisplay))
					valueDisplay = " ";
	        	object oValue = valueDisplay;
				// A new variable always counts as a change.
				variable = wordDocument.Variables.Add(propName, ref oValue);
			}
			else
			{
				// An empty value is stored as a single space too, as Word takes no empty text.
				if (string.IsNullOrEmpty(valueDisplay))
					valueDisplay = " ";
				if (variable.Value != valueDisplay)
					variable.Value = valueDisplay;
				else
					return false;
			}
			return true;
		}
		
		
		/// <summary>
		/// A field's data type picks the Office property type, which then converts the value; an
		/// Integer field given "42" becomes msoPropertyTypeNumber with 42. The conversion runs
		/// outside SetProperty's try block, so a value that cannot be converted throws to the
		/// caller.
		/// </summary>
		public static bool StoreOfficeProperty(MSO.DocumentProperties documentProperties, DocumentFieldType fieldType, object value)
		{
			var name = fieldType.GetFieldName();
			var msDocFieldType = fieldType.AsMsDocPropertyType();
			var msValue = msDocFieldType.ToMsPropertyValue(value);
			return SetProperty(documentProperties, name, msDocFieldType, msValue);
		}
		
		public static MSO.DocumentProperty GetProperty(Presentation presentation, DocumentFieldType fieldType)
		{ 
			var documentProperties = GetDocumentProperties(presentation, fieldType); 
			var propertyName = fieldType.GetFieldName();
			return TryGetProperty(documentProperties, propertyName);
		}
		
		
		/// <summary>
		/// The value is stored first, then a DOCVARIABLE or DOCPROPERTY field naming it is inserted
		/// at the current selection of the document's Word application, matching where the value
		/// was stored.
		/// </summary>
		public static void InsertFieldAtCursor(Document wordDocument, DocumentFieldType fieldType, object value)
		{
			StoreOfficeProperty(wordDocument, fieldType, value);
			object fieldName = fieldType.GetFieldName();
	        object ftype = GetOfficePropertyLocation(fieldType) == OfficePropertyLocation.Variables ? (object)WdFieldType.wdFieldDocVariable : (object)WdFieldType.wdFieldDocProperty;
	        object missing = System.Type.Missing;
	        Microsoft.Office.Interop.Word.Field theField;
	        theField = wordDocument.Fields.Add(wordDocument.Application.Selection.Range, 
	        	ref ftype, ref fieldName, ref missing);
		}

		/// <summary>
		/// Linear scan by exact name; exceptions while enumerating are dumped and yield null.
		/// </summary>
		public static MSO.DocumentProperty TryGetProperty(MSO.DocumentProperties documentProperties, string propertyName)
		{
    		try
    		{
	    		foreach(System.Object objDocProperty in documentProperties)
				{
	    			if (((MSO.DocumentProperty)objDocProperty).Name == propertyName)
						return ((MSO.DocumentProperty)objDocProperty);
				}
    		}
    		catch (Exception ex)
    		{
				ex.Dump();
    		}
    		return null;
		}
		
		
		/// <summary>
		/// Returns true when the property was added or its value changed, false when the value was
		/// already equal or an exception was dumped.
		/// </summary>
		public static bool SetProperty(MSO.DocumentProperties documentProperties, string propertyName, MSO.MsoDocProperties type, object value)
		{
			try
	        {
				var docProp = TryGetProperty(documentProperties, propertyName);
				// A null value is stored as an empty string property, so clearing a Boolean or
				// Date property deletes it and re-adds it as a string.
				if (value == null)
				{
					type = MSO.MsoDocProperties.msoPropertyTypeString;
					value = string.Empty;
				}
	            if (docProp != null)
				{
					// Office cannot retype an existing property, so a type mismatch deletes it and
					// lets the Add below recreate it; an existing Number 5 stored as string "5" is
					// replaced this way.
					if (docProp.Type != type)
					{
						docProp.Delete();
						docProp = null;
					}
					else
					{
						// The null check comes first so Equals is never called on a null current
						// value; value itself is non-null here after the step above.
						if ((docProp.Value == null && value != null) || !docProp.Value.Equals(value))
							docProp.Value = value;
						else
							return false;
					}
				}
	            if (docProp == null)
					docProp = documentProperties.Add(Name:propertyName, LinkToContent:false, Type:type, Value:value, LinkSource:System.Type.Missing);
	            return true;
	        }
	        catch (Exception ex)
	        {
				ex.Dump();
	        }
	        return false;
		}
		
		/// <summary>
		/// Only fields already present in the document are rewritten; fields missing from it are
		/// skipped rather than added.
		/// </summary>
		public static bool UpdateProperties(Document wordDocument, DocumentFieldTypeValueDictionary values)
		{
			bool changed = false;
			foreach(KeyValuePair<DocumentFieldType, object> field in (Dictionary<DocumentFieldType, object>)values)
			{
				var fieldType = field.Key;
				if (HasProperty(wordDocument, fieldType))
				{
					if (StoreOfficeProperty(wordDocument, fieldType, field.Value))
						changed = true;
				}
			}
			return changed;
		}

		/// <summary>
		/// Skips every field type that does not map to a built-in property; the caller passes the
		/// built-in collection directly, so this works for any host.
		/// </summary>
		public static bool UpdateBuiltinProperties(MSO.DocumentProperties builtinProperties, DocumentFieldTypeValueDictionary values)
		{
			bool changed = false;
			foreach(KeyValuePair<DocumentFieldType, object> field in (Dictionary<DocumentFieldType, object>)values)
			{
				var fieldType = field.Key;
				if (GetOfficePropertyLocation(fieldType) != OfficePropertyLocation.BuiltIn)
					continue;
				if (StoreOfficeProperty(builtinProperties, fieldType, field.Value))
					changed = true;
			}
			return changed;
		}
		
		/// <summary>
		/// Null passes through unchanged and is turned into an empty string by SetProperty. Convert
		/// throws on text it cannot parse, such as "abc" for a Number property.
		/// </summary>
		public static object ToMsPropertyValue(this MSO.MsoDocProperties msDocFieldType, object value)
		{
			if (value == null) return null;
			switch(msDocFieldType)
			{
				case MSO.MsoDocProperties.msoPropertyTypeString: 
					return value.ToString();
				case MSO.MsoDocProperties.msoPropertyTypeBoolean: 
					return Convert.ToBoolean(value);
				case MSO.MsoDocProperties.msoPropertyTypeDate: 
					return Convert.ToDateTime(value);
				case MSO.MsoDocProperties.msoPropertyTypeFloat: 
					return Convert.ToDouble(value);
				case MSO.MsoDocProperties.msoPropertyTypeNumber:
					return Convert.ToInt32(value);
			}
			return value.ToString();
		}
		
		/// <summary>
		/// All three boolean kinds share the Office Boolean type; any data type not listed,
		/// including text, becomes a string property.
		/// </summary>
		public static MSO.MsoDocProperties AsMsDocPropertyType(this DocumentFieldType fieldType)
		{
			var dataType = fieldType.GetDataType();
			switch(dataType)
			{
				case Dravidor.Business.DataTypeEnum.Bool: 
				case Dravidor.Business.DataTypeEnum.BoolYesNo: 
				case Dravidor.Business.DataTypeEnum.BoolOnOff: 
					return MSO.MsoDocProperties.msoPropertyTypeBoolean;
				case Dravidor.Business.DataTypeEnum.Date: 
					return MSO.MsoDocProperties.msoPropertyTypeDate;
				case Dravidor.Business.DataTypeEnum.Integer: 
					return MSO.MsoDocProperties.msoPropertyTypeNumber;
				case Dravidor.Business.DataTypeEnum.Decimal: 
					return MSO.MsoDocProperties.msoPropertyTypeFloat;
			}
			return MSO.MsoDocProperties.msoPropertyTypeString;
		}
		
		/// <summary>
		/// Each known field type found in the document is set to null, which leaves variables
		/// holding " " and properties holding an empty string, rather than removing them.
		/// </summary>
		public static void ClearAllWordProperties(Document wordDocument)
		{
			var all = DocumentFieldType.GetAllDocumentFieldTypes();
			foreach(var fieldType in all)
			{
				if (HasProperty(wordDocument, fieldType))
					StoreOfficeProperty(wordDocument, fieldType, null);
			}
			wordDocument.RemoveCustomProperty(CT_DOCUMENT_ID);
			wordDocument.RemoveCustomProperty(CT_REVISION_ID);
		}

		/// <summary>
		/// Same clearing as for Word, but every field type is checked among document properties
		/// only.
		/// </summary>
		public static void ClearAllPresentationProperties(Presentation presentation)
		{
			var all = DocumentFieldType.GetAllDocumentFieldTypes();
			foreach(var fieldType in all)
			{
				if (HasProperty(presentation, fieldType))
					StoreOfficeProperty(presentation, fieldType, null);
			}
			presentation.RemoveCustomProperty(CT_DOCUMENT_ID);
			presentation.RemoveCustomProperty(CT_REVISION_ID);
		}

		/// <summary>
		/// Same clearing as for presentations, applied to the workbook's property collections.
		/// </summary>
		public static void ClearAllWorkbookProperties(Workbook workbook)
		{
			var all = DocumentFieldType.GetAllDocumentFieldTypes();
			foreach(var fieldType in all)
			{
				if (HasProperty(workbook, fieldType))
					StoreOfficeProperty(workbook, fieldType, null);
			}
			workbook.RemoveCustomProperty(CT_DOCUMENT_ID);
			workbook.RemoveCustomProperty(CT_REVISION_ID);
		}
	}
}
