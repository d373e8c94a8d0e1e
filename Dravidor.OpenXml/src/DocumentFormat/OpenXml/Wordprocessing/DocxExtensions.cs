/*
 * Builds WordprocessingML content through extension methods on the Open XML SDK's Body, Paragraph,
 * Run, Table, TableRow, TableCell, Header, Footer, Fonts and Styles elements. Higher-level calls
 * funnel down one path: the body, heading, title and Markdown helpers create a Paragraph,
 * optionally style it through SetStyle, and add text through AddNewRunText, which sets run
 * formatting with SetProperties before splitting the text into Text and Break children. Table
 * helpers add rows and cells, wrap cell text in the same paragraph-and-run path, and attach width,
 * border, alignment and span settings through get-or-create property lookups. Property elements
 * are created before the content they describe, and the table-cell lookup prepends rather than
 * appends, so properties end up ahead of runs and paragraphs. Unit conversions for font sizes,
 * widths and heights come from DocxCreatorBase.
 */
using System;
using Dravidor.OpenXml;

namespace DocumentFormat.OpenXml.Wordprocessing
{
    public static class DocxExtensions
    {
        /// <summary>
        /// Colour value written on each of the six table borders that RemoveBorders creates.
        /// </summary>
        private const string AUTO = "auto";
        /// <summary>
        /// Markdown prefixes recognised by AppendMarkdown; each includes its trailing space, so
        /// "-item" or "#Title" with no space after the marker falls through to a plain paragraph.
        /// </summary>
        private const string MD_BULLET1 = "- ";
        private const string MD_HEADING1 = "## ";
        private const string MD_HEADING2 = "### ";
        private const string MD_TITLE = "# ";

        #region Body

        /// <summary>
        /// Adds a blank line as a paragraph with one run holding an empty Text, with no style and
        /// no run properties.
        /// </summary>
        public static void AppendLine(this Body body)
        {
            body.Append(new Paragraph(new Run(new Text())));
        }

        public static Paragraph Append(this Body body, string text)
        {
            return Append(body, text, paragraphStyleId: null);
        }

        /// <summary>
        /// SetStyle runs before AddNewRunText so that any ParagraphProperties it creates sit ahead
        /// of the run inside the paragraph; a null style id adds no properties at all.
        /// </summary>
        public static Paragraph Append(this Body body, string text, string paragraphStyleId)
        {
            var paragraph = new Paragraph();
            paragraph.SetStyle(paragraphStyleId);
            paragraph.AddNewRunText(text);
            body.Append(paragraph);
            return paragraph;
        }

        /// <summary>
        /// The shorter overloads fill the missing formatting flags with false and pass down to the
        /// full overload; a font size of zero or less adds no size element.
        /// </summary>
        public static Paragraph Append(this Body body, string text, int fontSizeInPoints, string paragraphStyleId = null)
        {
            return Append(body, text, false, fontSizeInPoints, paragraphStyleId);
        }

        public static Paragraph Append(this Body body, string text, bool bold, int fontSizeInPoints, string paragraphStyleId = null)
        {
            return Append(body, text, bold, false, fontSizeInPoints, paragraphStyleId);
        }

        public static Paragraph Append(this Body body, string text, bool bold, bool setColourText1Lighter25Percent, int fontSizeInPoints, string paragraphStyleId = null)
        {
            var paragraph = new Paragraph();
            paragraph.SetStyle(paragraphStyleId);
            // All formatting goes onto the single run that AddNewRunText creates, so every line of
            // a multi-line text shares the same bold, colour and size.
            paragraph.AddNewRunText(text, bold, setColourText1Lighter25Percent, fontSizeInPoints);
            body.Append(paragraph);
            return paragraph;
        }

        /// <summary>
        /// These helpers only reference the style ids Heading1, Heading2 and Title; the look comes
        /// from whatever style definitions the document carries under those ids.
        /// </summary>
        public static Paragraph AppendHeading1(this Body body, string text)
        {
            return Append(body, text, "Heading1");
        }

        public static Paragraph AppendHeading2(this Body body, string text)
        {
            return Append(body, text, "Heading2");
        }

        public static Paragraph AppendTitle(this Body body, string text)
        {
            return Append(body, text, "Title");
        }

        /// <summary>
        /// Builds the bullet paragraph through the Paragraph overload first, then attaches the
        /// finished paragraph to the body.
        /// </summary>
        public static Paragraph AppendBullet(this Body body, string text)
        {
            var paragraph = new Paragraph();
            AppendBullet(paragraph, text);
            body.Append(paragraph);
            return paragraph;
        }

        /// <summary>
        /// Same bullet paragraph as the body overload, but appended inside a table cell.
        /// </summary>
        public static Paragraph AppendBullet(this TableCell cell, string text)
        {
            var paragraph = new Paragraph();
            AppendBullet(paragraph, text);
            cell.Append(paragraph);
            return paragraph;
        }

