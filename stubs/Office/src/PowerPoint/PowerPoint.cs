// Stand-in for Office: Microsoft.Office.Interop.PowerPoint, the members the project calls. A PowerPoint
// "process" is an Application object; its presentations are files (OfficeStandIn.OfficeFile), PDF export
// hands on to LibreOffice, and each open presentation has one window, whose selection is empty or the text
// of a shape (TextRange.Select, as a click into the shape's text).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using OfficeStandIn;

namespace Microsoft.Office.Interop.PowerPoint
{
	public delegate void EApplication_AfterPresentationOpenEventHandler(Presentation Pres);
	public delegate void EApplication_PresentationBeforeCloseEventHandler(Presentation Pres, ref bool Cancel);
	public delegate void EApplication_WindowActivateEventHandler(Presentation Pres, DocumentWindow Wn);
	public delegate void EApplication_PresentationSaveEventHandler(Presentation Pres);

	public class Application
	{
		private Presentation m_activePresentation;

		public Application()
		{
			Presentations = new Presentations(this);
		}

		public event EApplication_AfterPresentationOpenEventHandler AfterPresentationOpen;
		public event EApplication_PresentationBeforeCloseEventHandler PresentationBeforeClose;
		public event EApplication_WindowActivateEventHandler WindowActivate;
		/// <summary>Raised before a presentation is saved.</summary>
		public event EApplication_PresentationSaveEventHandler PresentationSave;

		public Presentations Presentations { get; }

		public Presentation ActivePresentation =>
			m_activePresentation ?? throw new COMException("Application (unknown member) : Invalid request. There is no active presentation.");

		public DocumentWindow ActiveWindow => ActivePresentation.Window;

		internal void OnOpened(Presentation presentation)
		{
			Activate(presentation);
			AfterPresentationOpen?.Invoke(presentation);
		}

		internal bool OnBeforeClose(Presentation presentation)
		{
			bool cancel = false;
			PresentationBeforeClose?.Invoke(presentation, ref cancel);
			return !cancel;
		}

		internal void OnSave(Presentation presentation) => PresentationSave?.Invoke(presentation);

		internal void OnClosed(Presentation presentation)
		{
			if (m_activePresentation == presentation)
				Activate(Presentations.Items.LastOrDefault());
		}

		private void Activate(Presentation presentation)
		{
			m_activePresentation = presentation;
			if (presentation != null)
				WindowActivate?.Invoke(presentation, presentation.Window);
		}
	}

	public class Presentations : IEnumerable
	{
		private readonly Application m_application;
		private readonly List<Presentation> m_items = new List<Presentation>();

		internal Presentations(Application application) => m_application = application;

		public int Count => m_items.Count;

		internal IEnumerable<Presentation> Items => m_items;

		public IEnumerator GetEnumerator() => m_items.ToArray().GetEnumerator();

		/// <summary>A presentation that is open already is returned as it is.</summary>
		public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse,
			MsoTriState WithWindow = MsoTriState.msoTrue)
		{
			string path = Path.GetFullPath(FileName);
			var open = m_items.FirstOrDefault(p => string.Equals(p.FullName, path, StringComparison.OrdinalIgnoreCase));
			if (open != null)
				return open;
			// Untitled and WithWindow are ignored: PowerPoint would open an untitled copy or no
			// window, while here the presentation keeps its path and always gets a window, so
			// OnOpened raises WindowActivate.
			bool readOnly = ReadOnly == MsoTriState.msoTrue || (File.Exists(path) && new FileInfo(path).IsReadOnly);
			var presentation = new Presentation(m_application, OfficeFile.Open(OfficeApp.PowerPoint, path, null), readOnly);
			m_items.Add(presentation);
			m_application.OnOpened(presentation);
			return presentation;
		}

