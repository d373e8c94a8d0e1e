/*
 * Builds the content of the styles and numbering parts for a new document: default run and
 * paragraph formatting, the gallery settings for latent styles, the built-in base styles, three
 * ready styles and one bullet list. Every builder is static and returns a fresh element tree, so
 * each result can be appended to a different parent; the Open XML SDK refuses an element that
 * already has a parent. Table Grid and Light Shading name TABLE_NORMAL as their base, and all
 * three table styles take their cell margins from GenerateTableCellMarginDefault. The numbering
 * builder writes its whole tree into the part it is given.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Dravidor.OpenXml
{
    /// <summary>
    /// The document defaults, the built-in styles the other styles are based on (Normal, Default
    /// Paragraph Font, Normal Table, No List), the No Spacing, Table Grid and Light Shading styles,
    /// and the bullet list (numbering instance 1) that AppendBullet refers to, in Word's default
    /// form.
    /// </summary>
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
    {
        /// <summary>
        /// Style id of the Normal Table style, which Table Grid and Light Shading also use in their
        /// BasedOn; the three must stay equal for that inheritance to resolve.
        /// </summary>
        private const string TABLE_NORMAL = "TableNormal";

        /// <summary>
        /// The formatting every style and paragraph starts from, so a style states only what
        /// differs from it, as No Spacing does. Font sizes are in half-points, spacing After is in
        /// twentieths of a point (200 = 10 pt), and Line with the Auto rule is in 240ths of a line.
        /// </summary>
        private static DocDefaults GenerateDocDefaults()
        {
            // Calibri 11 pt (22 half-points) from the theme's minor font; 10 pt after a paragraph
            // and 1.15 line spacing (276 of 240).
            return new DocDefaults(
                new RunPropertiesDefault(new RunPropertiesBaseStyle(
                    new RunFonts { AsciiTheme = ThemeFontValues.MinorHighAnsi, HighAnsiTheme = ThemeFontValues.MinorHighAnsi, EastAsiaTheme = ThemeFontValues.MinorHighAnsi, ComplexScriptTheme = ThemeFontValues.MinorBidi },
                    new FontSize { Val = "22" },
                    new FontSizeComplexScript { Val = "22" },
                    new Languages { Val = "en-AU", EastAsia = "en-US", Bidi = "ar-SA" })),
                new ParagraphPropertiesDefault(new ParagraphPropertiesBaseStyle(
                    new SpacingBetweenLines { After = "200", Line = "276", LineRule = LineSpacingRuleValues.Auto })));
        }

        /// <summary>
        /// Styles not written here are hidden from the style gallery; the ones this creator uses are
        /// listed as shown.
        /// </summary>
        private static LatentStyles GenerateLatentStyles()
        {
            // The Default values apply to every latent style not listed below: not locked,
            // priority 99, semi-hidden, shown once used and not primary. Count is set on its own
            // and is not derived from the exceptions appended here.
            var latentStyles = new LatentStyles
            {
                DefaultLockedState = false,
                DefaultUiPriority = 99,
                DefaultSemiHidden = true,
                DefaultUnhideWhenUsed = true,
                DefaultPrimaryStyle = false,
                Count = 267,
            };
            // Each exception overrides those defaults for one style, matched by its exact display
            // name, so these names must equal the StyleName values of the styles written below.
            latentStyles.Append(new LatentStyleExceptionInfo { Name = "Normal", UiPriority = 0, SemiHidden = false, UnhideWhenUsed = false, PrimaryStyle = true });
            latentStyles.Append(new LatentStyleExceptionInfo { Name = "heading 1", UiPriority = 9, SemiHidden = false, UnhideWhenUsed = false, PrimaryStyle = true });
            // Only priority and primary are set here, so heading 2 keeps the default semi-hidden
            // and unhide-when-used flags.
            latentStyles.Append(new LatentStyleExceptionInfo { Name = "heading 2", UiPriority = 9, PrimaryStyle = true });
            latentStyles.Append(new LatentStyleExceptionInfo { Name = "Title", UiPriority = 10, SemiHidden = false, UnhideWhenUsed = false, PrimaryStyle = true });
            latentStyles.Append(new LatentStyleExceptionInfo { Name = "Table Grid", UiPriority = 59, SemiHidden = false, UnhideWhenUsed = false });
            latentStyles.Append(new LatentStyleExceptionInfo { Name = "No Spacing", UiPriority = 1, SemiHidden = false, UnhideWhenUsed = false, PrimaryStyle = true });
            latentStyles.Append(new LatentStyleExceptionInfo { Name = "Light Shading", UiPriority = 60, SemiHidden = false, UnhideWhenUsed = false });
            return latentStyles;
        }

        /// <summary>
        /// Default = true makes this the style of any paragraph without a style reference; it holds
        /// no properties, so such text takes exactly the document defaults.
        /// </summary>
        private static Style GenerateStyleNormal()
        {
            var style = new Style { Type = StyleValues.Paragraph, StyleId = NORMAL, Default = true };
            style.Append(new StyleName { Val = NORMAL });
            style.Append(new PrimaryStyle());
            return style;
        }

        /// <summary>
        /// The character counterpart of Normal: runs with no style reference use it, and it adds
        /// nothing to the defaults.
        /// </summary>
        private static Style GenerateStyleDefaultParagraphFont()
        {
            var style = new Style { Type = StyleValues.Character, StyleId = "DefaultParagraphFont", Default = true };
            style.Append(new StyleName { Val = "Default Paragraph Font" });
            style.Append(new UIPriority { Val = 1 });
            style.Append(new SemiHidden());
            style.Append(new UnhideWhenUsed());
            return style;
        }

        private static Style GenerateStyleNoSpacing()
        {
            var style = new Style { Type = StyleValues.Paragraph, StyleId = NO_SPACING };
            style.Append(new StyleName { Val = "No Spacing" });
            style.Append(new UIPriority { Val = 1 });
            style.Append(new PrimaryStyle());
            style.Append(new StyleParagraphProperties(new SpacingBetweenLines { After = "0", Line = "240", LineRule = LineSpacingRuleValues.Auto }));
            return style;
        }

        /// <summary>
        /// Default table style: tables with no style take it, and the two table styles below
        /// inherit from it through TABLE_NORMAL. An indent of 0 keeps the table's left edge on the
        /// margin.
        /// </summary>
        private static Style GenerateStyleTableNormal()
        {
            var style = new Style { Type = StyleValues.Table, StyleId = TABLE_NORMAL, Default = true };
            style.Append(new StyleName { Val = "Normal Table" });
            style.Append(new UIPriority { Val = 99 });
            style.Append(new SemiHidden());
            style.Append(new UnhideWhenUsed());
            style.Append(new StyleTableProperties(
                new TableIndentation { Width = 0, Type = TableWidthUnitValues.Dxa },
                GenerateTableCellMarginDefault()));
            return style;
        }

        /// <summary>
        /// Default numbering style, used where no other list style applies.
        /// </summary>
        private static Style GenerateStyleNoList()
        {
            var style = new Style { Type = StyleValues.Numbering, StyleId = "NoList", Default = true };
            style.Append(new StyleName { Val = "No List" });
            style.Append(new UIPriority { Val = 99 });
            style.Append(new SemiHidden());
            style.Append(new UnhideWhenUsed());
            return style;
        }

        /// <summary>Thin (½ pt) black lines round and between all cells.</summary>
        private static Style GenerateStyleTableGrid()
        {
            var style = new Style { Type = StyleValues.Table, StyleId = "TableGrid" };
            style.Append(new StyleName { Val = "Table Grid" });
            // Inherits Normal Table, so only the properties appended below are added on top of it.
            style.Append(new BasedOn { Val = TABLE_NORMAL });
            style.Append(new UIPriority { Val = 59 });
            // Cell text gets single spacing and no space after, so rows are not padded by the 10
            // pt of the document defaults.
            style.Append(new StyleParagraphProperties(new SpacingBetweenLines { After = "0", Line = "240", LineRule = LineSpacingRuleValues.Auto }));
            // Border Size is in eighths of a point, so 4 gives the ½ pt line.
            style.Append(new StyleTableProperties(
                new TableIndentation { Width = 0, Type = TableWidthUnitValues.Dxa },
                new TableBorders(
                    new TopBorder { Val = BorderValues.Single, Color = AUTO, Size = 4U, Space = 0U },
                    new LeftBorder { Val = BorderValues.Single, Color = AUTO, Size = 4U, Space = 0U },
                    new BottomBorder { Val = BorderValues.Single, Color = AUTO, Size = 4U, Space = 0U },
                    new RightBorder { Val = BorderValues.Single, Color = AUTO, Size = 4U, Space = 0U },
                    new InsideHorizontalBorder { Val = BorderValues.Single, Color = AUTO, Size = 4U, Space = 0U },
                    new InsideVerticalBorder { Val = BorderValues.Single, Color = AUTO, Size = 4U, Space = 0U }),
                GenerateTableCellMarginDefault()));
            return style;
        }

        /// <summary>
        /// Text in dark grey, a 1 pt line above and below the table and under the header row, the
        /// header row and first column in bold, and every other row shaded light grey.
        /// </summary>
        private static Style GenerateTableStyleLightShading()
        {
            var style = new Style { Type = StyleValues.Table, StyleId = LIGHT_SHADING };
            style.Append(new StyleName { Val = "Light Shading" });
            style.Append(new BasedOn { Val = TABLE_NORMAL });
            style.Append(new UIPriority { Val = 60 });
            style.Append(new StyleParagraphProperties(new SpacingBetweenLines { After = "0", Line = "240", LineRule = LineSpacingRuleValues.Auto }));
            // Val is the fallback colour; ThemeColor with ThemeShade darkens the theme's Text1
            // colour, and a theme-aware reader uses that instead.
            style.Append(new StyleRunProperties(new Color { Val = "000000", ThemeColor = ThemeColorValues.Text1, ThemeShade = "BF" }));
            // Band sizes of 1 make banding alternate every single row and column. Only top and
            // bottom borders are given, so the table has no side or inside lines; Size 8 is 1 pt
            // in eighths of a point.
            style.Append(new StyleTableProperties(
                new TableStyleRowBandSize { Val = 1 },
                new TableStyleColumnBandSize { Val = 1 },
                new TableIndentation { Width = 0, Type = TableWidthUnitValues.Dxa },
                new TableBorders(
                    new TopBorder { Val = BorderValues.Single, Color = "000000", ThemeColor = ThemeColorValues.Text1, Size = 8U, Space = 0U },
                    new BottomBorder { Val = BorderValues.Single, Color = "000000", ThemeColor = ThemeColorValues.Text1, Size = 8U, Space = 0U }),
                GenerateTableCellMarginDefault()));

            // Header-row override: bold text, no space before or after, and 1 pt borders above and
            // below each header cell, which draws the line under the header. The Type set after
            // the constructor picks the part of the table these properties apply to.
            style.Append(new TableStyleProperties(
                new StyleParagraphProperties(new SpacingBetweenLines { Before = "0", After = "0", Line = "240", LineRule = LineSpacingRuleValues.Auto }),
                new RunPropertiesBaseStyle(new Bold(), new BoldComplexScript()),
                new TableStyleConditionalFormattingTableCellProperties(
                    new TableCellBorders(
                        new TopBorder { Val = BorderValues.Single, Color = "000000", ThemeColor = ThemeColorValues.Text1, Size = 8U, Space = 0U },
                        new BottomBorder { Val = BorderValues.Single, Color = "000000", ThemeColor = ThemeColorValues.Text1, Size = 8U, Space = 0U })))
            { Type = TableStyleOverrideValues.FirstRow });
            // The first column only turns bold; its other formatting comes from the table-wide
            // properties.
            style.Append(new TableStyleProperties(
                new RunPropertiesBaseStyle(new Bold(), new BoldComplexScript()))
            { Type = TableStyleOverrideValues.FirstColumn });
            // Shading for the first band of each pair, so with a row band size of 1 every other
            // body row is filled; Fill is the fallback for ThemeFill with its tint.
            style.Append(new TableStyleProperties(
                new TableStyleConditionalFormattingTableCellProperties(
                    new Shading { Val = ShadingPatternValues.Clear, Color = AUTO, Fill = "C0C0C0", ThemeFill = ThemeColorValues.Text1, ThemeFillTint = "3F" }))
            { Type = TableStyleOverrideValues.Band1Horizontal });
            return style;
        }

        /// <summary>No margin above and below a cell's text, 0.19 cm (108 twips) left and right.</summary>
        private static TableCellMarginDefault GenerateTableCellMarginDefault()
        {
            // Dxa is twentieths of a point, so 108 twips is 5.4 pt, about 0.19 cm. Left and right
            // use the cell-margin elements whose Width is a number, while top and bottom take a
            // string. A new element is built on each call because each table style needs its own
            // copy.
            return new TableCellMarginDefault(
                new TopMargin { Width = "0", Type = TableWidthUnitValues.Dxa },
                new TableCellLeftMargin { Width = 108, Type = TableWidthValues.Dxa },
                new BottomMargin { Width = "0", Type = TableWidthUnitValues.Dxa },
                new TableCellRightMargin { Width = 108, Type = TableWidthValues.Dxa });
        }

        /// <summary>Numbering instance 1: a bullet list whose first level is indented 1.27 cm, hanging 0.63 cm.</summary>
        private static void GenerateNumberingDefinitionsPartContent(NumberingDefinitionsPart numberingDefinitionsPart)
        {
            // Only level 0 is defined. It is left-aligned, its text is indented 720 twips (1.27
            // cm), and its first line hangs 360 twips, so the bullet sits at 720 − 360 = 360 twips
            // (0.63 cm). The symbol run properties draw the one-character level text in the Symbol
            // font.
            var level = new Level(
                new StartNumberingValue { Val = 1 },
                new NumberingFormat { Val = NumberFormatValues.Bullet },
                new LevelText { Val = "\u00B7" },
                new LevelJustification { Val = LevelJustificationValues.Left },
                new PreviousParagraphProperties(new Indentation { Left = "720", Hanging = "360" }),
                new NumberingSymbolRunProperties(new RunFonts { Ascii = "Symbol", HighAnsi = "Symbol", Hint = FontTypeHintValues.Default }))
            { LevelIndex = 0 };
            // The abstract definition holds the formatting; paragraphs never refer to it directly.
            var abstractNum = new AbstractNum(new MultiLevelType { Val = MultiLevelValues.HybridMultilevel }, level) { AbstractNumberId = 0 };
            // Numbering instance 1 points at abstract definition 0; list paragraphs refer to the
            // instance id 1, not to the abstract id.
            var numbering = new Numbering(abstractNum, new NumberingInstance(new AbstractNumId { Val = 0 }) { NumberID = 1 });
            // Declares the w prefix on the root element so the part's elements are written with
            // it.
            numbering.AddNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            // Assigning this makes the new element the part's root, replacing any Numbering
            // already there.
            numberingDefinitionsPart.Numbering = numbering;
        }
    }
}