        /// <summary>
        /// Turns the paragraph into a list item: it adds the ListParagraph style and numbering
        /// properties to the paragraph's properties, then appends the text run, and returns the
        /// properties so callers can add more settings.
        /// </summary>
        public static ParagraphProperties AppendBullet(this Paragraph paragraph, string text)
        {
            // Properties are fetched or created before the run is added, so on a new paragraph
            // they come ahead of the text; an existing first ParagraphProperties is reused rather
            // than duplicated.
            var paragraphProps = paragraph.GetOrCreateProperties();
            var paragraphStyleId = new ParagraphStyleId() { Val = "ListParagraph" };
            // Level 0 of numbering instance 1 is hard-coded, so the bullet's look depends on the
            // document's numbering part defining an instance with id 1.
            var numberingProps = new NumberingProperties
            {
                NumberingLevelReference = new NumberingLevelReference() { Val = 0 },
                NumberingId = new NumberingId() { Val = 1 }
            };
            paragraphProps.Append(paragraphStyleId);
            paragraphProps.Append(numberingProps);
            paragraph.AddNewRunText(text);
            return paragraphProps;
        }

        /// <summary>
        /// Accepts any OpenXmlElement so it can be called on a RunProperties directly; it appends a
        /// new Color each time without checking for one already present.
        /// </summary>
        public static Color SetColourText1Lighter25Percent(this OpenXmlElement runProperties)
        {
            var color = new Color();
            // Val holds the fixed hex colour, while ThemeColor and ThemeTint tie the colour to the
            // theme's Text1 entry.
            color.Val = "404040";
            color.ThemeColor = ThemeColorValues.Text1;
            color.ThemeTint = "BF";
            runProperties.Append(color);
            return color;
        }

        /// <summary>
        /// Tries each Markdown prefix in turn and stops at the first that matches; a line matching
        /// none becomes an unstyled paragraph, for example "### Notes" becomes Heading2 "Notes" and
        /// "Plain text" becomes a normal paragraph.
        /// </summary>
        public static void AppendMarkdown(this Body body, string line)
        {
            // A null line throws here from StartsWith before any paragraph is added.
            if (body.AppendMarkdownBullet1(line)) return;
            // The order of the heading checks does not change the outcome: "### x" fails "## "
            // because its third character is '#', and "# x" fails both longer prefixes before
            // matching "# ".
            if (body.AppendMarkdownHeading1(line)) return;
            if (body.AppendMarkdownHeading2(line)) return;
            if (body.AppendMarkdownTitle(line)) return;
            // This binds to the string extension Append(Body, string), not the element overload,
            // because a string is not an OpenXmlElement.
            body.Append(line);
        }

        public static bool AppendMarkdownBullet1(this Body body, string line)
        {
            if (!line.StartsWith(MD_BULLET1)) return false;
            // Strips the marker, then any further leading whitespace, so "-   item" yields the
            // bullet text "item"; trailing whitespace is kept.
            var bullet = line.Substring(MD_BULLET1.Length).TrimStart();
            body.AppendBullet(bullet);
            return true;
        }

        public static bool AppendMarkdownHeading1(this Body body, string line)
        {
            if (!line.StartsWith(MD_HEADING1)) return false;
            // "##    Summary" yields Heading1 text "Summary" after the prefix is removed and the
            // remaining leading spaces are trimmed.
            var heading = line.Substring(MD_HEADING1.Length).TrimStart();
            body.AppendHeading1(heading);
            return true;
        }

        public static bool AppendMarkdownHeading2(this Body body, string line)
        {
            if (!line.StartsWith(MD_HEADING2)) return false;
            var heading = line.Substring(MD_HEADING2.Length).TrimStart();
            body.AppendHeading2(heading);
            return true;
        }

        public static bool AppendMarkdownTitle(this Body body, string line)
        {
            if (!line.StartsWith(MD_TITLE)) return false;
            var title = line.Substring(MD_TITLE.Length).TrimStart();
            body.AppendTitle(title);
            return true;
        }

        #endregion Body

        #region Header/Footer

        /// <summary>
        /// OpenXml.Header object expects namespaces declared in the Word Header/Footer part.
        /// </summary>
        /// <param name="header">DocumentFormat.OpenXml.Wordprocessing.Header</param>
        public static void AddNamespaceDeclarations(this Header header)
        {
            header.AddNamespaceDeclaration("wpc", "http://schemas.microsoft.com/office/word/2010/wordprocessingCanvas");
            header.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            header.AddNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
            header.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            header.AddNamespaceDeclaration("m", "http://schemas.openxmlformats.org/officeDocument/2006/math");
            header.AddNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            header.AddNamespaceDeclaration("wp14", "http://schemas.microsoft.com/office/word/2010/wordprocessingDrawing");
            header.AddNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            header.AddNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
            header.AddNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            header.AddNamespaceDeclaration("w14", "http://schemas.microsoft.com/office/word/2010/wordml");
            header.AddNamespaceDeclaration("wpg", "http://schemas.microsoft.com/office/word/2010/wordprocessingGroup");
            header.AddNamespaceDeclaration("wpi", "http://schemas.microsoft.com/office/word/2010/wordprocessingInk");
            header.AddNamespaceDeclaration("wne", "http://schemas.microsoft.com/office/word/2006/wordml");
            header.AddNamespaceDeclaration("wps", "http://schemas.microsoft.com/office/word/2010/wordprocessingShape");
        }