		internal void Remove(Presentation presentation) => m_items.Remove(presentation);
	}

	public class Presentation
	{
		internal Presentation(Application application, OfficeFile file, bool readOnly)
		{
			Application = application;
			File = file;
			ReadOnly = readOnly ? MsoTriState.msoTrue : MsoTriState.msoFalse;
			Window = new DocumentWindow();
		}

		internal OfficeFile File { get; }
		internal DocumentWindow Window { get; }

		public Application Application { get; }

		public string FullName => File.FullName;

		public string Name => Path.GetFileName(File.FullName);

		public MsoTriState ReadOnly { get; }

		public DocumentProperties CustomDocumentProperties => File.CustomProperties;

		public DocumentProperties BuiltInDocumentProperties => File.BuiltInProperties;

		public Slides Slides => new Slides((File.Package as PresentationDocument)?.PresentationPart, Window);

		/// <summary>ppSaveAsOpenXMLTemplate saves a template, ppSaveAsOpenXMLPresentation a presentation, ppSaveAsDefault keeps the format.</summary>
		public void SaveAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed)
		{
			// EmbedTrueTypeFonts is ignored, and PowerPoint formats other than the three below
			// throw, where PowerPoint itself writes many more.
			Application.OnSave(this);
			switch (FileFormat)
			{
				case PpSaveAsFileType.ppSaveAsDefault: File.SaveAs(FileName, null); break;
				case PpSaveAsFileType.ppSaveAsOpenXMLPresentation: File.SaveAs(FileName, false); break;
				case PpSaveAsFileType.ppSaveAsOpenXMLTemplate: File.SaveAs(FileName, true); break;
				default: throw new NotSupportedException("The Office stand-in does not save PowerPoint format " + FileFormat + ".");
			}
		}

		/// <summary>Closes without saving.</summary>
		public void Close()
		{
			if (!Application.OnBeforeClose(this))
				return;
			Application.Presentations.Remove(this);
			File.Dispose();
			Application.OnClosed(this);
		}

		/// <summary>PDF through LibreOffice; the other options are those LibreOffice has by default.</summary>
		public void ExportAsFixedFormat(string Path, PpFixedFormatType FixedFormatType, PpFixedFormatIntent Intent = PpFixedFormatIntent.ppFixedFormatIntentScreen)
		{
			// Intent is ignored as well, and XPS throws, although PowerPoint writes both PDF and
			// XPS.
			if (FixedFormatType != PpFixedFormatType.ppFixedFormatTypePDF)
				throw new NotSupportedException("The Office stand-in exports PDF only, not " + FixedFormatType + ".");
			File.ExportPdf(Path);
		}
	}

	public class Slides : IEnumerable
	{
		private readonly PresentationPart m_part;
		private readonly DocumentWindow m_window;

		internal Slides(PresentationPart part, DocumentWindow window)
		{
			m_part = part;
			m_window = window;
		}

		public int Count => Items.Count();

		public IEnumerator GetEnumerator() => Items.ToArray().GetEnumerator();

		private IEnumerable<Slide> Items
		{
			get
			{
				var slideIds = m_part?.Presentation.SlideIdList?.Elements<DocumentFormat.OpenXml.Presentation.SlideId>();
				if (slideIds == null)
					return Enumerable.Empty<Slide>();
				return slideIds.Select(id => m_part.GetPartById(id.RelationshipId)).OfType<SlidePart>().Select(p => new Slide(p, m_window));
			}
		}
	}

	public class Slide
	{
		private readonly SlidePart m_part;
		private readonly DocumentWindow m_window;

		internal Slide(SlidePart part, DocumentWindow window)
		{
			m_part = part;
			m_window = window;
		}

		public Shapes Shapes => new Shapes(m_part.Slide.CommonSlideData?.ShapeTree, m_window);
	}

	public class Shapes : IEnumerable
	{
		private readonly OpenXmlElement m_tree;
		private readonly DocumentWindow m_window;

		internal Shapes(OpenXmlElement tree, DocumentWindow window)
		{
			m_tree = tree;
			m_window = window;
		}

		public int Count => Items.Count();

		public IEnumerator GetEnumerator() => Items.ToArray().GetEnumerator();

		private IEnumerable<Shape> Items =>
			m_tree == null ? Enumerable.Empty<Shape>() : DrawingShape.ShapesIn(m_tree.ChildElements).Select(e => new Shape(e, m_window));
	}

	public class Shape
	{
		private readonly OpenXmlElement m_element;

		internal Shape(OpenXmlElement element, DocumentWindow window)
		{
			m_element = element;
			TextEffect = new TextEffectFormat(element);
			TextFrame = new TextFrame(element, window);
		}

		public string Name
		{
			get => DrawingShape.GetName(m_element);
			set => DrawingShape.SetName(m_element, value);
		}

		public TextEffectFormat TextEffect { get; }

		public TextFrame TextFrame { get; }
	}

	public class TextFrame
	{
		internal TextFrame(OpenXmlElement shape, DocumentWindow window) => TextRange = new TextRange(shape, window);

		public TextRange TextRange { get; }
	}

	/// <summary>The text of a shape.</summary>
	public class TextRange
	{
		private readonly OpenXmlElement m_shape;
		private readonly DocumentWindow m_window;

		internal TextRange(OpenXmlElement shape, DocumentWindow window)
		{
			m_shape = shape;
			m_window = window;
		}

		/// <summary>Makes the text the window's selection, as a click into it does.</summary>
		public void Select() => m_window.Selection.Shape = m_shape;
	}

	public class TextEffectFormat
	{
		private readonly OpenXmlElement m_element;

		internal TextEffectFormat(OpenXmlElement element) => m_element = element;

		public string Text
		{
			get => DrawingShape.GetText(m_element);
			set => DrawingShape.SetText(m_element, value);
		}
	}

	/// <summary>The window of a presentation.</summary>
	public class DocumentWindow
	{
		internal DocumentWindow() => Selection = new Selection(this);

		public Selection Selection { get; }
	}

	/// <summary>Nothing, or the text of a shape (its ShapeRange is that shape).</summary>
	public class Selection
	{
		private readonly DocumentWindow m_window;

		internal Selection(DocumentWindow window) => m_window = window;

		/// <summary>The shape whose text is selected, or null.</summary>
		internal OpenXmlElement Shape { get; set; }

		public PpSelectionType Type => Shape == null ? PpSelectionType.ppSelectionNone : PpSelectionType.ppSelectionText;

		public ShapeRange ShapeRange => new ShapeRange(Shape == null ? new Shape[0] : new[] { new Shape(Shape, m_window) });
	}

	public class ShapeRange : IEnumerable
	{
		private readonly Shape[] m_shapes;

		internal ShapeRange(Shape[] shapes) => m_shapes = shapes;

		public IEnumerator GetEnumerator() => m_shapes.GetEnumerator();
	}

	public enum PpSelectionType
	{
		ppSelectionNone = 0,
		ppSelectionSlides = 1,
		ppSelectionShapes = 2,
		ppSelectionText = 3,
	}

	public enum PpSaveAsFileType
	{
		ppSaveAsDefault = 11,
		ppSaveAsOpenXMLPresentation = 24,
		ppSaveAsOpenXMLTemplate = 26,
	}

	public enum PpFixedFormatType
	{
		ppFixedFormatTypeXPS = 1,
		ppFixedFormatTypePDF = 2,
	}

	public enum PpFixedFormatIntent
	{
		ppFixedFormatIntentScreen = 1,
		ppFixedFormatIntentPrint = 2,
	}
}
