// Stand-in for Office: Microsoft.Office.Interop.Word text ranges, fields, sections, headers and shapes, over
// the OpenXml body of the document (DocumentFormat.OpenXml). Fields.Update recomputes the DOCPROPERTY and
// DOCVARIABLE fields from the document's properties and variables; other fields keep their result.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>A story of the document (main text, a header or footer, a text box), or a point in it.</summary>
	public class Range
	{
		private readonly Document m_document;
		private readonly OpenXmlElement m_story;
		private readonly W.Paragraph m_paragraph;

		internal Range(Document document, OpenXmlElement story, W.Paragraph paragraph)
		{
			m_document = document;
			m_story = story;
			m_paragraph = paragraph;
		}

		public Fields Fields => new Fields(m_document, m_story);

		public Find Find => new Find(m_document, m_story);

		internal Document Document => m_document;

		/// <summary>Puts the element at the point: the end of the range's paragraph.</summary>
		internal void Insert(OpenXmlElement element)
		{
			if (m_story == null)
				throw new NotSupportedException("The Office stand-in edits OpenXml documents only.");
			var paragraph = m_paragraph ?? m_story.Elements<W.Paragraph>().LastOrDefault();
			if (paragraph == null)
			{
				paragraph = new W.Paragraph();
				var sectionProperties = m_story.GetFirstChild<W.SectionProperties>();
				if (sectionProperties != null)
					m_story.InsertBefore(paragraph, sectionProperties);
				else
					m_story.Append(paragraph);
			}
			paragraph.Append(element);
		}
	}

	public class Find
	{
		private readonly Document m_document;
		private readonly OpenXmlElement m_story;

		internal Find(Document document, OpenXmlElement story)
		{
			m_document = document;
			m_story = story;
		}

		/// <summary>
		/// The body is empty because this stub's Find never matches on formatting; in Word the call
		/// clears the formatting criteria.
		/// </summary>
		public void ClearFormatting()
		{
		}

		/// <summary>Finds (and replaces) text within single runs of the story; true when found.</summary>
		public bool Execute([Optional] object FindText, [Optional] object MatchCase, [Optional] object MatchWholeWord, [Optional] object MatchWildcards,
			[Optional] object MatchSoundsLike, [Optional] object MatchAllWordForms, [Optional] object Forward, [Optional] object Wrap,
			[Optional] object Format, [Optional] object ReplaceWith, [Optional] object Replace, [Optional] object MatchKashida,
			[Optional] object MatchDiacritics, [Optional] object MatchAlefHamza, [Optional] object MatchControl)
		{
			string find = FindText as string;
			if (string.IsNullOrEmpty(find) || m_story == null)
				return false;
			// Only MatchCase is honoured, and MatchWholeWord, MatchWildcards, Forward, Wrap and
			// the other options are ignored. Unlike Word, a find without replace leaves the range
			// where it is instead of moving it onto the found text.
			var comparison = true.Equals(MatchCase) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			var replace = Replace is WdReplace r ? r : Replace is int i ? (WdReplace)i : WdReplace.wdReplaceNone;
			string replaceWith = ReplaceWith as string ?? string.Empty;
			bool found = false;
			foreach (var text in WordStory.Elements<W.Text>(m_story))
			{
				int index = text.Text.IndexOf(find, comparison);
				while (index >= 0)
				{
					found = true;
					if (replace == WdReplace.wdReplaceNone)
						return true;
					text.Text = text.Text.Substring(0, index) + replaceWith + text.Text.Substring(index + find.Length);
					text.Space = SpaceProcessingModeValues.Preserve;
					m_document.MarkChanged();
					if (replace == WdReplace.wdReplaceOne)
						return true;
					index = text.Text.IndexOf(find, index + replaceWith.Length, comparison);
				}
			}
			return found;
		}
	}

	public class Fields
	{
		private readonly Document m_document;
		private readonly OpenXmlElement m_story;

		internal Fields(Document document, OpenXmlElement story)
		{
			m_document = document;
			m_story = story;
		}

		/// <summary>Recomputes the DOCPROPERTY and DOCVARIABLE fields of the story; returns 0 as Word does when all went well.</summary>
		public int Update()
		{
			if (m_story == null)
				return 0;
			foreach (var field in WordField.FindAll(m_story))
				field.Update(m_document);
			// Unlike Word, which returns the index of the first field with an error, this stub
			// still returns 0 when a field is left showing an error text. The document also counts
			// as changed even when no field changed.
			m_document.MarkChanged();
			return 0;
		}

		/// <summary>Adds a DOCPROPERTY or DOCVARIABLE field, whose code is the type and Text, at the range, and computes it.</summary>
		public Field Add(Range Range, ref object Type, ref object Text, ref object PreserveFormatting)
		{
			var type = Type is WdFieldType t ? t : Type is int i ? (WdFieldType)i : WdFieldType.wdFieldEmpty;
			string keyword;
			switch (type)
			{
				case WdFieldType.wdFieldDocProperty: keyword = "DOCPROPERTY "; break;
				case WdFieldType.wdFieldDocVariable: keyword = "DOCVARIABLE "; break;
				case WdFieldType.wdFieldEmpty: keyword = string.Empty; break;
				default: throw new NotSupportedException("The Office stand-in does not insert fields of type " + type + ".");
			}
			bool preserveFormatting = !(PreserveFormatting is bool preserve) || preserve;
			var simpleField = new W.SimpleField(new W.Run(new W.Text(string.Empty)))
			{
				Instruction = " " + keyword + Convert.ToString(Text, CultureInfo.InvariantCulture) + (preserveFormatting ? " \\* MERGEFORMAT " : " "),
			};
			Range.Insert(simpleField);
			var field = new WordField(simpleField);
			field.Update(m_document);
			m_document.MarkChanged();
			// The Field returned is not linked to the inserted field, whereas Word's Field object
			// gives access to its code and result.
			return new Field();
		}
	}

	public class Field
	{
		internal Field()
		{
		}
	}

	public class Sections : IEnumerable
	{
		private readonly Document m_document;

		internal Sections(Document document) => m_document = document;

		/// <summary>One section for each section break of the body.</summary>
		public IEnumerator GetEnumerator()
		{
			var body = m_document.Body;
			var sections = body == null ? Enumerable.Empty<W.SectionProperties>() : body.Descendants<W.SectionProperties>();
			return sections.Select(s => new Section(m_document, s)).ToArray().GetEnumerator();
		}
	}

	public class Section
	{
		private readonly Document m_document;
		private readonly W.SectionProperties m_properties;

		internal Section(Document document, W.SectionProperties properties)
		{
			m_document = document;
			m_properties = properties;
		}

		public HeadersFooters Headers => new HeadersFooters(m_document, m_properties.Elements<W.HeaderReference>().Select(r => r.Id?.Value));

		public HeadersFooters Footers => new HeadersFooters(m_document, m_properties.Elements<W.FooterReference>().Select(r => r.Id?.Value));
	}

	public class HeadersFooters : IEnumerable
	{
		private readonly Document m_document;
		private readonly IEnumerable<string> m_partIds;

		internal HeadersFooters(Document document, IEnumerable<string> partIds)
		{
			m_document = document;
			m_partIds = partIds;
		}

		/// <summary>
		/// Only the header or footer parts the section refers to are listed, whereas Word's
		/// collection always holds three (primary, first page and even pages), whether they exist
		/// or not.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			var main = ((WordprocessingDocument)m_document.File.Package).MainDocumentPart;
			var stories = new List<HeaderFooter>();
			foreach (var id in m_partIds.Where(i => i != null))
			{
				var part = main.GetPartById(id);
				var root = (part as HeaderPart)?.Header ?? (OpenXmlElement)(part as FooterPart)?.Footer;
				if (root != null)
					stories.Add(new HeaderFooter(m_document, root));
			}
			return stories.GetEnumerator();
		}
	}

	public class HeaderFooter
	{
		private readonly Document m_document;
		private readonly OpenXmlElement m_story;

		internal HeaderFooter(Document document, OpenXmlElement story)
		{
			m_document = document;
			m_story = story;
		}

		public Range Range => new Range(m_document, m_story, null);
	}

	/// <summary>The floating shapes of the main text.</summary>
	public class Shapes : IEnumerable
	{
		private readonly Document m_document;

		internal Shapes(Document document) => m_document = document;

		public IEnumerator GetEnumerator()
		{
			var body = m_document.Body;
			if (body == null)
				return new Shape[0].GetEnumerator();
			// A drawing written twice (mc:Choice and mc:Fallback) counts once.
			return body.Descendants()
				.Where(e => (e.LocalName == "anchor" && e.Parent?.LocalName == "drawing" || e.LocalName == "pict")
					&& !e.Ancestors().Any(a => a.LocalName == "Fallback"))
				.Select(e => new Shape(m_document, e))
				.ToArray().GetEnumerator();
		}
	}

	public class Shape
	{
		private readonly Document m_document;
		private readonly OpenXmlElement m_element;

		internal Shape(Document document, OpenXmlElement element)
		{
			m_document = document;
			m_element = element;
		}

		public TextFrame TextFrame => new TextFrame(m_document, m_element.Descendants<W.TextBoxContent>().FirstOrDefault());
	}

	public class TextFrame
	{
		private readonly Document m_document;
		private readonly W.TextBoxContent m_content;

		internal TextFrame(Document document, W.TextBoxContent content)
		{
			m_document = document;
			m_content = content;
		}

		/// <summary>-1 (true) when the frame holds text, else 0.</summary>
		public int HasText => m_content != null && m_content.Descendants<W.Text>().Any(t => t.Text.Length > 0) ? -1 : 0;

		public Range TextRange =>
			m_content != null ? new Range(m_document, m_content, null) : throw new COMException("This shape has no text frame.");
	}

	/// <summary>The elements of a story, leaving out the text boxes in it, which are stories of their own.</summary>
	internal static class WordStory
	{
		public static IEnumerable<T> Elements<T>(OpenXmlElement story) where T : OpenXmlElement =>
			story.Descendants<T>().Where(e => !e.Ancestors().TakeWhile(a => a != story).Any(a => a is W.TextBoxContent));
	}

	/// <summary>One field of a story: a w:fldSimple, or the runs from a w:fldChar begin to its end.</summary>
	internal sealed class WordField
	{
		private readonly W.SimpleField m_simple;
		private readonly W.Run m_begin;
		private W.Run m_separate;
		private W.Run m_end;
		private string m_code;

		public WordField(W.SimpleField simple)
		{
			m_simple = simple;
			m_code = simple.Instruction?.Value ?? string.Empty;
		}

		private WordField(W.Run begin)
		{
			m_begin = begin;
			m_code = string.Empty;
		}

		public static IEnumerable<WordField> FindAll(OpenXmlElement story)
		{
			var fields = WordStory.Elements<W.SimpleField>(story).Select(s => new WordField(s)).ToList();
			var open = new Stack<WordField>();
			foreach (var element in WordStory.Elements<OpenXmlElement>(story))
			{
				if (element is W.FieldChar fieldChar && fieldChar.Parent is W.Run run)
				{
					var type = fieldChar.FieldCharType?.Value;
					if (type == W.FieldCharValues.Begin)
						open.Push(new WordField(run));
					else if (type == W.FieldCharValues.Separate && open.Count > 0)
						open.Peek().m_separate = run;
					else if (type == W.FieldCharValues.End && open.Count > 0)
					{
						var field = open.Pop();
						field.m_end = run;
						fields.Add(field);
					}
				}
				else if (element is W.FieldCode code && open.Count > 0 && open.Peek().m_separate == null)
					open.Peek().m_code += code.Text;
			}
			return fields;
		}

		public void Update(Document document)
		{
			var words = Tokens(m_code);
			if (words.Count < 2)
				return;
			string result;
			switch (words[0].ToUpperInvariant())
			{
				case "DOCPROPERTY":
					var property = document.File.CustomProperties.Find(words[1]) ?? document.File.BuiltInProperties.Find(words[1]);
					result = property == null ? "Error! Unknown document property name." : Display(property.Value);
					break;
				case "DOCVARIABLE":
					var variable = document.File.Variables.FirstOrDefault(v => string.Equals(v.Name, words[1], StringComparison.OrdinalIgnoreCase));
					result = variable == null ? "Error! No document variable supplied." : variable.Value;
					break;
				default:
					return;
			}
			SetResult(result);
		}

		private static string Display(object value)
		{
			switch (value)
			{
				case bool b: return b ? "Y" : "N";
				case DateTime d: return d.ToString("d", CultureInfo.CurrentCulture);
				default: return Convert.ToString(value, CultureInfo.CurrentCulture);
			}
		}

		private static List<string> Tokens(string code)
		{
			var tokens = new List<string>();
			int i = 0;
			while (i < code.Length)
			{
				if (char.IsWhiteSpace(code[i]))
					i++;
				else if (code[i] == '"')
				{
					int end = code.IndexOf('"', i + 1);
					if (end < 0)
						end = code.Length;
					tokens.Add(code.Substring(i + 1, end - i - 1));
					i = end + 1;
				}
				else
				{
					int start = i;
					while (i < code.Length && !char.IsWhiteSpace(code[i]))
						i++;
					tokens.Add(code.Substring(start, i - start));
				}
			}
			return tokens;
		}

		private void SetResult(string text)
		{
			var newRun = new W.Run(new W.Text(text ?? string.Empty) { Space = SpaceProcessingModeValues.Preserve });
			if (m_simple != null)
			{
				var runs = m_simple.Elements<W.Run>().ToList();
				CopyProperties(runs.FirstOrDefault(), newRun);
				foreach (var run in runs)
					run.Remove();
				m_simple.Append(newRun);
				return;
			}
			if (m_separate == null)
			{
				m_separate = new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.Separate });
				m_end.InsertBeforeSelf(m_separate);
			}
			var result = new List<OpenXmlElement>();
			if (m_separate.Parent == m_end.Parent)
				for (var sibling = m_separate.NextSibling(); sibling != null && sibling != m_end; sibling = sibling.NextSibling())
					result.Add(sibling);
			CopyProperties(result.OfType<W.Run>().FirstOrDefault() ?? m_begin, newRun);
			foreach (var element in result.Where(e => e is W.Run))
				element.Remove();
			m_separate.InsertAfterSelf(newRun);
		}

		private static void CopyProperties(W.Run from, W.Run to)
		{
			var properties = from?.RunProperties;
			if (properties != null)
				to.PrependChild((W.RunProperties)properties.CloneNode(true));
		}
	}
}