        /// <summary>
        /// OpenXml.Footer object expects namespaces declared in the Word Header/Footer part.
        /// </summary>
        /// <param name="footer">DocumentFormat.OpenXml.Wordprocessing.Footer</param>
        public static void AddNamespaceDeclarations(this Footer footer)
        {
            footer.AddNamespaceDeclaration("wpc", "http://schemas.microsoft.com/office/word/2010/wordprocessingCanvas");
            footer.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            footer.AddNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
            footer.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            footer.AddNamespaceDeclaration("m", "http://schemas.openxmlformats.org/officeDocument/2006/math");
            footer.AddNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            footer.AddNamespaceDeclaration("wp14", "http://schemas.microsoft.com/office/word/2010/wordprocessingDrawing");
            footer.AddNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            footer.AddNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
            footer.AddNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            footer.AddNamespaceDeclaration("w14", "http://schemas.microsoft.com/office/word/2010/wordml");
            footer.AddNamespaceDeclaration("wpg", "http://schemas.microsoft.com/office/word/2010/wordprocessingGroup");
            footer.AddNamespaceDeclaration("wpi", "http://schemas.microsoft.com/office/word/2010/wordprocessingInk");
            footer.AddNamespaceDeclaration("wne", "http://schemas.microsoft.com/office/word/2006/wordml");
            footer.AddNamespaceDeclaration("wps", "http://schemas.microsoft.com/office/word/2010/wordprocessingShape");
        }

        /// <summary>
        /// OpenXml.Fonts object expects namespaces declared in the Word Font Table part.
        /// </summary>
        /// <param name="fonts">DocumentFormat.OpenXml.Wordprocessing.Fonts</param>
        public static void AddNamespaceDeclarations(this Fonts fonts)
        {
            fonts.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            fonts.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            fonts.AddNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            fonts.AddNamespaceDeclaration("w14", "http://schemas.microsoft.com/office/word/2010/wordml");
        }

        /// <summary>
        /// OpenXml.Styles object expects namespaces declared in the Word Style Definitions part.
        /// </summary>
        /// <param name="styles">DocumentFormat.OpenXml.Wordprocessing.Styles</param>
        public static void AddNamespaceDeclarationsStyleDefinitionsPart(this Styles styles)
        {
            styles.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            styles.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            styles.AddNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            styles.AddNamespaceDeclaration("w14", "http://schemas.microsoft.com/office/word/2010/wordml");
        }

        /// <summary>
        /// OpenXml.Styles object expects namespaces declared in the Word Styles With Effects part.
        /// </summary>
        /// <param name="styles">DocumentFormat.OpenXml.Wordprocessing.Styles</param>
        public static void AddNamespaceDeclarationsStylesWithEffectsPart(this Styles styles)
        {
            styles.AddNamespaceDeclaration("wpc", "http://schemas.microsoft.com/office/word/2010/wordprocessingCanvas");
            styles.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            styles.AddNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
            styles.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            styles.AddNamespaceDeclaration("m", "http://schemas.openxmlformats.org/officeDocument/2006/math");
            styles.AddNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            styles.AddNamespaceDeclaration("wp14", "http://schemas.microsoft.com/office/word/2010/wordprocessingDrawing");
            styles.AddNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            styles.AddNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
            styles.AddNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            styles.AddNamespaceDeclaration("w14", "http://schemas.microsoft.com/office/word/2010/wordml");
            styles.AddNamespaceDeclaration("wpg", "http://schemas.microsoft.com/office/word/2010/wordprocessingGroup");
            styles.AddNamespaceDeclaration("wpi", "http://schemas.microsoft.com/office/word/2010/wordprocessingInk");
            styles.AddNamespaceDeclaration("wne", "http://schemas.microsoft.com/office/word/2006/wordml");
            styles.AddNamespaceDeclaration("wps", "http://schemas.microsoft.com/office/word/2010/wordprocessingShape");
        }

        #endregion Header/Footer

        #region Paragraph

        /// <summary>
        /// Reuses the first ParagraphProperties child if present; otherwise it appends a new one at
        /// the end of the paragraph, so on a paragraph that already has runs the new properties
        /// land after them.
        /// </summary>
        public static ParagraphProperties GetOrCreateProperties(this Paragraph paragraph)
        {
            var paragraphProperties = paragraph.GetFirstChild<ParagraphProperties>();
            if (paragraphProperties == null)
            {
                paragraphProperties = new ParagraphProperties();
                paragraph.Append(paragraphProperties);
            }
            return paragraphProperties;
        }
        
        /// <summary>
        /// Each named style wrapper forwards to SetStyle with a fixed style id and returns the
        /// properties it creates.
        /// </summary>
        public static ParagraphProperties SetStyleHeader(this Paragraph paragraph)
        {
            return paragraph.SetStyle("Header");
        }

        public static ParagraphProperties SetStyleFooter(this Paragraph paragraph)
        {
            return paragraph.SetStyle("Footer");
        }

        public static ParagraphProperties SetStyleHeading2(this Paragraph paragraph)
        {
            return paragraph.SetStyle("Heading2");
        }

