// Stand-in for Office: the file behind an open Word document, Excel workbook or PowerPoint presentation.
// An OpenXml file is held open in memory (DocumentFormat.OpenXml) while the document is open; its custom
// properties, built-in properties and Word document variables are read on open and written into the file
// on save (docProps/custom.xml, core.xml, app.xml, word/settings.xml docVars). Any other file is kept as
// bytes, and its properties and variables go to a sidecar file "<file>.properties.xml" beside it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.VariantTypes;
using Microsoft.Office.Core;
using Ap = DocumentFormat.OpenXml.ExtendedProperties;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace OfficeStandIn
{
	internal enum OfficeApp
	{
		Word,
		Excel,
		PowerPoint,
	}

	/// <summary>A Word document variable.</summary>
	internal sealed class NamedValue
	{
		public string Name;
		public string Value;
	}

	internal sealed class OfficeFile : IDisposable
	{
		private const string SidecarSuffix = ".properties.xml";
		private const string CustomFormatId = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}";
		private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		/// <summary>Built-in properties kept in docProps/core.xml, then those kept in docProps/app.xml.</summary>
		private static readonly string[] CoreNames =
		{
			"Title", "Subject", "Author", "Keywords", "Comments", "Last Author", "Revision Number", "Last Print Date",
			"Creation Date", "Last Save Time", "Category", "Content status", "Content type", "Language", "Document version",
		};
		private static readonly string[] AppNames = { "Template", "Company", "Manager", "Application Name", "Hyperlink base" };

		private MemoryStream m_stream;
		private byte[] m_bytes;

		private OfficeFile(OfficeApp app, Action changed)
		{
			App = app;
			Changed = changed;
			CustomProperties = new DocumentProperties(false, changed);
			BuiltInProperties = new DocumentProperties(true, changed);
		}

		public OfficeApp App { get; }
		public Action Changed { get; }

		/// <summary>The OpenXml package, or null when the file is of another format.</summary>
		public OpenXmlPackage Package { get; private set; }

		/// <summary>The full path, or null for a new document that was never saved.</summary>
		public string FullName { get; private set; }

		public DocumentProperties CustomProperties { get; }
		public DocumentProperties BuiltInProperties { get; }
		public List<NamedValue> Variables { get; } = new List<NamedValue>();

		/// <summary>
		/// Whether the document saves as an OpenXml template. The type is changed in the copies
		/// written, not in the open package (the OpenXml SDK would drop its unsaved changes).
		/// </summary>
		public bool IsTemplate { get; private set; }

		private static bool IsTemplatePackage(OpenXmlPackage package) =>
			package is WordprocessingDocument w ? w.DocumentType == WordprocessingDocumentType.Template
			: package is SpreadsheetDocument s ? s.DocumentType == SpreadsheetDocumentType.Template
			: package is PresentationDocument p && p.DocumentType == PresentationDocumentType.Template;

		public static OfficeFile Open(OfficeApp app, string path, Action changed)
		{
			path = Path.GetFullPath(path);
			if (!File.Exists(path))
				throw new COMException("Sorry, we couldn't find " + path + ". Is it possible it was moved, renamed or deleted?");
			var file = new OfficeFile(app, changed) { FullName = path };
			// The file is read whole and not kept open, so unlike Office it is not locked and can
			// be changed or deleted on disk while the document is open.
			file.Load(File.ReadAllBytes(path));
			file.ReadProperties(path + SidecarSuffix);
			return file;
		}

		/// <summary>A new, unsaved document: a copy of the template, or a blank Word document.</summary>
		public static OfficeFile New(OfficeApp app, string templatePath, Action changed)
		{
			var file = new OfficeFile(app, changed);
			if (templatePath == null)
				file.Load(NewWordDocument());
			else
			{
				file.Load(File.ReadAllBytes(Path.GetFullPath(templatePath)));
				file.IsTemplate = false;
			}
			file.ReadProperties(templatePath == null ? null : Path.GetFullPath(templatePath) + SidecarSuffix);
			return file;
		}

		/// <summary>
		/// Writes the document to path; asTemplate true/false changes it to an OpenXml template/document
		/// first (a file of another format is turned into OpenXml by LibreOffice), null keeps its format.
		/// The document is then the file at path.
		/// </summary>
		public void SaveAs(string path, bool? asTemplate)
		{
			path = Path.GetFullPath(path);
			if (asTemplate != null)
			{
				if (Package == null)
					ConvertToOpenXml();
				IsTemplate = asTemplate.Value;
			}
			WriteCopy(path);
			FullName = path;
		}

		public void ExportPdf(string pdfPath) => Export("pdf", pdfPath);

		/// <summary>Writes the sheet with the 1-based number as CSV (UTF-8, comma, values as shown).</summary>
		public void ExportCsv(string csvPath, int sheetNumber) =>
			Export("csv:Text - txt - csv (StarCalc):44,34,76,1,,0,false,true,true,false,false," + sheetNumber, csvPath);

		public void Dispose()
		{
			Package?.Dispose();
			Package = null;
			m_stream?.Dispose();
			m_stream = null;
		}

		private void Export(string filter, string targetPath)
		{
			string folder = Path.Combine(Path.GetTempPath(), "office-stand-in-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				string name = FullName == null ? "Document" : Path.GetFileNameWithoutExtension(FullName);
				string extension = Package != null ? OpenXmlExtension : Path.GetExtension(FullName);
				string copy = Path.Combine(folder, name + extension);
				WriteCopy(copy);
				LibreOffice.Convert(copy, filter, targetPath);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		private string OpenXmlExtension => App == OfficeApp.Word ? ".docx" : App == OfficeApp.Excel ? ".xlsx" : ".pptx";

		private void WriteCopy(string path)
		{
			string sidecar = path + SidecarSuffix;
			if (Package != null)
			{
				using (var stream = new MemoryStream())
				{
					using (var clone = Package.Clone(stream))
					{
						if (IsTemplatePackage(clone) != IsTemplate)
							ChangeType(clone, IsTemplate);
						WriteProperties(clone);
					}
					File.WriteAllBytes(path, stream.ToArray());
				}
				if (File.Exists(sidecar))
					File.Delete(sidecar);
			}
			else
			{
				File.WriteAllBytes(path, m_bytes);
				// Office keeps the properties of a binary file inside the file; here they go to a
				// separate file beside it, which Office would not read.
				WriteSidecar(sidecar);
			}
		}

		private void ConvertToOpenXml()
		{
			string folder = Path.Combine(Path.GetTempPath(), "office-stand-in-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				string source = Path.Combine(folder, "source" + Path.GetExtension(FullName));
				File.WriteAllBytes(source, m_bytes);
				string target = Path.Combine(folder, "target" + OpenXmlExtension);
				LibreOffice.Convert(source, OpenXmlExtension.Substring(1), target);
				Load(File.ReadAllBytes(target));
				if (Package == null)
					throw new COMException("LibreOffice did not give an OpenXml file for " + FullName + ".");
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		private void Load(byte[] bytes)
		{
			Dispose();
			m_bytes = bytes;
			// A file that is not a zip package is never parsed: Office reads the content of binary
			// formats, while here only its bytes are kept and written back unchanged.
			if (bytes.Length < 4 || bytes[0] != 'P' || bytes[1] != 'K')
				return;
			m_stream = new MemoryStream();
			m_stream.Write(bytes, 0, bytes.Length);
			m_stream.Position = 0;
			try
			{
				switch (App)
				{
					case OfficeApp.Word: Package = WordprocessingDocument.Open(m_stream, true); break;
					case OfficeApp.Excel: Package = SpreadsheetDocument.Open(m_stream, true); break;
					default: Package = PresentationDocument.Open(m_stream, true); break;
				}
				m_bytes = null;
				IsTemplate = IsTemplatePackage(Package);
			}
			catch (Exception ex) when (ex is OpenXmlPackageException || ex is InvalidDataException || ex is FileFormatException || ex is IOException)
			{
				m_stream.Dispose();
				m_stream = null;
			}
		}

		private static void ChangeType(OpenXmlPackage package, bool template)
		{
			switch (package)
			{
				case WordprocessingDocument w: w.ChangeDocumentType(template ? WordprocessingDocumentType.Template : WordprocessingDocumentType.Document); break;
				case SpreadsheetDocument s: s.ChangeDocumentType(template ? SpreadsheetDocumentType.Template : SpreadsheetDocumentType.Workbook); break;
				case PresentationDocument p: p.ChangeDocumentType(template ? PresentationDocumentType.Template : PresentationDocumentType.Presentation); break;
			}
		}

		private static byte[] NewWordDocument()
		{
			using (var stream = new MemoryStream())
			{
				using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
				{
					var main = document.AddMainDocumentPart();
					main.Document = new W.Document(new W.Body(new W.Paragraph()));
				}
				return stream.ToArray();
			}
		}

		#region Reading and writing the properties

		private void ReadProperties(string sidecar)
		{
			foreach (var name in CoreNames.Concat(AppNames))
				BuiltInProperties.Load(name, BuiltInType(name), null);
			// Built-in properties stored inside a binary file are not read, unlike in Office; for
			// such a file they come only from the sidecar, and otherwise stay empty.
			if (Package != null)
				ReadPackageProperties();
			else if (sidecar != null && File.Exists(sidecar))
				ReadSidecar(sidecar);
		}

		private static MsoDocProperties BuiltInType(string name) =>
			name == "Last Print Date" || name == "Creation Date" || name == "Last Save Time"
				? MsoDocProperties.msoPropertyTypeDate : MsoDocProperties.msoPropertyTypeString;

		private void ReadPackageProperties()
		{
			var core = Package.PackageProperties;
			foreach (var name in CoreNames)
				SetBuiltIn(name, GetCore(core, name));
			var app = Package.GetPartsOfType<ExtendedFilePropertiesPart>().FirstOrDefault()?.Properties;
			if (app != null)
			{
				SetBuiltIn("Template", app.Template?.Text);
				SetBuiltIn("Company", app.Company?.Text);
				SetBuiltIn("Manager", app.Manager?.Text);
				SetBuiltIn("Application Name", app.Application?.Text);
				SetBuiltIn("Hyperlink base", app.HyperlinkBase?.Text);
			}

			var custom = Package.GetPartsOfType<CustomFilePropertiesPart>().FirstOrDefault()?.Properties;
			if (custom != null)
			{
				foreach (var property in custom.Elements<CustomDocumentProperty>())
				{
					var value = property.FirstChild;
					if (property.Name?.Value == null || value == null)
						continue;
					var type = VariantType(value.LocalName);
					CustomProperties.Load(property.Name.Value, type, FromText(type, value.InnerText));
				}
			}

			if (Package is WordprocessingDocument word)
			{
				var variables = word.MainDocumentPart?.DocumentSettingsPart?.Settings?.GetFirstChild<W.DocumentVariables>();
				if (variables != null)
					foreach (var variable in variables.Elements<W.DocumentVariable>())
						Variables.Add(new NamedValue { Name = variable.Name?.Value, Value = variable.Val?.Value });
			}
		}

		private void SetBuiltIn(string name, object value)
		{
			if (value is string text && text.Length == 0)
				value = null;
			BuiltInProperties.Find(name).SetRaw(value);
		}

		private void WriteProperties(OpenXmlPackage package)
		{
			var core = package.PackageProperties;
			foreach (var name in CoreNames)
				SetCore(core, name, BuiltInProperties.Find(name).RawValue);

			var appValues = AppNames.Select(n => BuiltInProperties.Find(n).RawValue as string).ToArray();
			var appPart = package.GetPartsOfType<ExtendedFilePropertiesPart>().FirstOrDefault();
			if (appPart == null && appValues.Any(v => v != null))
				appPart = AddPart<ExtendedFilePropertiesPart>(package);
			if (appPart != null)
			{
				var app = appPart.Properties ?? (appPart.Properties = new Ap.Properties());
				app.Template = appValues[0] == null ? null : new Ap.Template(appValues[0]);
				app.Company = appValues[1] == null ? null : new Ap.Company(appValues[1]);
				app.Manager = appValues[2] == null ? null : new Ap.Manager(appValues[2]);
				app.Application = appValues[3] == null ? null : new Ap.Application(appValues[3]);
				app.HyperlinkBase = appValues[4] == null ? null : new Ap.HyperlinkBase(appValues[4]);
			}

			var customPart = package.GetPartsOfType<CustomFilePropertiesPart>().FirstOrDefault();
			// With no custom properties the custom part is removed, so a package saved here never
			// keeps an empty docProps/custom.xml.
			if (CustomProperties.Count == 0)
			{
				if (customPart != null)
					package.DeletePart(customPart);
			}
			else
			{
				if (customPart == null)
					customPart = AddPart<CustomFilePropertiesPart>(package);
				var properties = new Properties();
				int id = 2;
				foreach (var property in CustomProperties.Items)
					properties.Append(new CustomDocumentProperty(ToVariant(property.Type, property.RawValue))
					{
						FormatId = CustomFormatId,
						PropertyId = id++,
						Name = property.Name,
					});
				customPart.Properties = properties;
			}

			if (package is WordprocessingDocument word && word.MainDocumentPart != null)
				WriteVariables(word.MainDocumentPart);
		}

		private void WriteVariables(MainDocumentPart main)
		{
			var settingsPart = main.DocumentSettingsPart;
			if (settingsPart == null)
			{
				if (Variables.Count == 0)
					return;
				settingsPart = main.AddNewPart<DocumentSettingsPart>();
			}
			var settings = settingsPart.Settings ?? (settingsPart.Settings = new W.Settings());
			settings.RemoveAllChildren<W.DocumentVariables>();
			if (Variables.Count == 0)
				return;
			var variables = new W.DocumentVariables(Variables.Select(v => new W.DocumentVariable { Name = v.Name, Val = v.Value }));
			// w:docVars follows w:compat and comes before w:rsids and the settings after it.
			var compat = settings.GetFirstChild<W.Compatibility>();
			var following = settings.ChildElements.FirstOrDefault(e => Array.IndexOf(SettingsAfterDocVars, e.LocalName) >= 0);
			if (compat != null)
				settings.InsertAfter(variables, compat);
			else if (following != null)
				settings.InsertBefore(variables, following);
			else
				settings.Append(variables);
		}

		private static readonly string[] SettingsAfterDocVars =
		{
			"rsids", "mathPr", "attachedSchema", "themeFontLang", "clrSchemeMapping", "doNotIncludeSubdocsInStats",
			"doNotAutoCompressPictures", "forceUpgrade", "captions", "readModeInkLockDown", "smartTagType", "schemaLibrary",
			"shapeDefaults", "doNotEmbedSmartTags", "decimalSymbol", "listSeparator",
		};

		private static T AddPart<T>(OpenXmlPackage package) where T : OpenXmlPart, IFixedContentTypePart
		{
			switch (package)
			{
				case WordprocessingDocument w: return w.AddNewPart<T>();
				case SpreadsheetDocument s: return s.AddNewPart<T>();
				default: return ((PresentationDocument)package).AddNewPart<T>();
			}
		}

		private static object GetCore(System.IO.Packaging.PackageProperties core, string name)
		{
			switch (name)
			{
				case "Title": return core.Title;
				case "Subject": return core.Subject;
				case "Author": return core.Creator;
				case "Keywords": return core.Keywords;
				case "Comments": return core.Description;
				case "Last Author": return core.LastModifiedBy;
				case "Revision Number": return core.Revision;
				case "Last Print Date": return core.LastPrinted;
				case "Creation Date": return core.Created;
				case "Last Save Time": return core.Modified;
				case "Category": return core.Category;
				case "Content status": return core.ContentStatus;
				case "Content type": return core.ContentType;
				case "Language": return core.Language;
				default: return core.Version;
			}
		}

		private static void SetCore(System.IO.Packaging.PackageProperties core, string name, object value)
		{
			string text = value as string;
			DateTime? date = value as DateTime?;
			switch (name)
			{
				case "Title": core.Title = text; break;
				case "Subject": core.Subject = text; break;
				case "Author": core.Creator = text; break;
				case "Keywords": core.Keywords = text; break;
				case "Comments": core.Description = text; break;
				case "Last Author": core.LastModifiedBy = text; break;
				case "Revision Number": core.Revision = text; break;
				case "Last Print Date": core.LastPrinted = date; break;
				case "Creation Date": core.Created = date; break;
				case "Last Save Time": core.Modified = date; break;
				case "Category": core.Category = text; break;
				case "Content status": core.ContentStatus = text; break;
				case "Content type": core.ContentType = text; break;
				case "Language": core.Language = text; break;
				default: core.Version = text; break;
			}
		}

		private static MsoDocProperties VariantType(string localName)
		{
			switch (localName)
			{
				case "bool": return MsoDocProperties.msoPropertyTypeBoolean;
				case "filetime": case "date": return MsoDocProperties.msoPropertyTypeDate;
				case "i1": case "i2": case "i4": case "int": case "ui1": case "ui2": return MsoDocProperties.msoPropertyTypeNumber;
				case "r4": case "r8": case "decimal": case "i8": case "ui4": case "ui8": case "uint": return MsoDocProperties.msoPropertyTypeFloat;
				default: return MsoDocProperties.msoPropertyTypeString;
			}
		}

		private static OpenXmlElement ToVariant(MsoDocProperties type, object value)
		{
			switch (type)
			{
				case MsoDocProperties.msoPropertyTypeBoolean: return new VTBool(true.Equals(value) ? "true" : "false");
				case MsoDocProperties.msoPropertyTypeDate:
					var date = value is DateTime d ? d : DateTime.Now;
					return new VTFileTime(date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", Invariant));
				case MsoDocProperties.msoPropertyTypeNumber: return new VTInt32(Convert.ToInt32(value ?? 0, Invariant).ToString(Invariant));
				case MsoDocProperties.msoPropertyTypeFloat: return new VTDouble(Convert.ToDouble(value ?? 0.0, Invariant).ToString("R", Invariant));
				default: return new VTLPWSTR(value as string ?? string.Empty);
			}
		}

		private static string ToText(object value)
		{
			switch (value)
			{
				case null: return null;
				case DateTime d: return d.ToString("o", Invariant);
				case double x: return x.ToString("R", Invariant);
				case bool b: return b ? "true" : "false";
				default: return Convert.ToString(value, Invariant);
			}
		}

		private static object FromText(MsoDocProperties type, string text)
		{
			if (text == null)
				return null;
			switch (type)
			{
				case MsoDocProperties.msoPropertyTypeBoolean: return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
				case MsoDocProperties.msoPropertyTypeDate: return DateTime.Parse(text, Invariant, DateTimeStyles.RoundtripKind).ToLocalTime();
				case MsoDocProperties.msoPropertyTypeNumber: return int.Parse(text, Invariant);
				case MsoDocProperties.msoPropertyTypeFloat: return double.Parse(text, Invariant);
				default: return text;
			}
		}

		private void ReadSidecar(string path)
		{
			var root = XDocument.Load(path).Root;
			foreach (var element in root.Elements("Custom"))
			{
				var type = (MsoDocProperties)Enum.Parse(typeof(MsoDocProperties), (string)element.Attribute("Type"));
				CustomProperties.Load((string)element.Attribute("Name"), type, FromText(type, element.Value));
			}
			foreach (var element in root.Elements("BuiltIn"))
			{
				var property = BuiltInProperties.Find((string)element.Attribute("Name"));
				property?.SetRaw(FromText(property.Type, element.Value));
			}
			foreach (var element in root.Elements("Variable"))
				Variables.Add(new NamedValue { Name = (string)element.Attribute("Name"), Value = element.Value });
		}

		private void WriteSidecar(string path)
		{
			var root = new XElement("DocumentProperties");
			foreach (var property in CustomProperties.Items)
				root.Add(new XElement("Custom", new XAttribute("Name", property.Name), new XAttribute("Type", property.Type), ToText(property.RawValue)));
			foreach (var property in BuiltInProperties.Items.Where(p => p.RawValue != null))
				root.Add(new XElement("BuiltIn", new XAttribute("Name", property.Name), ToText(property.RawValue)));
			foreach (var variable in Variables)
				root.Add(new XElement("Variable", new XAttribute("Name", variable.Name), variable.Value));
			if (root.HasElements)
				new XDocument(root).Save(path);
			else if (File.Exists(path))
				File.Delete(path);
		}

		#endregion
	}
}
