// Stand-in for Office: the name, kind and text of a drawing shape of an Excel sheet or a PowerPoint slide
// (xdr:sp / p:sp and their kin in the OpenXml file).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using Microsoft.Office.Core;
using A = DocumentFormat.OpenXml.Drawing;

namespace OfficeStandIn
{
	internal static class DrawingShape
	{
		private static readonly string[] ShapeNames = { "sp", "pic", "graphicFrame", "grpSp", "cxnSp" };

		public static bool IsShape(OpenXmlElement element) => Array.IndexOf(ShapeNames, element.LocalName) >= 0;

		/// <summary>The shapes among the children of container, leaving out the mc:Fallback copies.</summary>
		public static IEnumerable<OpenXmlElement> ShapesIn(IEnumerable<OpenXmlElement> elements) =>
			elements.Where(e => IsShape(e) && !e.Ancestors().Any(a => a.LocalName == "Fallback"));

		public static string GetName(OpenXmlElement shape) =>
			Attribute(NonVisualProperties(shape), "name") ?? string.Empty;

		public static void SetName(OpenXmlElement shape, string name) =>
			NonVisualProperties(shape).SetAttribute(new OpenXmlAttribute("name", string.Empty, name));

		public static MsoShapeType GetType(OpenXmlElement shape)
		{
			switch (shape.LocalName)
			{
				case "pic": return MsoShapeType.msoPicture;
				case "graphicFrame": return MsoShapeType.msoChart;
				case "grpSp": return MsoShapeType.msoGroup;
				case "cxnSp": return MsoShapeType.msoLine;
				default:
					var drawing = shape.Descendants().FirstOrDefault(e => e.LocalName == "cNvSpPr");
					string textBox = drawing == null ? null : Attribute(drawing, "txBox");
					return textBox == "1" || textBox == "true" ? MsoShapeType.msoTextBox : MsoShapeType.msoAutoShape;
			}
		}

		/// <summary>The text of the shape, paragraphs separated by "\r" as Office gives them.</summary>
		public static string GetText(OpenXmlElement shape)
		{
			var body = TextBody(shape);
			if (body == null)
				return string.Empty;
			return string.Join("\r", body.Elements<A.Paragraph>().Select(p => string.Concat(p.Descendants<A.Text>().Select(t => t.Text))));
		}

		/// <summary>Replaces the text, one paragraph a line, in the format of the first paragraph and run.</summary>
		public static void SetText(OpenXmlElement shape, string text)
		{
			var body = TextBody(shape) ?? throw new COMException("The shape " + GetName(shape) + " holds no text.");
			var paragraphs = body.Elements<A.Paragraph>().ToList();
			var paragraphProperties = paragraphs.FirstOrDefault()?.ParagraphProperties;
			var runProperties = paragraphs.SelectMany(p => p.Elements<A.Run>()).FirstOrDefault()?.RunProperties;
			foreach (var paragraph in paragraphs)
				paragraph.Remove();
			foreach (var line in (text ?? string.Empty).Replace("\r\n", "\r").Split('\r', '\n'))
			{
				var paragraph = new A.Paragraph();
				if (paragraphProperties != null)
					paragraph.Append(paragraphProperties.CloneNode(true));
				var run = new A.Run();
				if (runProperties != null)
					run.Append(runProperties.CloneNode(true));
				run.Append(new A.Text(line));
				paragraph.Append(run);
				body.Append(paragraph);
			}
		}

		private static OpenXmlElement TextBody(OpenXmlElement shape) => shape.ChildElements.FirstOrDefault(e => e.LocalName == "txBody");

		private static OpenXmlElement NonVisualProperties(OpenXmlElement shape) =>
			shape.Descendants().First(e => e.LocalName == "cNvPr");

		private static string Attribute(OpenXmlElement element, string localName) =>
			element.GetAttributes().Where(a => a.LocalName == localName).Select(a => a.Value).FirstOrDefault();
	}
}