        public static ParagraphProperties SetStyleNoSpacing(this Paragraph paragraph)
        {
            return paragraph.SetStyle("NoSpacing");
        }

        public static ParagraphProperties SetStyleTitle(this Paragraph paragraph)
        {
            return paragraph.SetStyle("Title");
        }

        /// <summary>
        /// Unlike GetOrCreateProperties, this always appends a fresh ParagraphProperties holding
        /// only the style id, without looking for an existing one, and returns it.
        /// </summary>
        public static ParagraphProperties SetStyle(this Paragraph paragraph, string styleId)
        {
            // Null means no style: nothing is added and null is returned, which the table cell
            // builder treats as "no properties yet".
            if (styleId == null) return null;
            var paragraphProperties = new ParagraphProperties(
                new OpenXmlElement[] { 
                    new ParagraphStyleId()
                    { 
                        Val = styleId 
                    } 
                }
            );
            paragraph.Append(paragraphProperties);
            return paragraphProperties;
        }

        /// <summary>
        /// The short overloads pass false for bold and colour and 0 for font size, which makes
        /// SetProperties add no RunProperties at all.
        /// </summary>
        public static Run AddNewRunText(this Paragraph paragraph, string text)
        {
            return AddNewRunText(paragraph, text, false, false, 0);
        }

        public static Run AddNewRunText(this Paragraph paragraph, string text, bool bold)
        {
            return AddNewRunText(paragraph, text, bold, false, 0);
        }

        public static Run AddNewRunText(this Paragraph paragraph, string text, int fontSizeInPoints)
        {
            return AddNewRunText(paragraph, text, false, false, fontSizeInPoints);
        }

        public static Run AddNewRunText(this Paragraph paragraph, string text, bool bold, int fontSizeInPoints)
        {
            return AddNewRunText(paragraph, text, bold, false, fontSizeInPoints);
        }

        public static Run AddNewRunText(this Paragraph paragraph, string text, bool bold, bool setColourText1Lighter25Percent)
        {
            return AddNewRunText(paragraph, text, bold, setColourText1Lighter25Percent, 0);
        }

        /// <summary>
        /// Creates the run, formats it, fills it with text and only then appends it to the
        /// paragraph, so the paragraph receives a complete run.
        /// </summary>
        public static Run AddNewRunText(this Paragraph paragraph, string text, bool bold, bool setColourText1Lighter25Percent, int fontSizeInPoints)
        {
            var run = new Run();
            // Formatting is applied before the text so that RunProperties, when created, is the
            // run's first child ahead of the Text elements.
            run.SetProperties(bold, setColourText1Lighter25Percent, fontSizeInPoints);
            // Calls the string extension Append(Run, string), which splits the text on newlines
            // into Text and Break elements.
            run.Append(text);
            paragraph.Append(run);
            return run;
        }

        #endregion Paragraph

        #region Run

        /// <summary>
        /// Gets RunProperties and sets: Bold, Colour and FontSize
        /// </summary>
        public static RunProperties SetProperties(this Run run, bool bold, bool setColourText1Lighter25Percent, int fontSizeInPoints)
        {
            // Returns null without creating RunProperties when there is nothing to set, so plain
            // runs carry no empty properties element.
            if (fontSizeInPoints <= 0 && !bold && !setColourText1Lighter25Percent) return null;
            var runProps = run.GetOrCreateRunProperties();
            if (bold)
            {
                // Bold is written twice, as Bold and BoldComplexScript, so the setting also covers
                // complex-script text.
                runProps.Append(new Bold());
                runProps.Append(new BoldComplexScript());
            }
            if (setColourText1Lighter25Percent) runProps.SetColourText1Lighter25Percent();
            if (fontSizeInPoints > 0)
            {
                // The converted size is written to both FontSize and FontSizeComplexScript so both
                // script types get the same size.
                var fontSizeInHalfPoints = DocxCreatorBase.ToHalfPoints(fontSizeInPoints);
                runProps.Append(
                    new OpenXmlElement[] {
                        new FontSize { Val = fontSizeInHalfPoints},
                        new FontSizeComplexScript { Val = fontSizeInHalfPoints} } );
            }
            return runProps;
        }

        public static RunProperties SetColourText1Lighter25Percent(this Run run)
        {
            var runProps = run.GetOrCreateRunProperties();
            runProps.SetColourText1Lighter25Percent();
            return runProps;
        }

        /// <summary>
        /// Returns the run's first RunProperties, appending a new one only when none exists;
        /// appended after existing text it would follow that text.
        /// </summary>
        public static RunProperties GetOrCreateRunProperties(this Run run)
        {
            var runProps = run.GetFirstChild<RunProperties>();
            if (runProps == null)
            {
                runProps = new RunProperties();
                run.Append(runProps);
            }
            return runProps;
        }

        public static void AppendBreak(this Run run)
        {
            run.Append(new Break());
        }

