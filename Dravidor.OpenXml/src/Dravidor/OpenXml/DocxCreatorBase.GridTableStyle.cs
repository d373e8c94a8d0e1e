/*
 * Builds one Word table style, a dark grid table tinted by a theme accent, as a detached Open XML
 * Style element. The single static method first creates every child element, then nests them
 * bottom-up: borders into border containers, containers into property groups, and finally the
 * groups into the style in the order the WordprocessingML schema sequence expects. The caller
 * supplies the style id, display name, revision id and accent, so one builder can yield a separate
 * style per accent. Nothing is shared between calls, and the returned element has no parent until
 * the caller places it in a styles part.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using DocumentFormat.OpenXml;
using Dravidor.Business;

using Wp = DocumentFormat.OpenXml.Wordprocessing;
using Ap = DocumentFormat.OpenXml.ExtendedProperties;

namespace Dravidor.OpenXml
{
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
    {
        /// <summary>
        /// Returns a new Style each call and does not attach it anywhere. An Open XML element can
        /// have only one parent, so each returned instance can be appended to the styles collection
        /// once. styleId is what tables reference in their properties, and name is the label shown
        /// in Word.
        /// </summary>
        private static Wp.Style GenerateTableStyleGridTable5Dark(string styleId, string name, string hexRsId, Wp.ThemeColorValues accent)
        {
            // Type Table makes Word read the table, cell and conditional properties below. A
            // paragraph or character style would not accept them.
            Wp.Style style1 = new Wp.Style() { Type = Wp.StyleValues.Table, StyleId = styleId };
            Wp.StyleName styleName1 = new Wp.StyleName() { Val = name };
            // Inheritance is by style id, so any property not set here comes from the style whose
            // id is TableNormal in the same styles part.
            Wp.BasedOn basedOn1 = new Wp.BasedOn() { Val = "TableNormal" };
            // UI priority orders styles in Word's gallery, with lower numbers listed first; 50
            // places it among the ordinary built-in table styles.
            Wp.UIPriority uIPriority1 = new Wp.UIPriority() { Val = 50 };
            // The rsid must be a hex number to satisfy the schema, and is passed through unchanged
            // from the caller.
            Wp.Rsid rsid1 = new Wp.Rsid() { Val = hexRsId };

            Wp.StyleParagraphProperties styleParagraphProperties1 = new Wp.StyleParagraphProperties();
            // Spacing values are in OOXML units: After is in twentieths of a point, so 0 removes
            // space below paragraphs in cells. With the Auto rule, Line is in 240ths of a line, so
            // 240 gives single spacing.
            Wp.SpacingBetweenLines spacingBetweenLines1 = new Wp.SpacingBetweenLines() { After = "0", Line = "240", LineRule = Wp.LineSpacingRuleValues.Auto };

            styleParagraphProperties1.Append(spacingBetweenLines1);

            Wp.StyleTableProperties styleTableProperties1 = new Wp.StyleTableProperties();
            // A band size of 1 means each horizontal and vertical band is one row or column wide.
            // The Band1 shading below therefore alternates on every other row and column rather
            // than in groups.
            Wp.TableStyleRowBandSize tableStyleRowBandSize1 = new Wp.TableStyleRowBandSize() { Val = 1 };
            Wp.TableStyleColumnBandSize tableStyleColumnBandSize1 = new Wp.TableStyleColumnBandSize() { Val = 1 };

            Wp.TableBorders tableBorders1 = new Wp.TableBorders();
            // Border Size is in eighths of a point, so 4 draws a half-point line, and Space 0
            // leaves no padding. Color is the fixed hex fallback, while ThemeColor Background1 is
            // what theme-aware readers use. All six table borders repeat this setting, so the grid
            // lines take the background colour against the shaded cells.
            Wp.TopBorder topBorder1 = new Wp.TopBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.LeftBorder leftBorder1 = new Wp.LeftBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.BottomBorder bottomBorder1 = new Wp.BottomBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.RightBorder rightBorder1 = new Wp.RightBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.InsideHorizontalBorder insideHorizontalBorder1 = new Wp.InsideHorizontalBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.InsideVerticalBorder insideVerticalBorder1 = new Wp.InsideVerticalBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };

            tableBorders1.Append(topBorder1);
            tableBorders1.Append(leftBorder1);
            tableBorders1.Append(bottomBorder1);
            tableBorders1.Append(rightBorder1);
            tableBorders1.Append(insideHorizontalBorder1);
            tableBorders1.Append(insideVerticalBorder1);

            // The band sizes are appended before the borders because Append adds children in call
            // order without sorting. The schema sequence in table properties places the style band
            // sizes ahead of the border element.
            styleTableProperties1.Append(tableStyleRowBandSize1);
            styleTableProperties1.Append(tableStyleColumnBandSize1);
            styleTableProperties1.Append(tableBorders1);

            Wp.StyleTableCellProperties styleTableCellProperties1 = new Wp.StyleTableCellProperties();
            // This is the whole-table cell fill that any later conditional override replaces.
            // ThemeFill takes the caller's accent, and ThemeFillTint is a hex tint where lower
            // values are lighter. 0x33 is 51 out of 255, much paler than the 0x66 used for the
            // bands. The fixed Fill is only a fallback and does not change with accent.
            Wp.Shading shading1 = new Wp.Shading() { Val = Wp.ShadingPatternValues.Clear, Color = AUTO, Fill = "DEEAF6", ThemeFill = accent, ThemeFillTint = "33" };

            styleTableCellProperties1.Append(shading1);

            // First-row override: header text turns bold and takes the background colour over a
            // full-strength accent fill. Elements inside each override are appended run properties
            // first, then table properties, then cell properties, matching the schema order.
            Wp.TableStyleProperties tableStyleProperties1 = new Wp.TableStyleProperties() { Type = Wp.TableStyleOverrideValues.FirstRow };

            Wp.RunPropertiesBaseStyle runPropertiesBaseStyle1 = new Wp.RunPropertiesBaseStyle();
            Wp.Bold bold1 = new Wp.Bold();
            Wp.BoldComplexScript boldComplexScript1 = new Wp.BoldComplexScript();
            // Both Bold and BoldComplexScript are set so the header is bold in Latin and in
            // complex-script text alike.
            Wp.Color color1 = new Wp.Color() { Val = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1 };

            runPropertiesBaseStyle1.Append(bold1);
            runPropertiesBaseStyle1.Append(boldComplexScript1);
            runPropertiesBaseStyle1.Append(color1);

            Wp.TableStyleConditionalFormattingTableProperties tableStyleConditionalFormattingTableProperties1 = new Wp.TableStyleConditionalFormattingTableProperties();
            Wp.TableStyleConditionalFormattingTableCellProperties tableStyleConditionalFormattingTableCellProperties1 = new Wp.TableStyleConditionalFormattingTableCellProperties();

            Wp.TableCellBorders tableCellBorders1 = new Wp.TableCellBorders();
            // All four outer edges of each header cell get the same half-point line as the table
            // grid.
            Wp.TopBorder topBorder2 = new Wp.TopBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.LeftBorder leftBorder2 = new Wp.LeftBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.BottomBorder bottomBorder2 = new Wp.BottomBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.RightBorder rightBorder2 = new Wp.RightBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            // Nil removes inside borders within the header, so adjacent header cells show no
            // dividing line between them.
            Wp.InsideHorizontalBorder insideHorizontalBorder2 = new Wp.InsideHorizontalBorder() { Val = Wp.BorderValues.Nil };
            Wp.InsideVerticalBorder insideVerticalBorder2 = new Wp.InsideVerticalBorder() { Val = Wp.BorderValues.Nil };

            tableCellBorders1.Append(topBorder2);
            tableCellBorders1.Append(leftBorder2);
            tableCellBorders1.Append(bottomBorder2);
            tableCellBorders1.Append(rightBorder2);
            tableCellBorders1.Append(insideHorizontalBorder2);
            tableCellBorders1.Append(insideVerticalBorder2);
            // Unlike the base shading, no ThemeFillTint is set here, so the accent colour is
            // applied at full strength.
            Wp.Shading shading2 = new Wp.Shading() { Val = Wp.ShadingPatternValues.Clear, Color = AUTO, Fill = "5B9BD5", ThemeFill = accent };

            tableStyleConditionalFormattingTableCellProperties1.Append(tableCellBorders1);
            tableStyleConditionalFormattingTableCellProperties1.Append(shading2);

            tableStyleProperties1.Append(runPropertiesBaseStyle1);
            tableStyleProperties1.Append(tableStyleConditionalFormattingTableProperties1);
            tableStyleProperties1.Append(tableStyleConditionalFormattingTableCellProperties1);

            // Last-row override, built the same way as the first row. Its border set starts at the
            // left edge and has no top border, so the line above the last row is not overridden by
            // this format.
            Wp.TableStyleProperties tableStyleProperties2 = new Wp.TableStyleProperties() { Type = Wp.TableStyleOverrideValues.LastRow };

            Wp.RunPropertiesBaseStyle runPropertiesBaseStyle2 = new Wp.RunPropertiesBaseStyle();
            Wp.Bold bold2 = new Wp.Bold();
            Wp.BoldComplexScript boldComplexScript2 = new Wp.BoldComplexScript();
            Wp.Color color2 = new Wp.Color() { Val = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1 };

            runPropertiesBaseStyle2.Append(bold2);
            runPropertiesBaseStyle2.Append(boldComplexScript2);
            runPropertiesBaseStyle2.Append(color2);

            Wp.TableStyleConditionalFormattingTableProperties tableStyleConditionalFormattingTableProperties2 = new Wp.TableStyleConditionalFormattingTableProperties();
            Wp.TableStyleConditionalFormattingTableCellProperties tableStyleConditionalFormattingTableCellProperties2 = new Wp.TableStyleConditionalFormattingTableCellProperties();

            // Order inside a cell borders element is fixed by the schema: top, left, bottom,
            // right, then the inside horizontal and vertical borders. Leaving one out is allowed,
            // but moving one is not.
            Wp.TableCellBorders tableCellBorders2 = new Wp.TableCellBorders();
            Wp.LeftBorder leftBorder3 = new Wp.LeftBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.BottomBorder bottomBorder3 = new Wp.BottomBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.RightBorder rightBorder3 = new Wp.RightBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.InsideHorizontalBorder insideHorizontalBorder3 = new Wp.InsideHorizontalBorder() { Val = Wp.BorderValues.Nil };
            Wp.InsideVerticalBorder insideVerticalBorder3 = new Wp.InsideVerticalBorder() { Val = Wp.BorderValues.Nil };

            tableCellBorders2.Append(leftBorder3);
            tableCellBorders2.Append(bottomBorder3);
            tableCellBorders2.Append(rightBorder3);
            tableCellBorders2.Append(insideHorizontalBorder3);
            tableCellBorders2.Append(insideVerticalBorder3);
            Wp.Shading shading3 = new Wp.Shading() { Val = Wp.ShadingPatternValues.Clear, Color = AUTO, Fill = "5B9BD5", ThemeFill = accent };

            tableStyleConditionalFormattingTableCellProperties2.Append(tableCellBorders2);
            tableStyleConditionalFormattingTableCellProperties2.Append(shading3);

            tableStyleProperties2.Append(runPropertiesBaseStyle2);
            tableStyleProperties2.Append(tableStyleConditionalFormattingTableProperties2);
            tableStyleProperties2.Append(tableStyleConditionalFormattingTableCellProperties2);

            // First-column override: bold, background-coloured text on full accent fill. It sets
            // top, left and bottom edges only. The right edge, where the column meets the body, is
            // left to the other formats.
            Wp.TableStyleProperties tableStyleProperties3 = new Wp.TableStyleProperties() { Type = Wp.TableStyleOverrideValues.FirstColumn };

            Wp.RunPropertiesBaseStyle runPropertiesBaseStyle3 = new Wp.RunPropertiesBaseStyle();
            Wp.Bold bold3 = new Wp.Bold();
            Wp.BoldComplexScript boldComplexScript3 = new Wp.BoldComplexScript();
            Wp.Color color3 = new Wp.Color() { Val = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1 };

            runPropertiesBaseStyle3.Append(bold3);
            runPropertiesBaseStyle3.Append(boldComplexScript3);
            runPropertiesBaseStyle3.Append(color3);

            Wp.TableStyleConditionalFormattingTableProperties tableStyleConditionalFormattingTableProperties3 = new Wp.TableStyleConditionalFormattingTableProperties();
            Wp.TableStyleConditionalFormattingTableCellProperties tableStyleConditionalFormattingTableCellProperties3 = new Wp.TableStyleConditionalFormattingTableCellProperties();

            // Only the inside vertical border is removed here. Inside horizontal is not mentioned,
            // so this override leaves horizontal lines inside the column unchanged.
            Wp.TableCellBorders tableCellBorders3 = new Wp.TableCellBorders();
            Wp.TopBorder topBorder3 = new Wp.TopBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.LeftBorder leftBorder4 = new Wp.LeftBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.BottomBorder bottomBorder4 = new Wp.BottomBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.InsideVerticalBorder insideVerticalBorder4 = new Wp.InsideVerticalBorder() { Val = Wp.BorderValues.Nil };

            tableCellBorders3.Append(topBorder3);
            tableCellBorders3.Append(leftBorder4);
            tableCellBorders3.Append(bottomBorder4);
            tableCellBorders3.Append(insideVerticalBorder4);
            Wp.Shading shading4 = new Wp.Shading() { Val = Wp.ShadingPatternValues.Clear, Color = AUTO, Fill = "5B9BD5", ThemeFill = accent };

            tableStyleConditionalFormattingTableCellProperties3.Append(tableCellBorders3);
            tableStyleConditionalFormattingTableCellProperties3.Append(shading4);

            tableStyleProperties3.Append(runPropertiesBaseStyle3);
            tableStyleProperties3.Append(tableStyleConditionalFormattingTableProperties3);
            tableStyleProperties3.Append(tableStyleConditionalFormattingTableCellProperties3);

            // Last-column override, mirroring the first column. It sets top, bottom and right
            // edges but no left edge, so the boundary with the body columns is not overridden.
            Wp.TableStyleProperties tableStyleProperties4 = new Wp.TableStyleProperties() { Type = Wp.TableStyleOverrideValues.LastColumn };

            Wp.RunPropertiesBaseStyle runPropertiesBaseStyle4 = new Wp.RunPropertiesBaseStyle();
            Wp.Bold bold4 = new Wp.Bold();
            Wp.BoldComplexScript boldComplexScript4 = new Wp.BoldComplexScript();
            Wp.Color color4 = new Wp.Color() { Val = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1 };

            runPropertiesBaseStyle4.Append(bold4);
            runPropertiesBaseStyle4.Append(boldComplexScript4);
            runPropertiesBaseStyle4.Append(color4);

            Wp.TableStyleConditionalFormattingTableProperties tableStyleConditionalFormattingTableProperties4 = new Wp.TableStyleConditionalFormattingTableProperties();
            Wp.TableStyleConditionalFormattingTableCellProperties tableStyleConditionalFormattingTableCellProperties4 = new Wp.TableStyleConditionalFormattingTableCellProperties();

            // The left border is skipped here while the sequence order of top, bottom, right, then
            // inside vertical is kept.
            Wp.TableCellBorders tableCellBorders4 = new Wp.TableCellBorders();
            Wp.TopBorder topBorder4 = new Wp.TopBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.BottomBorder bottomBorder5 = new Wp.BottomBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.RightBorder rightBorder5 = new Wp.RightBorder() { Val = Wp.BorderValues.Single, Color = "FFFFFF", ThemeColor = Wp.ThemeColorValues.Background1, Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            Wp.InsideVerticalBorder insideVerticalBorder5 = new Wp.InsideVerticalBorder() { Val = Wp.BorderValues.Nil };

            tableCellBorders4.Append(topBorder4);
            tableCellBorders4.Append(bottomBorder5);
            tableCellBorders4.Append(rightBorder5);
            tableCellBorders4.Append(insideVerticalBorder5);
            Wp.Shading shading5 = new Wp.Shading() { Val = Wp.ShadingPatternValues.Clear, Color = AUTO, Fill = "5B9BD5", ThemeFill = accent };

            tableStyleConditionalFormattingTableCellProperties4.Append(tableCellBorders4);
            tableStyleConditionalFormattingTableCellProperties4.Append(shading5);

            tableStyleProperties4.Append(runPropertiesBaseStyle4);
            tableStyleProperties4.Append(tableStyleConditionalFormattingTableProperties4);
            tableStyleProperties4.Append(tableStyleConditionalFormattingTableCellProperties4);

            // Odd vertical bands carry only cell shading and no text or border changes. Band2 is
            // not defined, so even columns keep the paler base fill.
            Wp.TableStyleProperties tableStyleProperties5 = new Wp.TableStyleProperties() { Type = Wp.TableStyleOverrideValues.Band1Vertical };

            Wp.TableStyleConditionalFormattingTableProperties tableStyleConditionalFormattingTableProperties5 = new Wp.TableStyleConditionalFormattingTableProperties();
            Wp.TableStyleConditionalFormattingTableCellProperties tableStyleConditionalFormattingTableCellProperties5 = new Wp.TableStyleConditionalFormattingTableCellProperties();
            // Tint 0x66, which is 102 out of 255, is darker than the base 0x33. Odd bands
            // therefore stand out from even ones, which keep the base fill.
            Wp.Shading shading6 = new Wp.Shading() { Val = Wp.ShadingPatternValues.Clear, Color = AUTO, Fill = "BDD6EE", ThemeFill = accent, ThemeFillTint = "66" };

            tableStyleConditionalFormattingTableCellProperties5.Append(shading6);

            tableStyleProperties5.Append(tableStyleConditionalFormattingTableProperties5);
            tableStyleProperties5.Append(tableStyleConditionalFormattingTableCellProperties5);

            // Odd horizontal bands use the same 0x66 tint as odd columns, so a cell in both an odd
            // row and an odd column looks the same as one in only one of them. Even rows fall back
            // to the base fill.
            Wp.TableStyleProperties tableStyleProperties6 = new Wp.TableStyleProperties() { Type = Wp.TableStyleOverrideValues.Band1Horizontal };

            Wp.TableStyleConditionalFormattingTableProperties tableStyleConditionalFormattingTableProperties6 = new Wp.TableStyleConditionalFormattingTableProperties();
            Wp.TableStyleConditionalFormattingTableCellProperties tableStyleConditionalFormattingTableCellProperties6 = new Wp.TableStyleConditionalFormattingTableCellProperties();
            Wp.Shading shading7 = new Wp.Shading() { Val = Wp.ShadingPatternValues.Clear, Color = AUTO, Fill = "BDD6EE", ThemeFill = accent, ThemeFillTint = "66" };

            tableStyleConditionalFormattingTableCellProperties6.Append(shading7);

            tableStyleProperties6.Append(tableStyleConditionalFormattingTableProperties6);
            tableStyleProperties6.Append(tableStyleConditionalFormattingTableCellProperties6);

            // Children are appended in the schema sequence: name, basedOn, uiPriority, rsid,
            // paragraph properties, table properties, cell properties, and then the conditional
            // overrides. Word validates this order, and Append does not reorder, so moving a line
            // can produce a styles part that fails to open.
            style1.Append(styleName1);
            style1.Append(basedOn1);
            style1.Append(uIPriority1);
            style1.Append(rsid1);
            style1.Append(styleParagraphProperties1);
            style1.Append(styleTableProperties1);
            style1.Append(styleTableCellProperties1);
            style1.Append(tableStyleProperties1);
            style1.Append(tableStyleProperties2);
            style1.Append(tableStyleProperties3);
            style1.Append(tableStyleProperties4);
            style1.Append(tableStyleProperties5);
            style1.Append(tableStyleProperties6);

            // The overrides are kept in the order they were added: first row, last row, first
            // column, last column, then the vertical and horizontal bands.
            return style1;
        }
    }
}
