/*
 * Builds the two style parts of a Word document, a plain styles part and a styles-with-effects
 * part, and fills both with one shared set of styles. AddStyles creates each part on the main
 * document part and hands it to a generator, which sets up the root Styles element and calls
 * AppendAllStyles. Subclasses opt into extra table styles by overriding the three flags, which
 * default to false.
 */
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;

namespace Dravidor.OpenXml
{
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
    {
        /// <summary>
        /// A subclass overrides a flag to true to add the matching table style; the flag is read
        /// once for each of the two parts.
        /// </summary>
        protected virtual bool HasTableStyleListTable4Accent1 { get => false; }
        protected virtual bool HasTableStyleGridTable5DarkAccent1 { get => false; }
        protected virtual bool HasTableStyleGridTable5DarkAccent5 { get => false; }

        protected void AddStyles()
        {
            // The relationship ids are fixed, so no other part under the main document part may
            // use rId1 or rId2.
            StylesWithEffectsPart stylesWithEffectsPart = MainDocumentPart.AddNewPart<StylesWithEffectsPart>("rId2");
            GenerateStylesWithEffectsPartContent(stylesWithEffectsPart);
            StyleDefinitionsPart styleDefinitionsPart1 = MainDocumentPart.AddNewPart<StyleDefinitionsPart>("rId1");
            GenerateStyleDefinitionsPartContent(styleDefinitionsPart1);
        }

        private void GenerateStyleDefinitionsPartContent(StyleDefinitionsPart styleDefinitionsPart)
        {
            // Only the w14 prefix is marked ignorable here, while the effects part also lists
            // wp14.
            var styles = new DocumentFormat.OpenXml.Wordprocessing.Styles() { MCAttributes = new MarkupCompatibilityAttributes() { Ignorable = "w14" } };
            styles.AddNamespaceDeclarationsStyleDefinitionsPart();
            AppendAllStyles(styles);
            styleDefinitionsPart.Styles = styles;
        }


        private void GenerateStylesWithEffectsPartContent(StylesWithEffectsPart stylesWithEffectsPart)
        {
            var styles = new DocumentFormat.OpenXml.Wordprocessing.Styles() { MCAttributes = new MarkupCompatibilityAttributes() { Ignorable = "w14 wp14" } };
            styles.AddNamespaceDeclarationsStylesWithEffectsPart();
            // Both parts get identical style content; only the root's ignorable prefixes and
            // namespace declarations differ.
            AppendAllStyles(styles);
            stylesWithEffectsPart.Styles = styles;
        }

        private void AppendAllStyles(DocumentFormat.OpenXml.Wordprocessing.Styles styles)
        {
            // Document defaults and latent styles go first, ahead of every style definition, as
            // the Styles element's schema order requires.
            styles.Append(GenerateDocDefaults());
            styles.Append(GenerateLatentStyles());
            styles.Append(GenerateStyleNormal());
            styles.Append(GenerateStyleHeading1());
            styles.Append(GenerateStyleHeading1Char());
            styles.Append(GenerateStyleHeading2());
            styles.Append(GenerateStyleHeading2Char());
            styles.Append(GenerateStyleTitle());
            styles.Append(GenerateStyleTitleChar());
            styles.Append(GenerateStyleDefaultParagraphFont());
            styles.Append(GenerateStyleNoSpacing());
            styles.Append(GenerateStyleTableNormal());
            styles.Append(GenerateStyleNoList());
            styles.Append(GenerateStyleTableGrid());
            styles.Append(GenerateTableStyleLightShading());
            // Optional table styles sit between the light shading style and the header and footer
            // styles; with all flags false they are left out.
            if (HasTableStyleGridTable5DarkAccent1) styles.Append(GenerateTableStyleGridTable5DarkAccent1());
            if (HasTableStyleGridTable5DarkAccent5) styles.Append(GenerateTableStyleGridTable5DarkAccent5());
            if (HasTableStyleListTable4Accent1) styles.Append(GenerateTableStyleListTable4Accent1());
            styles.Append(GenerateStyleHeader());
            styles.Append(GenerateStyleHeaderChar());
            styles.Append(GenerateStyleFooter());
            styles.Append(GenerateStyleFooterChar());
        }

    }
}