        /// <summary>
        /// Turns a possibly multi-line string into Text elements separated by Break elements and
        /// returns the last Text added.
        /// </summary>
        public static Text Append(this Run run, string text)
        {
            Text text2 = null;
            // A null text still yields one empty Text element, so the run is never left without
            // text content.
            if (text == null)
            {
                text2 = new Text();
                run.Append(text2);
            }
            else
            {
                // Splits only on Environment.NewLine: on a platform where that is "\r\n", "a\r\nb"
                // gives Text "a", Break, Text "b", while a bare "\n" stays inside a single Text.
                var lines = text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                var isFirst = true;
                foreach (var line in lines)
                {
                    // The first line gets no Break before it, so n lines produce n Text elements
                    // and n - 1 breaks; an empty string gives one empty Text.
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        run.AppendBreak();
                    }
                    text2 = new Text(line);
                    run.Append(text2);
                }
            }
            return text2;
        }

        public static RunProperties SetBold(this Run run)
        {
            var runProps = run.GetOrCreateRunProperties();
            runProps.SetBold();
            return runProps;
        }

        /// <summary>
        /// Appends Bold and BoldComplexScript on every call, with no check for ones already
        /// present.
        /// </summary>
        public static void SetBold(this RunProperties runProperties)
        {
            runProperties.Append(new Bold());
            runProperties.Append(new BoldComplexScript());
        }

        public static RunProperties SetItalic(this Run run)
        {
            var runProps = run.GetOrCreateRunProperties();
            runProps.SetItalic();
            return runProps;
        }

        /// <summary>
        /// Appends Italic and ItalicComplexScript together, mirroring SetBold.
        /// </summary>
        public static void SetItalic(this RunProperties runProperties)
        {
            runProperties.Append(new Italic());
            runProperties.Append(new ItalicComplexScript());
        }

        public static RunProperties SetUnderline(this Run run)
        {
            var runProps = run.GetOrCreateRunProperties();
            runProps.SetUnderline();
            return runProps;
        }

        public static void SetUnderline(this RunProperties runProperties)
        {
            // Appends an Underline element with no Val attribute set.
            runProperties.Append(new Underline());
        }

        #endregion Run

        #region Table

        /// <summary>
        /// Default table setup is the LightShading style, 100 percent width and autofit layout.
        /// </summary>
        public static TableProperties SetDefaultProperties(this Table table)
        {
            return table.SetDefaultProperties(true);
        }

        public static TableProperties SetDefaultProperties(this Table table, bool setStyleLightShading)
        {
            // Passing false drops the style reference but keeps the 100 percent width and autofit
            // layout.
            var tblProperties = table.SetProperties(setStyleLightShading ? "LightShading" : null, 100, TableLayoutValues.Autofit);
            return tblProperties;
        }

        public static TableProperties SetProperties(this Table table, int widthPercent = 100, TableLayoutValues layoutType = TableLayoutValues.Autofit)
        {
            // Width goes through DocxCreatorBase.ToPct and is stored as a string with the Pct
            // unit; no style element is written because styleId is null.
            return table.SetProperties(null, DocxCreatorBase.ToPct(widthPercent), TableWidthUnitValues.Pct, layoutType);
        }

        public static TableProperties SetProperties(this Table table, string styleId, int widthPercent = 100, TableLayoutValues layoutType = TableLayoutValues.Autofit)
        {
            return table.SetProperties(styleId, DocxCreatorBase.ToPct(widthPercent), TableWidthUnitValues.Pct, layoutType);
        }

        /// <summary>
        /// Builds a new TableProperties with optional style, then width, then layout, in that
        /// order, and appends it to the table without looking for an existing one.
        /// </summary>
        public static TableProperties SetProperties(this Table table, string styleId, string width, TableWidthUnitValues widthType, TableLayoutValues layoutType)
        {
            var tblProperties = new TableProperties();
            // A null style id skips the TableStyle element entirely rather than writing an empty
            // one.
            if (styleId != null)
            {
                tblProperties.Append(new OpenXmlElement[]
                    {
                        new TableStyle()
                        {
                            Val = styleId
                        }
                    }
                );
            }
            tblProperties.Append(new OpenXmlElement[]
                {
                    new TableWidth()
                    {
                        Width = width,
                        Type = widthType
                    }
                }
            );
            tblProperties.Append(new OpenXmlElement[]
                {
                    new TableLayout()
                    {
                        Type = layoutType
                    }
                }
            );
            // Appended at the end of the table, so the properties precede the rows only if this is
            // called before any row is added.
            table.Append(tblProperties);
            return tblProperties;
        }

        /// <summary>
        /// Get-or-create lookup used by RemoveBorders and GetTableLook; like SetProperties it
        /// appends, so calling it on a table that already has rows and no properties places the new
        /// properties after them.
        /// </summary>
        public static TableProperties GetProperties(this Table table)
        {
            var tblProperties = table.GetFirstChild<TableProperties>();
            if (tblProperties == null)
            {
                tblProperties = new TableProperties();
                table.Append(tblProperties);
            }
            return tblProperties;
        }

