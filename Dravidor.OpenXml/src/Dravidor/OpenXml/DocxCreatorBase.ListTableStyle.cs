/*
 * Builds one complete Word table style, a banded list-table look, as an Open XML Style element.
 * Its borders and fills are tinted by a theme accent that the caller chooses. The single static
 * method first creates every child element. It then wires the nested ones from the bottom up:
 * borders into border collections, and those collections into property groups. Last, it attaches
 * the top-level groups to the Style in the order the WordprocessingML schema sets. No state is
 * shared, and each call yields a new element tree with no parent, which the caller then places in
 * a styles part.
 */
namespace Dravidor.OpenXml
{
    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Wordprocessing;
    using System;
    
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
    {
        /// <summary>
        /// Returns a new table-type Style whose identity comes from styleId and name and whose
        /// revision id is hexRsId. Every border and fill in it refers to the accent theme color.
        /// All elements are created fresh on each call, so the result has no parent and can be
        /// appended once to a styles collection; calling again gives an independent tree.
        /// </summary>
        private static Style GenerateTableStyleListTable4(string styleId, string name, string hexRsId, ThemeColorValues accent)
        {
            Style style2 = new Style
            {
                Type = StyleValues.Table,
                StyleId = styleId
            };
            StyleName styleName = new StyleName
            {
                Val = name
            };
            // Any property not set here is inherited from the style with id TableNormal, which
            // resolves only if that style is present in the same styles part.
            BasedOn basedOn = new BasedOn
            {
                Val = "TableNormal"
            };
            UIPriority uiPriority = new UIPriority
            {
                Val = 49
            };
            Rsid rsid4 = new Rsid
            {
                Val = hexRsId
            };
            StyleParagraphProperties styleParagraphProperties = new StyleParagraphProperties();
            SpacingBetweenLines spacingBetweenLines = new SpacingBetweenLines
            {
                After = "0",
                Line = "240",
                LineRule = LineSpacingRuleValues.Auto
            };
            styleParagraphProperties.Append(spacingBetweenLines);
            StyleTableProperties styleTableProperties = new StyleTableProperties();
            // A band size of 1 makes each single row and each single column its own band, so the
            // Band1 overrides further down shade every other row and column.
            TableStyleRowBandSize tableStyleRowBandSize = new TableStyleRowBandSize
            {
                Val = 1
            };
            TableStyleColumnBandSize tableStyleColumnBandSize = new TableStyleColumnBandSize
            {
                Val = 1
            };
            TableBorders tableBorders = new TableBorders();
            // Whole-table borders. ThemeColor plus ThemeTint describe a lightened accent, and
            // consumers that resolve the theme use them in place of the hex Color, which is the
            // fallback for those that ignore theme attributes. Size is in eighths of a point, so 4
            // is a half-point line, and Space 0 leaves no padding between the border and the text.
            TopBorder topBorder = new TopBorder
            {
                Val = BorderValues.Single,
                Color = "8EAADB",
                ThemeColor = accent,
                ThemeTint = "99",
                Size = 4u,
                Space = 0u
            };
            LeftBorder leftBorder = new LeftBorder
            {
                Val = BorderValues.Single,
                Color = "8EAADB",
                ThemeColor = accent,
                ThemeTint = "99",
                Size = 4u,
                Space = 0u
            };
            BottomBorder bottomBorder = new BottomBorder
            {
                Val = BorderValues.Single,
                Color = "8EAADB",
                ThemeColor = accent,
                ThemeTint = "99",
                Size = 4u,
                Space = 0u
            };
            RightBorder rightBorder = new RightBorder
            {
                Val = BorderValues.Single,
                Color = "8EAADB",
                ThemeColor = accent,
                ThemeTint = "99",
                Size = 4u,
                Space = 0u
            };
            // Only the inside horizontal border is set. With no InsideVerticalBorder, cells within
            // a row are not divided by vertical rules.
            InsideHorizontalBorder insideHorizontalBorder = new InsideHorizontalBorder
            {
                Val = BorderValues.Single,
                Color = "8EAADB",
                ThemeColor = accent,
                ThemeTint = "99",
                Size = 4u,
                Space = 0u
            };
            // Borders are appended in the schema sequence of top, left, bottom, right, then inside
            // horizontal. Any other order produces markup that fails schema validation.
            tableBorders.Append(topBorder);
            tableBorders.Append(leftBorder);
            tableBorders.Append(bottomBorder);
            tableBorders.Append(rightBorder);
            tableBorders.Append(insideHorizontalBorder);
            styleTableProperties.Append(tableStyleRowBandSize);
            styleTableProperties.Append(tableStyleColumnBandSize);
            styleTableProperties.Append(tableBorders);
            // This override applies only when the table's look enables the header row. It gives
            // bold text in the background color on a solid accent fill.
            TableStyleProperties tableStyleProperties = new TableStyleProperties
            {
                Type = TableStyleOverrideValues.FirstRow
            };
            RunPropertiesBaseStyle runPropertiesBaseStyle = new RunPropertiesBaseStyle();
            Bold bold = new Bold();
            BoldComplexScript boldComplexScript = new BoldComplexScript();
            // Background1 is the theme's background color, so the header text contrasts with the
            // full-strength accent fill behind it. The hex FFFFFF serves only when the theme is
            // not resolved.
            Color color2 = new Color
            {
                Val = "FFFFFF",
                ThemeColor = ThemeColorValues.Background1
            };
            // Both Bold and BoldComplexScript are set, so complex-script runs are made bold as
            // well as ordinary ones.
            runPropertiesBaseStyle.Append(bold);
            runPropertiesBaseStyle.Append(boldComplexScript);
            runPropertiesBaseStyle.Append(color2);
            TableStyleConditionalFormattingTableProperties tableStyleConditionalFormattingTableProperties = new TableStyleConditionalFormattingTableProperties();
            TableStyleConditionalFormattingTableCellProperties tableStyleConditionalFormattingTableCellProperties = new TableStyleConditionalFormattingTableCellProperties();
            TableCellBorders tableCellBorders = new TableCellBorders();
            // Header cell borders use the accent with no tint, so the header's edge matches its
            // own fill and does not show the lighter whole-table border.
            TopBorder topBorder2 = new TopBorder
            {
                Val = BorderValues.Single,
                Color = "4472C4",
                ThemeColor = accent,
                Size = 4u,
                Space = 0u
            };
            LeftBorder leftBorder2 = new LeftBorder
            {
                Val = BorderValues.Single,
                Color = "4472C4",
                ThemeColor = accent,
                Size = 4u,
                Space = 0u
            };
            BottomBorder bottomBorder2 = new BottomBorder
            {
                Val = BorderValues.Single,
                Color = "4472C4",
                ThemeColor = accent,
                Size = 4u,
                Space = 0u
            };
            RightBorder rightBorder2 = new RightBorder
            {
                Val = BorderValues.Single,
                Color = "4472C4",
                ThemeColor = accent,
                Size = 4u,
                Space = 0u
            };
            // Nil removes the inside horizontal border within the header region, so a header that
            // spans several rows reads as one block.
            InsideHorizontalBorder insideHorizontalBorder2 = new InsideHorizontalBorder
            {
                Val = BorderValues.Nil
            };
            tableCellBorders.Append(topBorder2);
            tableCellBorders.Append(leftBorder2);
            tableCellBorders.Append(bottomBorder2);
            tableCellBorders.Append(rightBorder2);
            tableCellBorders.Append(insideHorizontalBorder2);
            // The Clear pattern draws no hatching, so the cell shows only the Fill color, here the
            // full accent.
            Shading shading = new Shading
            {
                Val = ShadingPatternValues.Clear,
                Color = AUTO,
                Fill = "4472C4",
                ThemeFill = accent
            };
            tableStyleConditionalFormattingTableCellProperties.Append(tableCellBorders);
            tableStyleConditionalFormattingTableCellProperties.Append(shading);
            // Inside a conditional override, the schema puts run properties before table
            // properties and table properties before cell properties. The table properties group
            // here carries no children.
            tableStyleProperties.Append(runPropertiesBaseStyle);
            tableStyleProperties.Append(tableStyleConditionalFormattingTableProperties);
            tableStyleProperties.Append(tableStyleConditionalFormattingTableCellProperties);
            // The last-row override adds bold text and a double top border that sets a total row
            // apart from the body. No shading is set in this override.
            TableStyleProperties tableStyleProperties2 = new TableStyleProperties
            {
                Type = TableStyleOverrideValues.LastRow
            };
            RunPropertiesBaseStyle runPropertiesBaseStyle2 = new RunPropertiesBaseStyle();
            Bold bold2 = new Bold();
            BoldComplexScript boldComplexScript2 = new BoldComplexScript();
            runPropertiesBaseStyle2.Append(bold2);
            runPropertiesBaseStyle2.Append(boldComplexScript2);
            TableStyleConditionalFormattingTableProperties tableStyleConditionalFormattingTableProperties2 = new TableStyleConditionalFormattingTableProperties();
            TableStyleConditionalFormattingTableCellProperties tableStyleConditionalFormattingTableCellProperties2 = new TableStyleConditionalFormattingTableCellProperties();
            TableCellBorders tableCellBorders2 = new TableCellBorders();
            // Only the top cell border is given; the other edges of last-row cells are not
            // overridden here.
            TopBorder topBorder3 = new TopBorder
            {
                Val = BorderValues.Double,
                Color = "8EAADB",
                ThemeColor = accent,
                ThemeTint = "99",
                Size = 4u,
                Space = 0u
            };
            tableCellBorders2.Append(topBorder3);
            tableStyleConditionalFormattingTableCellProperties2.Append(tableCellBorders2);
            tableStyleProperties2.Append(runPropertiesBaseStyle2);
            tableStyleProperties2.Append(tableStyleConditionalFormattingTableProperties2);
            tableStyleProperties2.Append(tableStyleConditionalFormattingTableCellProperties2);
            // The first-column and last-column overrides only make their text bold. They add no
            // borders or shading.
            TableStyleProperties tableStyleProperties3 = new TableStyleProperties
            {
                Type = TableStyleOverrideValues.FirstColumn
            };
            RunPropertiesBaseStyle runPropertiesBaseStyle3 = new RunPropertiesBaseStyle();
            Bold bold3 = new Bold();
            BoldComplexScript boldComplexScript3 = new BoldComplexScript();
            runPropertiesBaseStyle3.Append(bold3);
            runPropertiesBaseStyle3.Append(boldComplexScript3);
            tableStyleProperties3.Append(runPropertiesBaseStyle3);
            TableStyleProperties tableStyleProperties4 = new TableStyleProperties
            {
                Type = TableStyleOverrideValues.LastColumn
            };
            RunPropertiesBaseStyle runPropertiesBaseStyle4 = new RunPropertiesBaseStyle();
            Bold bold4 = new Bold();
            BoldComplexScript boldComplexScript4 = new BoldComplexScript();
            runPropertiesBaseStyle4.Append(bold4);
            runPropertiesBaseStyle4.Append(boldComplexScript4);
            tableStyleProperties4.Append(runPropertiesBaseStyle4);
            // Odd columns and odd rows both get a light tint of the accent. No Band2 overrides are
            // defined, so even bands take no fill from this style, and that produces the
            // alternating stripes.
            TableStyleProperties tableStyleProperties5 = new TableStyleProperties
            {
                Type = TableStyleOverrideValues.Band1Vertical
            };
            TableStyleConditionalFormattingTableProperties tableStyleConditionalFormattingTableProperties3 = new TableStyleConditionalFormattingTableProperties();
            TableStyleConditionalFormattingTableCellProperties tableStyleConditionalFormattingTableCellProperties3 = new TableStyleConditionalFormattingTableCellProperties();
            Shading shading2 = new Shading
            {
                Val = ShadingPatternValues.Clear,
                Color = AUTO,
                Fill = "D9E2F3",
                ThemeFill = accent,
                ThemeFillTint = "33"
            };
            tableStyleConditionalFormattingTableCellProperties3.Append(shading2);
            tableStyleProperties5.Append(tableStyleConditionalFormattingTableProperties3);
            tableStyleProperties5.Append(tableStyleConditionalFormattingTableCellProperties3);
            TableStyleProperties tableStyleProperties6 = new TableStyleProperties
            {
                Type = TableStyleOverrideValues.Band1Horizontal
            };
            TableStyleConditionalFormattingTableProperties tableStyleConditionalFormattingTableProperties4 = new TableStyleConditionalFormattingTableProperties();
            TableStyleConditionalFormattingTableCellProperties tableStyleConditionalFormattingTableCellProperties4 = new TableStyleConditionalFormattingTableCellProperties();
            Shading shading3 = new Shading
            {
                Val = ShadingPatternValues.Clear,
                Color = AUTO,
                Fill = "D9E2F3",
                ThemeFill = accent,
                ThemeFillTint = "33"
            };
            tableStyleConditionalFormattingTableCellProperties4.Append(shading3);
            tableStyleProperties6.Append(tableStyleConditionalFormattingTableProperties4);
            tableStyleProperties6.Append(tableStyleConditionalFormattingTableCellProperties4);
            // The top-level children are attached only after every nested group is complete. They
            // go in the schema sequence of name, basedOn, uiPriority, rsid, paragraph properties,
            // table properties, and then the conditional overrides; moving any of them out of that
            // sequence gives invalid style markup.
            style2.Append(styleName);
            style2.Append(basedOn);
            style2.Append(uiPriority);
            style2.Append(rsid4);
            style2.Append(styleParagraphProperties);
            style2.Append(styleTableProperties);
            style2.Append(tableStyleProperties);
            style2.Append(tableStyleProperties2);
            style2.Append(tableStyleProperties3);
            style2.Append(tableStyleProperties4);
            style2.Append(tableStyleProperties5);
            style2.Append(tableStyleProperties6);
            return style2;
        }
    }
}
