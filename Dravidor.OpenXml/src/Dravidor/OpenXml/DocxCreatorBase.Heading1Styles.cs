/*
 * Builds a linked pair of WordprocessingML styles for a first-level heading: a paragraph style and
 * a character style. Both use the same theme major fonts, Accent1 color and 14-point size. Each
 * names the other through LinkedStyle, using the HEADING1 and HEADING1_CHAR constants, so the two
 * belong in the same styles part. Only the paragraph style adds layout: it keeps with the next
 * paragraph, adds space above and sets the outline level.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Linq;
 

namespace Dravidor.OpenXml
{
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
    {
        #region Styles.xml
        /// <summary>
        /// Returns a new Style on each call; it inherits from the NORMAL style and hands the
        /// following paragraph back to NORMAL.
        /// </summary>
        private static Style GenerateStyleHeading1()
        {
            Style style1 = new Style()
            {
                Type = StyleValues.Paragraph,
                StyleId = HEADING1
            };            
            StyleParagraphProperties styleParagraphProperties1 = new StyleParagraphProperties();
            styleParagraphProperties1.Append(new KeepNext());
            styleParagraphProperties1.Append(new KeepLines());
            // Spacing is in twentieths of a point, so 480 gives 24 points above the heading and 0
            // below it.
            styleParagraphProperties1.Append(new SpacingBetweenLines() { Before = "480", After = "0" });
            // Outline level 0 marks the heading as the top outline level.
            styleParagraphProperties1.Append(new OutlineLevel() { Val = 0 });

            StyleRunProperties styleRunProperties1 = new StyleRunProperties();
            RunFonts runFonts6 = new RunFonts()
            {
                AsciiTheme = ThemeFontValues.MajorHighAnsi,
                HighAnsiTheme = ThemeFontValues.MajorHighAnsi,
                EastAsiaTheme = ThemeFontValues.MajorEastAsia,
                ComplexScriptTheme = ThemeFontValues.MajorBidi
            };

            styleRunProperties1.Append(runFonts6);
            styleRunProperties1.Append(new Color() { Val = "365F91", ThemeColor = ThemeColorValues.Accent1, ThemeShade = "BF" });
            // Sizes are in half-points, so 28 yields 14 points; the complex-script size is set to
            // the same value.
            styleRunProperties1.Append(new FontSize() { Val = "28" });
            styleRunProperties1.Append(new FontSizeComplexScript() { Val = "28" });
            // Children are appended in the sequence the style schema expects, ending with pPr and
            // then rPr; reordering them can produce a part that fails schema validation.
            style1.Append(new StyleName() { Val = "heading 1" });
            style1.Append(new BasedOn() { Val = NORMAL });
            style1.Append(new NextParagraphStyle() { Val = NORMAL });
            style1.Append(new LinkedStyle() { Val = HEADING1_CHAR });
            style1.Append(new UIPriority() { Val = 9 });
            style1.Append(new PrimaryStyle());
            style1.Append(new Rsid() { Val = "008A795C" });
            style1.Append(styleParagraphProperties1);
            style1.Append(styleRunProperties1);
            return style1;
        }
        /// <summary>
        /// Repeats the run formatting of the paragraph style so text with this character style
        /// looks the same; it has no paragraph properties and is flagged as custom.
        /// </summary>
        private static Style GenerateStyleHeading1Char()
        {
            Style style9 = new Style() { Type = StyleValues.Character, StyleId = HEADING1_CHAR, CustomStyle = true };

            StyleRunProperties styleRunProperties11 = new StyleRunProperties();
            RunFonts runFonts15 = new RunFonts() { AsciiTheme = ThemeFontValues.MajorHighAnsi, HighAnsiTheme = ThemeFontValues.MajorHighAnsi, EastAsiaTheme = ThemeFontValues.MajorEastAsia, ComplexScriptTheme = ThemeFontValues.MajorBidi };

            styleRunProperties11.Append(runFonts15);
            styleRunProperties11.Append(new Color() { Val = "365F91", ThemeColor = ThemeColorValues.Accent1, ThemeShade = "BF" });
            styleRunProperties11.Append(new FontSize() { Val = "28" });
            styleRunProperties11.Append(new FontSizeComplexScript() { Val = "28" });

            style9.Append(new StyleName() { Val = "Heading 1 Char" });
            style9.Append(new BasedOn() { Val = "DefaultParagraphFont" });
            // Points back to HEADING1, completing the link declared by the paragraph style.
            style9.Append(new LinkedStyle() { Val = HEADING1 });            
            style9.Append(new UIPriority() { Val = 9 });
            style9.Append(new Rsid() { Val = "008A795C" });
            style9.Append(styleRunProperties11);
            return style9;
        }
        #endregion
    }
}
