/*
 * Builds four WordprocessingML style definitions as two linked pairs: a second-level heading
 * paragraph style with its matching character style, and a page-header paragraph style with its
 * matching character style. Each private static factory returns a new detached Style that the
 * caller still has to add to a document's styles part. The paragraph and character style of each
 * pair name each other through LinkedStyle, so the ids must stay in step.
 */
namespace Dravidor.OpenXml
{
    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Wordprocessing;

    /// <summary>
    /// abstract class
    /// </summary>
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
    {
        #region Private Helper Methods

        /* Style GenerateStyleHeading2 */

        private static Style GenerateStyleHeading2()
        {
            Style style8 = new Style
            {
                Type = StyleValues.Paragraph,
                StyleId = HEADING2,
            };

            // Spacing values are in twentieths of a point, so Before = "200" gives 10 pt above the
            // heading and none below. OutlineLevel is zero-based, so Val = 1 marks this as the
            // second outline level.
            StyleParagraphProperties styleParagraphProperties = new StyleParagraphProperties(new KeepNext(),
                                                       new KeepLines(),
                                                       new SpacingBetweenLines
                                                       {
                                                           Before = "200",
                                                           After = "0"
                                                       },
                                                       new OutlineLevel
                                                       {
                                                           Val = 1,
                                                       });

            // FontSize and FontSizeComplexScript are in half-points, so "26" is 13 pt. The fonts
            // follow the theme's major (heading) fonts rather than naming fixed fonts.
            StyleRunProperties styleRunProperties = new StyleRunProperties(new RunFonts
            {
                AsciiTheme = ThemeFontValues.MajorHighAnsi,
                HighAnsiTheme = ThemeFontValues.MajorHighAnsi,
                EastAsiaTheme = ThemeFontValues.MajorEastAsia,
                ComplexScriptTheme = ThemeFontValues.MajorBidi,
            },
            new Color
            {
                Val = "4F81BD",
                ThemeColor = ThemeColorValues.Accent1,
            },
            new FontSize { Val = "26" },
            new FontSizeComplexScript { Val = "26" });

            style8.StyleName = new StyleName { Val = "heading 2" };
            // Both BasedOn and NextParagraphStyle point at NORMAL, so text typed after a heading
            // goes back to normal paragraphs.
            style8.BasedOn = new BasedOn { Val = NORMAL };
            style8.NextParagraphStyle = new NextParagraphStyle { Val = NORMAL };
            // Must match the StyleId given in GenerateStyleHeading2Char, which links back to
            // HEADING2.
            style8.LinkedStyle = new LinkedStyle { Val = HEADING2_CHAR };
            style8.UIPriority = new UIPriority { Val = 9 };
            style8.UnhideWhenUsed = new UnhideWhenUsed();
            style8.PrimaryStyle = new PrimaryStyle();
            style8.Rsid = new Rsid { Val = "0075258F" };

            // The paragraph properties are appended before the run properties, which is the order
            // the style schema expects.
            style8.Append(styleParagraphProperties);
            style8.Append(styleRunProperties);

            return style8;
        }

        /* Style GenerateStyleHeading2Char */

        private static Style GenerateStyleHeading2Char()
        {
            Style style11 = new Style
            {
                Type = StyleValues.Character,
                StyleId = HEADING2_CHAR,
                CustomStyle = true,
            };

            // Repeats the heading's run formatting exactly, so text with the linked character
            // style looks the same as a Heading 2 paragraph. Any change here should also be made
            // in GenerateStyleHeading2.
            StyleRunProperties styleRunProperties = new StyleRunProperties(new RunFonts
            {
                AsciiTheme = ThemeFontValues.MajorHighAnsi,
                HighAnsiTheme = ThemeFontValues.MajorHighAnsi,
                EastAsiaTheme = ThemeFontValues.MajorEastAsia,
                ComplexScriptTheme = ThemeFontValues.MajorBidi,
            },
            new Color
            {
                Val = "4F81BD",
                ThemeColor = ThemeColorValues.Accent1,
            },
            new FontSize { Val = "26" },
            new FontSizeComplexScript { Val = "26" });

            style11.StyleName = new StyleName { Val = "Heading 2 Char" };
            style11.BasedOn = new BasedOn { Val = "DefaultParagraphFont" };
            // Links back to the paragraph style built by GenerateStyleHeading2, completing the
            // pair.
            style11.LinkedStyle = new LinkedStyle { Val = HEADING2 };
            style11.UIPriority = new UIPriority { Val = 9 };
            style11.Rsid = new Rsid { Val = "0075258F" };

            style11.Append(styleRunProperties);

            return style11;
        }

        /* Style GenerateStyleHeader */

        private static Style GenerateStyleHeader()
        {
            Style style2 = new Style
            {
                Type = StyleValues.Paragraph,
                StyleId = HEADER,
            };

            // Line = "240" with the Auto rule is measured in 240ths of a line, which gives single
            // line spacing. After = "0" removes the space below header paragraphs.
            SpacingBetweenLines spacingBetweenLines = new SpacingBetweenLines()
            {
                After = "0",
                Line = "240",
                LineRule = LineSpacingRuleValues.Auto,
            };

            StyleParagraphProperties styleParagraphProperties = new StyleParagraphProperties(spacingBetweenLines);
            style2.StyleName = new StyleName { Val = "header" };
            style2.BasedOn = new BasedOn { Val = NORMAL };
            // The literal "HeaderChar" has to equal the StyleId set in GenerateStyleHeaderChar.
            style2.LinkedStyle = new LinkedStyle { Val = "HeaderChar" };
            style2.UIPriority = new UIPriority { Val = 99 };
            style2.UnhideWhenUsed = new UnhideWhenUsed();
            style2.Rsid = new Rsid { Val = "00065A53" };

            style2.Append(styleParagraphProperties);

            return style2;
        }

        /* Style GenerateStyleHeaderChar */

        private static Style GenerateStyleHeaderChar()
        {
            // No run properties are appended, so this character style takes all its formatting
            // from DefaultParagraphFont.
            Style style10 = new Style
            {
                Type = StyleValues.Character,
                StyleId = "HeaderChar",
                CustomStyle = true,
            };

            style10.StyleName = new StyleName { Val = "Header Char" };
            style10.BasedOn = new BasedOn { Val = "DefaultParagraphFont" };
            style10.LinkedStyle = new LinkedStyle { Val = HEADER };
            style10.UIPriority = new UIPriority { Val = 99 };
            style10.Rsid = new Rsid { Val = "00065A53" };

            return style10;
        }
        #endregion
    }
}
