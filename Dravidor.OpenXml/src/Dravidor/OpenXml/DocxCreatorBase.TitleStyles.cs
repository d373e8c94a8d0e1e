/*
 * Builds the pair of style definitions used for document titles: a paragraph style with ID TITLE
 * and a character style with ID TITLE_CHAR. Each static method creates a new Style element from
 * Open XML objects and returns it. Neither method touches shared state, so they can be called in
 * any order. The two styles point at each other through LinkedStyle.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Dravidor.OpenXml
{
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
    {
        /// <summary>
        /// Children are appended in the sequence the WordprocessingML schema fixes for a style:
        /// name, basedOn, next, link, uiPriority, qFormat, rsid, pPr, rPr. Reordering them can
        /// yield a styles part that Word rejects.
        /// </summary>
        private static Style GenerateStyleTitle() 
        {
            Style style16 = new Style() { Type = StyleValues.Paragraph, StyleId = TITLE };

            StyleParagraphProperties styleParagraphProperties6 = new StyleParagraphProperties();

            ParagraphBorders paragraphBorders2 = new ParagraphBorders();

            BottomBorder bottomBorder10 = new BottomBorder() { Val = BorderValues.Single, Color = "4F81BD", ThemeColor = ThemeColorValues.Accent1, Size = (UInt32Value)8U, Space = (UInt32Value)4U };

            paragraphBorders2.Append(bottomBorder10);
            // After is in twentieths of a point, so 300 gives 15 pt. A Line value of 240 with the
            // Auto rule means single line spacing.
            SpacingBetweenLines spacingBetweenLines8 = new SpacingBetweenLines() { After = "300", Line = "240", LineRule = LineSpacingRuleValues.Auto };
            // Suppresses the space between adjacent paragraphs that share this style.
            ContextualSpacing contextualSpacing4 = new ContextualSpacing();

            styleParagraphProperties6.Append(paragraphBorders2);
            styleParagraphProperties6.Append(spacingBetweenLines8);
            styleParagraphProperties6.Append(contextualSpacing4);

            StyleRunProperties styleRunProperties18 = new StyleRunProperties();
            RunFonts runFonts18 = new RunFonts() { AsciiTheme = ThemeFontValues.MajorHighAnsi, HighAnsiTheme = ThemeFontValues.MajorHighAnsi, EastAsiaTheme = ThemeFontValues.MajorEastAsia, ComplexScriptTheme = ThemeFontValues.MajorBidi };
            Color color14 = new Color() { Val = "17365D", ThemeColor = ThemeColorValues.Text2, ThemeShade = "BF" };
            // Spacing is in twentieths of a point, so 5 widens character spacing by 0.25 pt. Kern
            // is in half-points, so 28 turns on kerning from 14 pt upward.
            Spacing spacing6 = new Spacing() { Val = 5 };
            Kern kern4 = new Kern() { Val = (UInt32Value)28U };
            // Sizes are in half-points, so 48 gives 24 pt for both regular and complex-script
            // text.
            FontSize fontSize10 = new FontSize() { Val = "48" };
            FontSizeComplexScript fontSizeComplexScript10 = new FontSizeComplexScript() { Val = "48" };

            styleRunProperties18.Append(runFonts18);
            styleRunProperties18.Append(color14);
            styleRunProperties18.Append(spacing6);
            styleRunProperties18.Append(kern4);
            styleRunProperties18.Append(fontSize10);
            styleRunProperties18.Append(fontSizeComplexScript10);
            StyleName styleName17 = new StyleName() { Val = TITLE };
            BasedOn basedOn17 = new BasedOn() { Val = NORMAL };
            // A new paragraph started after a title gets the NORMAL style.
            NextParagraphStyle nextParagraphStyle14 = new NextParagraphStyle() { Val = NORMAL };
            LinkedStyle linkedStyle12 = new LinkedStyle() { Val = TITLE_CHAR };
            UIPriority uIPriority17 = new UIPriority() { Val = 10 };
            // PrimaryStyle writes qFormat, which lists the style in the quick style gallery.
            PrimaryStyle primaryStyle11 = new PrimaryStyle();
            Rsid rsid12 = new Rsid() { Val = "0097237D" };

            style16.Append(styleName17);
            style16.Append(basedOn17);
            style16.Append(nextParagraphStyle14);
            style16.Append(linkedStyle12);
            style16.Append(uIPriority17);
            style16.Append(primaryStyle11);
            style16.Append(rsid12);
            style16.Append(styleParagraphProperties6);
            style16.Append(styleRunProperties18);

            return style16;
        }

        /// <summary>
        /// Builds the character counterpart, so title formatting can be applied to a single run. It
        /// repeats the paragraph style's run properties, except the size is 52 half-points (26 pt).
        /// </summary>
        private static Style GenerateStyleTitleChar()
        {
            Style style29 = new Style() { Type = StyleValues.Character, StyleId = TITLE_CHAR, CustomStyle = true };

            StyleRunProperties styleRunProperties46 = new StyleRunProperties();
            RunFonts runFonts46 = new RunFonts() { AsciiTheme = ThemeFontValues.MajorHighAnsi, HighAnsiTheme = ThemeFontValues.MajorHighAnsi, EastAsiaTheme = ThemeFontValues.MajorEastAsia, ComplexScriptTheme = ThemeFontValues.MajorBidi };
            Color color44 = new Color() { Val = "17365D", ThemeColor = ThemeColorValues.Text2, ThemeShade = "BF" };
            Spacing spacing24 = new Spacing() { Val = 5 };
            Kern kern25 = new Kern() { Val = (UInt32Value)28U };
            FontSize fontSize41 = new FontSize() { Val = "52" };
            FontSizeComplexScript fontSizeComplexScript38 = new FontSizeComplexScript() { Val = "52" };

            styleRunProperties46.Append(runFonts46);
            styleRunProperties46.Append(color44);
            styleRunProperties46.Append(spacing24);
            styleRunProperties46.Append(kern25);
            styleRunProperties46.Append(fontSize41);
            styleRunProperties46.Append(fontSizeComplexScript38);
            StyleName styleName45 = new StyleName() { Val = "Title Char" };
            // Inherits from the built-in default paragraph font rather than NORMAL, because a
            // character style can only be based on another character style.
            BasedOn basedOn45 = new BasedOn() { Val = "DefaultParagraphFont" };
            LinkedStyle linkedStyle40 = new LinkedStyle() { Val = TITLE };
            UIPriority uIPriority45 = new UIPriority() { Val = 10 };
            Rsid rsid28 = new Rsid() { Val = "0097237D" };

            style29.Append(styleName45);
            style29.Append(basedOn45);
            style29.Append(linkedStyle40);
            style29.Append(uIPriority45);
            style29.Append(rsid28);
            // Run properties go last, after rsid, following the schema sequence.
            style29.Append(styleRunProperties46);

            return style29;
        }
    }
}
