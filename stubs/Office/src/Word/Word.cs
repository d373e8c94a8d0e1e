// Stand-in for Office: Microsoft.Office.Interop.Word, the members the project calls. A Word "process" is an
// Application object; its documents are files (OfficeStandIn.OfficeFile) and there is no window or dialog:
// closing a changed document without SaveChanges discards the changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using OfficeStandIn;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
	public delegate void ApplicationEvents4_DocumentOpenEventHandler(Document Doc);
	public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler(Document Doc, ref bool Cancel);
	public delegate void ApplicationEvents4_DocumentBeforeSaveEventHandler(Document Doc, ref bool SaveAsUI, ref bool Cancel);
	public delegate void ApplicationEvents4_DocumentChangeEventHandler();

	public class Application
	{
		private readonly Thread m_thread = Thread.CurrentThread;
		private Document m_activeDocument;

		/// <summary>True from a save's DocumentBeforeSave until its file is written.</summary>
		internal volatile bool IsSaving;

		public Application()
		{
			Documents = new Documents(this);
		}

		public event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
		public event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;
		public event ApplicationEvents4_DocumentBeforeSaveEventHandler DocumentBeforeSave;
		public event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;

		public Documents Documents { get; }

		public Options Options { get; } = new Options();

		/// <summary>
		/// This is only stored: with no window, setting it shows or hides nothing, unlike Word's
		/// Application.Visible.
		/// </summary>
		public bool Visible { get; set; }

		/// <summary>Saving is done when SaveAs returns, so no background save is ever pending.</summary>
		public int BackgroundSavingStatus => 0;

		/// <summary>Called from another thread while Word saves, it is rejected, as Word's COM server rejects it.</summary>
		public Document ActiveDocument =>
			IsSaving && Thread.CurrentThread != m_thread ? throw new COMException("The application is busy.", unchecked((int)0x80010001))
			: m_activeDocument ?? throw new COMException("This command is not available because no document is open.");

		public Window ActiveWindow => ActiveDocument.Window;

		public Selection Selection => ActiveDocument.Selection;

		/// <summary>
		/// Word's Quit ends the Word process, but this only closes each open document with the
		/// given SaveChanges. The Application and its events stay usable afterwards, and
		/// OriginalFormat and RouteDocument have no effect.
		/// </summary>
		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) =>
			Documents.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);

		internal void OnOpened(Document document)
		{
			Activate(document);
			DocumentOpen?.Invoke(document);
		}

		/// <summary>A new document is made active; as in Word, it raises no DocumentOpen.</summary>
		internal void OnNew(Document document) => Activate(document);

		internal bool OnBeforeClose(Document document)
		{
			bool cancel = false;
			DocumentBeforeClose?.Invoke(document, ref cancel);
			return !cancel;
		}

		internal void OnClosed(Document document)
		{
			if (m_activeDocument == document)
				Activate(Documents.Items.LastOrDefault());
		}

		internal bool OnBeforeSave(Document document)
		{
			bool saveAsUI = false, cancel = false;
			DocumentBeforeSave?.Invoke(document, ref saveAsUI, ref cancel);
			return !cancel;
		}

		private void Activate(Document document)
		{
			m_activeDocument = document;
			DocumentChange?.Invoke();
		}
	}

	public class Documents : IEnumerable
	{
		private readonly Application m_application;
		private readonly List<Document> m_items = new List<Document>();
		private int m_newCount;

		internal Documents(Application application) => m_application = application;

		public int Count => m_items.Count;

		internal IEnumerable<Document> Items => m_items;

		public IEnumerator GetEnumerator() => m_items.ToArray().GetEnumerator();

		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
			ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
			ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform) =>
			Open(FileName, ReadOnly: ReadOnly);

		/// <summary>A document that is open already is returned as it is.</summary>
		public Document Open(object FileName, [Optional] object ConfirmConversions, [Optional] object ReadOnly, [Optional] object AddToRecentFiles,
			[Optional] object PasswordDocument, [Optional] object PasswordTemplate, [Optional] object Revert, [Optional] object WritePasswordDocument,
			[Optional] object WritePasswordTemplate, [Optional] object Format, [Optional] object Encoding, [Optional] object Visible,
			[Optional] object OpenAndRepair, [Optional] object DocumentDirection, [Optional] object NoEncodingDialog, [Optional] object XMLTransform)
		{
			string path = Path.GetFullPath((string)FileName);
			var open = m_items.FirstOrDefault(d => string.Equals(d.FullName, path, StringComparison.OrdinalIgnoreCase));
			if (open != null)
				return open;
			bool readOnly = true.Equals(ReadOnly) || (new FileInfo(path).Exists && new FileInfo(path).IsReadOnly);
			var document = new Document(m_application, changed => OfficeFile.Open(OfficeApp.Word, path, changed), readOnly, null);
			m_items.Add(document);
			m_application.OnOpened(document);
			return document;
		}

		/// <summary>A new document from the template (a blank one without), not saved yet.</summary>
		public Document Add([Optional] object Template, [Optional] object NewTemplate, [Optional] object DocumentType, [Optional] object Visible)
		{
			string template = Template as string;
			var document = new Document(m_application, changed => OfficeFile.New(OfficeApp.Word, template, changed), false, "Document" + ++m_newCount);
			m_items.Add(document);
			m_application.OnNew(document);
			return document;
		}

		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			foreach (var document in m_items.ToArray())
				document.Close(SaveChanges, OriginalFormat, RouteDocument);
		}

		internal void Remove(Document document) => m_items.Remove(document);
	}

	public class Document
	{
		private readonly string m_newName;

		internal Document(Application application, Func<Action, OfficeFile> open, bool readOnly, string newName)
		{
			Application = application;
			ReadOnly = readOnly;
			m_newName = newName;
			File = open(() => Saved = false);
			Saved = true;
			Variables = new Variables(this);
			Window = new Window();
			Selection = new Selection(this);
		}

		internal OfficeFile File { get; }
		internal Window Window { get; }
		internal Selection Selection { get; }

		/// <summary>The main text story, or null when the file is no OpenXml document.</summary>
		internal W.Body Body => (File.Package as WordprocessingDocument)?.MainDocumentPart?.Document?.Body;

		public Application Application { get; }

		public string FullName => File.FullName ?? m_newName;

		public string Name => File.FullName == null ? m_newName : System.IO.Path.GetFileName(File.FullName);

		public bool ReadOnly { get; }

		public bool Saved { get; set; }

		public bool TrackRevisions { get; set; }

		public DocumentProperties CustomDocumentProperties => File.CustomProperties;

		public DocumentProperties BuiltInDocumentProperties => File.BuiltInProperties;

		public Variables Variables { get; }

		public Fields Fields => new Fields(this, Body);

		public Range Content => new Range(this, Body, null);

		public Sections Sections => new Sections(this);

		public Shapes Shapes => new Shapes(this);

		/// <summary>
		/// FileFormat wdFormatXMLTemplate makes a template of the file, wdFormatXMLDocument or
		/// wdFormatDocumentDefault a document; without it the document keeps its format.
		/// </summary>
		public void SaveAs([Optional] object FileName, [Optional] object FileFormat, [Optional] object LockComments, [Optional] object Password,
			[Optional] object AddToRecentFiles, [Optional] object WritePassword, [Optional] object ReadOnlyRecommended,
			[Optional] object EmbedTrueTypeFonts, [Optional] object SaveNativePictureFormat, [Optional] object SaveFormsData,
			[Optional] object SaveAsAOCELetter, [Optional] object Encoding, [Optional] object InsertLineBreaks,
			[Optional] object AllowSubstitutions, [Optional] object LineEnding, [Optional] object AddBiDiMarks)
		{
			bool? template;
			if (FileFormat == null || FileFormat is Missing)
				template = null;
			else
			{
				switch ((WdSaveFormat)Convert.ToInt32(FileFormat))
				{
					case WdSaveFormat.wdFormatXMLTemplate: template = true; break;
					case WdSaveFormat.wdFormatXMLDocument:
					case WdSaveFormat.wdFormatDocumentDefault: template = false; break;
					// Word also saves other formats, such as .doc, RTF or PDF, but this stub
					// throws for any value besides these three.
					default: throw new NotSupportedException("The Office stand-in does not save Word format " + FileFormat + ".");
				}
			}
			string path = FileName as string ?? File.FullName
				?? throw new COMException("The document " + m_newName + " has no file name to save to.");
			Application.IsSaving = true;
			try
			{
				if (!Application.OnBeforeSave(this))
					return;
				File.SaveAs(path, template);
				Saved = true;
			}
			finally
			{
				Application.IsSaving = false;
			}
		}

		public void Close([Optional] object SaveChanges, [Optional] object OriginalFormat, [Optional] object RouteDocument)
		{
			if (!Application.OnBeforeClose(this))
				return;
			// Here wdPromptToSaveChanges closes without saving, as wdDoNotSaveChanges does, where
			// Word would ask the user. A new document that was never saved throws from SaveAs
			// before it is removed, instead of showing Word's Save As dialog.
			if (SaveChanges != null && !(SaveChanges is Missing)
				&& (true.Equals(SaveChanges) || Convert.ToInt32(SaveChanges) == (int)WdSaveOptions.wdSaveChanges) && !Saved)
				SaveAs();
			Application.Documents.Remove(this);
			File.Dispose();
			Application.OnClosed(this);
		}

		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) =>
			Close(SaveChanges, OriginalFormat, RouteDocument);

		/// <summary>PDF goes through LibreOffice; the export options are those LibreOffice has by default.</summary>
		public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport = false,
			WdExportOptimizeFor OptimizeFor = WdExportOptimizeFor.wdExportOptimizeForPrint, WdExportRange Range = WdExportRange.wdExportAllDocument,
			int From = 1, int To = 1, WdExportItem Item = WdExportItem.wdExportDocumentContent, bool IncludeDocProps = false,
			bool KeepIRM = true, WdExportCreateBookmarks CreateBookmarks = WdExportCreateBookmarks.wdExportCreateNoBookmarks,
			bool DocStructureTags = true, bool BitmapMissingFonts = true, bool UseISO19005_1 = false)
		{
			if (ExportFormat != WdExportFormat.wdExportFormatPDF)
				throw new NotSupportedException("The Office stand-in exports PDF only, not " + ExportFormat + ".");
			File.ExportPdf(OutputFileName);
		}

		/// <summary>
		/// FixedFormatExtClassPtr is ignored here, while Word uses it to hand the export to a
		/// fixed-format extension.
		/// </summary>
		public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport,
			WdExportOptimizeFor OptimizeFor, WdExportRange Range, int From, int To, WdExportItem Item, bool IncludeDocProps,
			bool KeepIRM, WdExportCreateBookmarks CreateBookmarks, bool DocStructureTags, bool BitmapMissingFonts,
			bool UseISO19005_1, ref object FixedFormatExtClassPtr) =>
			ExportAsFixedFormat(OutputFileName, ExportFormat, OpenAfterExport, OptimizeFor, Range, From, To, Item, IncludeDocProps,
				KeepIRM, CreateBookmarks, DocStructureTags, BitmapMissingFonts, UseISO19005_1);

		internal void MarkChanged() => Saved = false;
	}

	/// <summary>The document variables, kept in the document file.</summary>
	public class Variables : IEnumerable
	{
		private readonly Document m_document;

		internal Variables(Document document) => m_document = document;

		public int Count => m_document.File.Variables.Count;

		public Variable Add(string Name, ref object Value)
		{
			if (m_document.File.Variables.Any(v => string.Equals(v.Name, Name, StringComparison.OrdinalIgnoreCase)))
				throw new COMException("The document variable " + Name + " exists already.");
			var variable = new NamedValue { Name = Name, Value = Convert.ToString(Value) };
			m_document.File.Variables.Add(variable);
			m_document.MarkChanged();
			return new Variable(m_document, variable);
		}

		public IEnumerator GetEnumerator() =>
			m_document.File.Variables.Select(v => new Variable(m_document, v)).ToArray().GetEnumerator();
	}

	public class Variable
	{
		private readonly Document m_document;
		private readonly NamedValue m_variable;

		internal Variable(Document document, NamedValue variable)
		{
			m_document = document;
			m_variable = variable;
		}

		public string Name => m_variable.Name;

		public string Value
		{
			get => m_variable.Value;
			set
			{
				// As Word's Variable.Value: a zero-length value is a run-time error.
				if (string.IsNullOrEmpty(value))
					throw new COMException("A document variable cannot be set to a zero-length string.");
				m_variable.Value = value;
				m_document.MarkChanged();
			}
		}
	}

	public class Window
	{
		internal Window()
		{
		}

		public View View { get; } = new View();
	}

	public class View
	{
		internal View()
		{
		}

		public bool ShowFieldCodes { get; set; }
	}

	public class Options
	{
		internal Options()
		{
		}

		public bool BackgroundSave { get; set; } = true;
	}

	/// <summary>The cursor: at the end of the document's text.</summary>
	public class Selection
	{
		private readonly Document m_document;

		internal Selection(Document document) => m_document = document;

		public Range Range
		{
			get
			{
				var body = m_document.Body;
				return new Range(m_document, body, body?.Elements<W.Paragraph>().LastOrDefault());
			}
		}
	}

	public enum WdSaveFormat
	{
		wdFormatXMLDocument = 12,
		wdFormatXMLTemplate = 14,
		wdFormatDocumentDefault = 16,
	}

	public enum WdSaveOptions
	{
		wdDoNotSaveChanges = 0,
		wdSaveChanges = -1,
		wdPromptToSaveChanges = -2,
	}

	public enum WdFieldType
	{
		wdFieldEmpty = -1,
		wdFieldDocVariable = 64,
		wdFieldDocProperty = 85,
	}

	public enum WdExportFormat
	{
		wdExportFormatPDF = 17,
		wdExportFormatXPS = 18,
	}

	public enum WdExportOptimizeFor
	{
		wdExportOptimizeForPrint = 0,
		wdExportOptimizeForOnScreen = 1,
	}

	public enum WdExportRange
	{
		wdExportAllDocument = 0,
	}

	public enum WdExportItem
	{
		wdExportDocumentContent = 0,
		wdExportDocumentWithMarkup = 7,
	}

	public enum WdExportCreateBookmarks
	{
		wdExportCreateNoBookmarks = 0,
		wdExportCreateHeadingBookmarks = 1,
		wdExportCreateWordBookmarks = 2,
	}

	public enum WdReplace
	{
		wdReplaceNone = 0,
		wdReplaceOne = 1,
		wdReplaceAll = 2,
	}
}