        public static void RemoveBorders(this Table table)
        {
            // Borders are kept inside the table's existing properties, creating them if missing.
            var tblProperties = table.GetProperties();
            var borders = tblProperties.GetFirstChild<TableBorders>();
            if (borders == null)
            {
                borders = new TableBorders();
                tblProperties.Append(borders);
            }
            else
            {
                // Existing borders are cleared first so the six "none" borders below replace any
                // earlier settings instead of being added beside them.
                borders.RemoveAllChildren();
            }
            // Each of the six sides and inner lines gets Val None, colour "auto", size 0 and space
            // 0.
            borders.Append(new OpenXmlElement[]
                {
                    new TopBorder()
                    {
                        Val = BorderValues.None,
                        Color = AUTO,
                        Size = 0U,
                        Space = 0U
                    }
                }
            );
            borders.Append(new OpenXmlElement[]
                {
                    new LeftBorder()
                    {
                        Val = BorderValues.None,
                        Color = AUTO,
                        Size = 0U,
                        Space = 0U
                    }
                }
            );
            borders.Append(new OpenXmlElement[]
                {
                    new BottomBorder()
                    {
                        Val = BorderValues.None,
                        Color = AUTO,
                        Size = 0U,
                        Space = 0U
                    }
                }
            );
            borders.Append(new OpenXmlElement[]
                {
                    new RightBorder()
                    {
                        Val = BorderValues.None,
                        Color = AUTO,
                        Size = 0U,
                        Space = 0U
                    }
                }
            );
            borders.Append(new OpenXmlElement[]
                {
                    new InsideHorizontalBorder()
                    {
                        Val = BorderValues.None,
                        Color = AUTO,
                        Size = 0U,
                        Space = 0U
                    }
                }
            );
            borders.Append(new OpenXmlElement[]
                {
                    new InsideVerticalBorder()
                    {
                        Val = BorderValues.None,
                        Color = AUTO,
                        Size = 0U,
                        Space = 0U
                    }
                }
            );
        }

        /// <summary>
        /// Gets current TableLook or creates default TableLook and returns it.
        /// </summary>
        public static TableLook GetTableLook(this Table table)
        {
            var tableProperties = table.GetProperties();
            var tableLook = tableProperties.GetFirstChild<TableLook>();
            if (tableLook == null)
            {
                tableLook = new TableLook();
                tableProperties.Append(tableLook);
            }
            return tableLook;
        }

        public static void SetTableLook(this Table table, 
            bool firstRow = true, bool lastRow = false, 
            bool firstColumn = true, bool lastColumn = false, 
            bool horizontalBand = true, bool verticalBand = false)
        {
            // With the defaults, the header row and first column get special formatting and
            // horizontal banding is on, while last row, last column and vertical banding are off.
            var tblLook = table.GetTableLook();
            tblLook.FirstRow = firstRow;
            tblLook.LastRow = lastRow;
            tblLook.FirstColumn = firstColumn;
            tblLook.LastColumn = lastColumn;
            // TableLook stores the banding flags inverted: horizontalBand true writes
            // NoHorizontalBand false.
            tblLook.NoHorizontalBand = !horizontalBand;
            tblLook.NoVerticalBand = !verticalBand;
        }

        public static TableRow AddNewRow(this Table table)
        {
            var row = new TableRow();
            table.Append(row);
            return row;
        }

        /// <summary>
        /// Adds a row of empty cells with no width and no style; with removeBottomBorder each cell
        /// also gets a Nil bottom border.
        /// </summary>
        public static TableRow AddNewRow(this Table table, int numberOfEmptyCells, bool removeBottomBorder = false)
        {
            var row = table.AddNewRow();
            for (var i = 0; i < numberOfEmptyCells; i++)
            {
                // The cast picks the string overload; a bare null would also fit the Paragraph
                // overload and the call would be ambiguous. A null text gives each cell one empty
                // Text.
                var cell = row.AddNewCell((string)null);
                if (removeBottomBorder) cell.RemoveBottomBorder();
            }
            return row;
        }

        /// <summary>
        /// The short overloads route here with width 0 and no style, which leaves the cell without
        /// TableCellProperties.
        /// </summary>
        public static TableCell AddNewCell(this TableRow row, string text, JustificationValues justification = JustificationValues.Left)
        {
            return AddNewCell(row, text, 0, null, justification);
        }
        public static TableCell AddNewCell(this TableRow row, string text, bool bold, JustificationValues justification = JustificationValues.Left)
        {
            return AddNewCell(row, text, bold, false, 0, null, justification);
        }

        public static TableCell AddNewCell(this TableRow row, string text, int fontSizeInPoints, JustificationValues justification = JustificationValues.Left)
        {
            // Passes width 0 so the cell gets a font size but no width element.
            return AddNewCell(row, text, fontSizeInPoints, 0, justification);
        }

        public static TableCell AddNewCell(this TableRow row, string text, int fontSizeInPoints, int widthPercent, JustificationValues justification = JustificationValues.Left)
        {
            return AddNewCell(row, text, false, false, fontSizeInPoints, widthPercent, TableWidthUnitValues.Pct, null, justification);
        }

        public static TableCell AddNewCell(this TableRow row, string text, int fontSizeInPoints, int width, TableWidthUnitValues widthUnit, JustificationValues justification = JustificationValues.Left)
        {
            return AddNewCell(row, text, false, false, fontSizeInPoints, width, widthUnit, null, justification);
        }

