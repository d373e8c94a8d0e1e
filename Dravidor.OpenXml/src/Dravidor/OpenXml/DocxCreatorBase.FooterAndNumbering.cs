/*
 * Builds the paragraph and character styles used for footers and, when the document has lists,
 * adds a numbering definitions part to the main document. The two footer styles name each other
 * through LinkedStyle, so their style ids must stay in step. AddNumberingDefinitions creates a
 * part only if HasNumbersOrBullets is already true when it is called.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;

namespace Dravidor.OpenXml
{
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
    {

        private static Style GenerateStyleFooter()
        {
            Style style130 = new Style() { Type = StyleValues.Paragraph, StyleId = Dravidor.OpenXml.DocxCreatorBase.FOOTER };

            StyleParagraphProperties styleParagraphProperties111 = new StyleParagraphProperties();
            // Zero space after each paragraph; with Auto rule, Line is in 240ths of a line, so 240
            // gives single spacing.
            SpacingBetweenLines spacingBetweenLines54 = new SpacingBetweenLines() { After = "0", Line = "240", LineRule = LineSpacingRuleValues.Auto };

            styleParagraphProperties111.Append(spacingBetweenLines54);

            style130.Append(new StyleName() { Val = "footer" });
            style130.Append(new BasedOn() { Val = Dravidor.OpenXml.DocxCreatorBase.NORMAL });
            style130.Append(new LinkedStyle() { Val = "FooterChar" });
            style130.Append(new UIPriority() { Val = 99 });
            style130.Append(new UnhideWhenUsed());
            style130.Append(new Rsid() { Val = "00C21E3A" });
            style130.Append(styleParagraphProperties111);
            return style130;
        }

        private static Style GenerateStyleFooterChar()
        {
            // This id must match the LinkedStyle value given in the footer paragraph style.
            Style style131 = new Style() { Type = StyleValues.Character, StyleId = "FooterChar", CustomStyle = true };
            style131.Append(new StyleName() { Val = "Footer Char" });
            style131.Append(new BasedOn() { Val = "DefaultParagraphFont" });
            style131.Append(new LinkedStyle() { Val = Dravidor.OpenXml.DocxCreatorBase.FOOTER });
            style131.Append(new UIPriority() { Val = 99 });
            style131.Append(new Rsid() { Val = "00C21E3A" });
            return style131;
        }


        /// <summary>
        /// Gates AddNumberingDefinitions: while false, no numbering part is added.
        /// </summary>
        protected bool HasNumbersOrBullets { get; set; }
            
        protected void AddNumberingDefinitions()
        {
            if (!HasNumbersOrBullets)
                return;

            // The new part is attached under a fixed relationship id.
            NumberingDefinitionsPart numberingDefinitionsPart1 = MainDocumentPart.AddNewPart<NumberingDefinitionsPart>("rIdNumberingDefinitionsPart");

            GenerateNumberingDefinitionsPartContent(numberingDefinitionsPart1);
        }

    }
}