        public static TableCell AddNewCell(this TableRow row, string text, int widthPercent, string paragraphStyleId, JustificationValues justification = JustificationValues.Left)
        {
            // Forwards to the overload with a font size; the widthPercent value is carried
            // through, while font size becomes 0.
            return AddNewCell(row, text, false, false, widthPercent, paragraphStyleId, justification);
        }

        /// <summary>
        /// Adds and appends a new TableCell with given text and width, and then also adds and appends a Paragraph in to which adds and appends a Run.
        /// If a width is specified (which should probably always be the case) then a TableCellProperties with a TableCellWidth Width element is created and appended to the TableCell.
        /// The specified width (as an integer) is converted to a percentage string.
        /// </summary>
        /// <param name="row">TableRow object</param>
        /// <param name="text">The text to set in the row's cell</param>
        /// <param name="widthPercent">Integer width to be percentage of parent CellTable</param>
        public static TableCell AddNewCell(this TableRow row, string text, bool bold, bool setColourText1Lighter25Percent, int widthPercent, string paragraphStyleId, JustificationValues justification = JustificationValues.Left)
        {
            return AddNewCell(row, text, bold, setColourText1Lighter25Percent, 0, widthPercent, paragraphStyleId, justification);
        }

        public static TableCell AddNewCell(this TableRow row, string text, bool bold, bool setColourText1Lighter25Percent, int fontSizeInPoints, int widthPercent, string paragraphStyleId, JustificationValues justification = JustificationValues.Left)
        {
            return AddNewCell(row, text, bold, setColourText1Lighter25Percent, fontSizeInPoints, widthPercent, TableWidthUnitValues.Pct, paragraphStyleId, justification);
        }

        /// <summary>
        /// Builds one cell in order: optional width properties, then a paragraph with optional
        /// style and justification, then a formatted run, and finally appends the finished cell to
        /// the row.
        /// </summary>
        public static TableCell AddNewCell(this TableRow row, string text, bool bold, bool setColourText1Lighter25Percent, int fontSizeInPoints, int width, TableWidthUnitValues widthUnit, string paragraphStyleId, JustificationValues justification = JustificationValues.Left)
        {
            var cell = new TableCell();
            // A width of zero or less writes no TableCellProperties, leaving the column width to
            // the table layout.
            if (width > 0)
            {
                string width2;
                // Dxa widths go through DocxCreatorBase.ToDxa; any other unit, not only Pct, goes
                // through ToPct while keeping the given unit type.
                if (widthUnit == TableWidthUnitValues.Dxa)
                {
                    width2 = DocxCreatorBase.ToDxa(width).ToString();
                }
                else
                {
                    width2 = DocxCreatorBase.ToPct(width);
                }
                var tableCellWidth = new TableCellWidth
                {
                    Width = width2,
                    Type = widthUnit
                };
                // Cell properties are appended before the paragraph so that they come first inside
                // the cell.
                cell.Append(new TableCellProperties(new OpenXmlElement[] { tableCellWidth }));
            }
            var paragraph = new Paragraph();
            var paragraphProperties = paragraph.SetStyle(paragraphStyleId);
            // Only a justification value that differs from the type's default adds a Justification
            // element.
            if (justification != default)
            {
                // When no style id was given SetStyle returned null, so properties are created
                // here to hold the Justification element.
                if (paragraphProperties == null)
                {
                    paragraphProperties = new ParagraphProperties();
                    paragraph.Append(paragraphProperties);
                }
                paragraphProperties.Append(new OpenXmlElement[]
                {
                    new Justification()
                    {
                        Val = justification
                    }
                }
                );
            }           
            // Text, bold, colour and size go through the same run path as body paragraphs, so a
            // multi-line cell text becomes breaks inside one run.
            paragraph.AddNewRunText(text, bold, setColourText1Lighter25Percent, fontSizeInPoints);
            cell.Append(paragraph);
            row.Append(cell);
            return cell;
        }

        public static TableCell AddNewCell(this TableRow row, Paragraph paragraph, int widthPercent = 0)
        {
            return AddNewCell(row, paragraph, widthPercent, TableWidthUnitValues.Pct);
        }

        /// <summary>
        /// Wraps a paragraph the caller already built; width handling matches the text overload,
        /// including width zero or less adding no properties.
        /// </summary>
        public static TableCell AddNewCell(this TableRow row, Paragraph paragraph, int width, TableWidthUnitValues widthUnit)
        {
            var cell = new TableCell();
            if (width > 0)
            {
                string width2;
                if (widthUnit == TableWidthUnitValues.Dxa)
                    width2 = DocxCreatorBase.ToDxa(width).ToString();
                else
                    width2 = DocxCreatorBase.ToPct(width);
                var tableCellWidth = new TableCellWidth
                {
                    Width = width2,
                    Type = widthUnit
                };
                cell.Append(new TableCellProperties(new OpenXmlElement[] { tableCellWidth }));
            }
            // The paragraph is appended as is, so it must not already belong to another element.
            cell.Append(new OpenXmlElement[] { paragraph });
            row.Append(cell);
            return cell;
        }

        public static TableCell AddNewCellNoSpacing(this TableRow row, string text, int widthPercent)
        {
            return row.AddNewCellNoSpacing(text, false, false, widthPercent);
        }

        public static TableCell AddNewCellNoSpacing(this TableRow row, string text, bool bold, bool setColourText1Lighter25Percent, int widthPercent)
        {
            // Routes to the overload with bold, colour, width and style id, using the NoSpacing
            // paragraph style.
            return row.AddNewCell(text, bold, setColourText1Lighter25Percent, widthPercent, "NoSpacing");
        }
        
        /// <summary>
        /// Returns the cell's TableCellBorders, creating both the cell properties and the borders
        /// element when missing.
        /// </summary>
        public static TableCellBorders GetBorders(this TableCell cell)
        {
            TableCellProperties tableCellProperties = cell.GetProperties();
            var tableCellBorders = tableCellProperties.GetFirstChild<TableCellBorders>();
            if (tableCellBorders == null)
            {
                tableCellBorders = new TableCellBorders();
                tableCellProperties.Append(tableCellBorders);
            }
            return tableCellBorders;
        }

        /// <summary>
        /// Appends a Nil top border on each call; a second call adds another TopBorder rather than
        /// replacing the first.
        /// </summary>
        public static void RemoveTopBorder(this TableCell cell)
        {
            var borders = cell.GetBorders();
            var tableCellBorder = new TopBorder { Val = BorderValues.Nil };
            borders.Append(tableCellBorder);
        }

        public static void RemoveBottomBorder(this TableCell cell)
        {
            var borders = cell.GetBorders();
            var tableCellBorder = new BottomBorder { Val = BorderValues.Nil };
            borders.Append(tableCellBorder);
        }

        public static void AddSingleTopAndDoubleBottomBorder(this TableCell cell)
        {
            var borders = cell.GetBorders();
            // Border Size is in eighths of a point, so the top line is 8/8 = 1 point; colour
            // "000000" is paired with the Text1 theme colour.
            var singleBorderTop = new TopBorder
            {
                Val = BorderValues.Single,
                Color = "000000",
                ThemeColor = ThemeColorValues.Text1,
                Size = 8,
                Space = 0
            };
            var doubleBorderBottom = new BottomBorder
            {
                Val = BorderValues.Double,
                Color = "000000",
                ThemeColor = ThemeColorValues.Text1,
                Size = 4,
                Space = 0
            };
            // Both borders are appended to whatever borders the cell already has, top first, then
            // bottom.
            borders.Append(singleBorderTop);
            borders.Append(doubleBorderBottom);
        }

        /// <summary>
        /// Returns the cell's first TableCellProperties, creating one when missing.
        /// </summary>
        public static TableCellProperties GetProperties(this TableCell cell)
        {
            var tblCellProperties = cell.GetFirstChild<TableCellProperties>();
            if (tblCellProperties == null)
            {
                tblCellProperties = new TableCellProperties();
                // Prepending keeps the properties as the cell's first child even when a paragraph
                // is already in the cell, which the text and paragraph cell builders always add.
                cell.PrependChild(tblCellProperties);
            }
            return tblCellProperties;
        }

        /// <summary>
        /// Reuses or creates the row properties, then appends a new TableRowHeight on each call.
        /// </summary>
        public static void SetRowHeight(this TableRow row, int mm)
        {
            var tableRowProperties = row.GetFirstChild<TableRowProperties>();
            if (tableRowProperties == null)
            {
                tableRowProperties = new TableRowProperties();
                row.Append(tableRowProperties);
            }
            // The millimetre value goes through DocxCreatorBase.ToDxa and is cast to uint because
            // TableRowHeight.Val is unsigned.
            var dxa = (uint)DocxCreatorBase.ToDxa(mm);
            var tableRowHeight = new TableRowHeight
            {
                Val = dxa
            };
            tableRowProperties.Append(tableRowHeight);
        }

        public static void CentreVertically(this TableCell cell)
        {
            cell.SetVerticalAlignment(TableVerticalAlignmentValues.Center);
        }

        /// <summary>
        /// Appends a TableCellVerticalAlignment to the cell properties on each call, without
        /// replacing an earlier one.
        /// </summary>
        public static void SetVerticalAlignment(this TableCell cell, TableVerticalAlignmentValues verticalAlignment)
        {
            var tableCellProperties = cell.GetProperties();
            var tableCellVerticalAlignment = new TableCellVerticalAlignment { Val = verticalAlignment };
            tableCellProperties.Append(tableCellVerticalAlignment);
        }

        /// <summary>
        /// Makes this cell span several grid columns: GridSpan 3 in a four-column grid means the
        /// row holds this cell plus one more, since the spanned columns are not separate cells.
        /// </summary>
        public static void MergeCells(this TableCell cell, int numberOfCellsToMerge)
        {
            var tableCellProperties = cell.GetProperties();
            // The width element is appended with no Width or Type set, next to the span.
            var tableCellWidth = new TableCellWidth();
            var gridSpan = new GridSpan { Val = numberOfCellsToMerge };
            tableCellProperties.Append(tableCellWidth);
            tableCellProperties.Append(gridSpan);
        }

        #endregion Table
    }
}
