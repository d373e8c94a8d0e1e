/*
 * Builds the closing section of a Word document and a separate settings part. AddSectionProperties
 * is the entry point: it asks the header and footer builders for references, adds page size and
 * fixed margins, then appends the finished section to Body. AddFooter registers a footer part
 * under the fixed id ID_FOOTER and returns a reference with that same id, which is how Word links
 * the section to the footer. AddDocumentSettings stands apart and only adds zoom and compatibility
 * settings.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Dravidor.Business;

namespace Dravidor.OpenXml
{
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
    {
        /// <summary>
        /// Builds one footer paragraph: left text, optional centred text, then a right-aligned
        /// "Page X of Y" made from PAGE and NUMPAGES fields.
        /// </summary>
        private FooterReference AddFooter()
        {
            FooterPart footerPart = MainDocumentPart.AddNewPart<FooterPart>(ID_FOOTER);
            // Prefixes listed as Ignorable must be declared on this element for the
            // markup-compatibility attribute to be valid.
            Footer footer = new Footer() { MCAttributes = new MarkupCompatibilityAttributes() { Ignorable = "w14 wp14" } };
            footer.AddNamespaceDeclarations();
            Paragraph paragraph = new Paragraph();
            paragraph.SetStyleFooter();
            footer.Append(paragraph);

            var footerLeft = FooterLeft;
            // An empty FooterLeft falls back to Title; if both are empty, no left run is written
            // and the paragraph starts with the tabs.
            if (string.IsNullOrEmpty(footerLeft))
            {
                footerLeft = Title;
            }
            if (!string.IsNullOrEmpty(footerLeft))
            {
                Run runTextStart = new Run();
                runTextStart.SetProperties(false, true, FooterFontSizeInPoints);
                runTextStart.Append(footerLeft);
                paragraph.Append(runTextStart);
            }


            if (!String.IsNullOrEmpty(FooterMiddle))
            {
                Run runCenterTab = new Run();
                // A positional tab measured from the margin centres the text without relying on
                // tab stops defined in the footer style.
                PositionalTab positionalTabCenter = new PositionalTab() { Alignment = AbsolutePositionTabAlignmentValues.Center, RelativeTo = AbsolutePositionTabPositioningBaseValues.Margin, Leader = AbsolutePositionTabLeaderCharValues.None };
                runCenterTab.Append(positionalTabCenter);
                Run runTextCenter = new Run();
                runTextCenter.SetProperties(false, true, FooterFontSizeInPoints);
                runTextCenter.Append(FooterMiddle);

                paragraph.Append(runCenterTab);
                paragraph.Append(runTextCenter);
            }

            // The right tab is always added, so the page counter sits at the right margin even
            // when there is no left or middle text.
            Run runTab = new Run();
            PositionalTab positionalTab = new PositionalTab() { Alignment = AbsolutePositionTabAlignmentValues.Right, RelativeTo = AbsolutePositionTabPositioningBaseValues.Margin, Leader = AbsolutePositionTabLeaderCharValues.None };
            runTab.Append(positionalTab);

            paragraph.Append(runTab);

            Run runPageStart = new Run();
            runPageStart.SetProperties(false, true, FooterFontSizeInPoints);
            // Preserve keeps the trailing space, which XML whitespace handling would otherwise
            // drop, gluing the word to the number.
            runPageStart.Append(new Text($"{StringsBiz.Page} ") { Space = SpaceProcessingModeValues.Preserve });
            paragraph.Append(runPageStart);

            // Each field is a complex field made of five runs in this order: begin, field code,
            // separate, cached result, end. The "1" is only a placeholder result that Word
            // replaces when it updates the field.
            Run run1 = new Run();
            run1.SetProperties(false, false, FooterFontSizeInPoints);
            run1.Append(new FieldChar() { FieldCharType = FieldCharValues.Begin });

            Run run2 = new Run();
            run2.SetProperties(true, false, FooterFontSizeInPoints);
            run2.Append(new FieldCode(" PAGE ") { Space = SpaceProcessingModeValues.Preserve });

            Run run3 = new Run();
            run3.SetProperties(true, false, FooterFontSizeInPoints);
            run3.Append(new FieldChar() { FieldCharType = FieldCharValues.Separate });

            Run run4 = new Run();
            run4.SetProperties(true, false, FooterFontSizeInPoints);
            run4.Append(new Text("1"));

            Run run5 = new Run();
            run5.SetProperties(true, false, FooterFontSizeInPoints);
            run5.Append(new FieldChar() { FieldCharType = FieldCharValues.End });

            Run runPageTextEnd = new Run();
            runPageTextEnd.SetProperties(false, true, FooterFontSizeInPoints);
            // Together with the runs above this yields text such as "Page 3 of 10", with the
            // connecting word lower-cased.
            runPageTextEnd.Append(new Text($" {StringsBiz.Of.ToLower()} ") { Space = SpaceProcessingModeValues.Preserve });

            Run runNumPages1 = new Run();
            runNumPages1.SetProperties(false, false, FooterFontSizeInPoints);
            runNumPages1.Append(new FieldChar() { FieldCharType = FieldCharValues.Begin });

            Run runNumPages2 = new Run();
            runNumPages2.SetProperties(true, false, FooterFontSizeInPoints);
            runNumPages2.Append(new FieldCode(" NUMPAGES ") { Space = SpaceProcessingModeValues.Preserve });

            Run runNumPages3 = new Run();
            runNumPages3.SetProperties(true, false, FooterFontSizeInPoints);
            runNumPages3.Append(new FieldChar() { FieldCharType = FieldCharValues.Separate });

            Run runNumPages4 = new Run();
            runNumPages4.SetProperties(true, false, FooterFontSizeInPoints);
            runNumPages4.Append(new Text("1"));

            Run runNumPages5 = new Run();
            runNumPages5.SetProperties(true, false, FooterFontSizeInPoints);
            runNumPages5.Append(new FieldChar() { FieldCharType = FieldCharValues.End });

            // The runs are created out of order above but must be appended in exactly this
            // sequence, or the field markers no longer enclose their codes.
            paragraph.Append(run1);
            paragraph.Append(run2);
            paragraph.Append(run3);
            paragraph.Append(run4);
            paragraph.Append(run5);
            paragraph.Append(runPageTextEnd);
            paragraph.Append(runNumPages1);
            paragraph.Append(runNumPages2);
            paragraph.Append(runNumPages3);
            paragraph.Append(runNumPages4);
            paragraph.Append(runNumPages5);


            footerPart.Footer = footer;

            // Default type makes this footer apply to every page of the section, because no
            // first-page or even-page references are added.
            FooterReference footerReference = new FooterReference() { Type = HeaderFooterValues.Default, Id = ID_FOOTER };

            return footerReference;
        }

        /// <summary>
        /// Derived classes override these to supply footer text; the empty default means "none",
        /// and for the left text it triggers the Title fallback.
        /// </summary>
        protected virtual string FooterLeft => string.Empty;

        protected virtual string FooterMiddle => string.Empty;

        /// <summary>
        /// Maps the business enum onto the OpenXML value; any value other than Portrait becomes
        /// Landscape.
        /// </summary>
        protected void AddSectionProperties(bool addHeader, bool addFooter, PaperSizeEnum paperSize = PaperSizeEnum.A4, PageOrientationEnum orientation = PageOrientationEnum.Portrait)
        {
            AddSectionProperties(addHeader,
                addFooter,
                paperSize,
                orientation == PageOrientationEnum.Portrait ? PageOrientationValues.Portrait : PageOrientationValues.Landscape);
        }
        /// <summary>
        /// Children go in the order header reference, footer reference, page size, margins, which
        /// the section-properties schema requires. Since this is appended to Body, it should come
        /// after all body content so it is the last body element.
        /// </summary>
        protected void AddSectionProperties(bool addHeader, bool addFooter, PaperSizeEnum paperSize = PaperSizeEnum.A4, PageOrientationValues orientation = PageOrientationValues.Portrait)
        {
            var sectionProperties = new SectionProperties();
            if (addHeader)
            {
                HeaderReference headerReference = AddHeader();
                sectionProperties.Append(headerReference);
            }

            if (addFooter)
            {
                FooterReference footerReference = AddFooter();
                sectionProperties.Append(footerReference);
            }

            sectionProperties.Append(
                GetPageSize(paperSize.GetWidthTwips(), paperSize.GetHeightTwips(), orientation)
                );
            sectionProperties.Append(

                GetPageMargin()
                );

            Body.Append(sectionProperties);
        }

        /// <summary>
        /// Swaps the dimensions when they contradict the requested orientation. Example: width
        /// 11906 and height 16838 with Landscape gives width 16838 and height 11906; with Portrait
        /// they stay unchanged.
        /// </summary>
        private PageSize GetPageSize(uint width, uint height, PageOrientationValues orientation)
        {
            uint actWidth = width;
            uint actHeight = height;

            // && binds tighter than ||, so each orientation is checked against its own dimension
            // test; sizes that already match are left alone.
            if (orientation == PageOrientationValues.Portrait && actWidth > actHeight
                || orientation == PageOrientationValues.Landscape && actHeight > actWidth)
            {
                actWidth = height;
                actHeight = width;
            }

            return new PageSize() { Width = actWidth, Height = actHeight, Orient = orientation };
        }

        /// <summary>
        /// Values are in twips (1440 per inch): 1021 is about 18 mm top and bottom, 1361 about 24
        /// mm left and right, and 340 about 6 mm for the header and footer distance from the page
        /// edge.
        /// </summary>
        private PageMargin GetPageMargin()
        {
            return new PageMargin()
            {
                Top = 1021,
                Right = 1361U,
                Bottom = 1021,
                Left = 1361U,
                Header = 340U,
                Footer = 340U,
                Gutter = 0U
            };
        }

        protected DocumentSettingsPart AddDocumentSettings()
        {
            // The relationship id is a fixed string, so a second call on the same document would
            // reuse an id already taken.
            DocumentSettingsPart documentSettingsPart1 = Docx.MainDocumentPart.AddNewPart<DocumentSettingsPart>("rDocumentSettingsPart");
            Settings settings = new Settings { MCAttributes = new MarkupCompatibilityAttributes() { Ignorable = "w14" } };
            settings.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            settings.AddNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
            settings.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            settings.AddNamespaceDeclaration("m", "http://schemas.openxmlformats.org/officeDocument/2006/math");
            settings.AddNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            settings.AddNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
            settings.AddNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            settings.AddNamespaceDeclaration("w14", "http://schemas.microsoft.com/office/word/2010/wordml");
            settings.AddNamespaceDeclaration("sl", "http://schemas.openxmlformats.org/schemaLibrary/2006/main");
            // Sets the opening view to whole-page zoom; Percent is supplied as well because the
            // zoom element carries it alongside the preset.
            Zoom zoom1 = new Zoom() { Percent = "100", Val = PresetZoomValues.FullPage };
            Compatibility compatibility1 = new Compatibility();
            // Compatibility mode 14 tells Word to lay the document out as Word 2010 does, matching
            // the w14 namespace declared above.
            CompatibilitySetting compatibilitySetting1 = new CompatibilitySetting() { Name = CompatSettingNameValues.CompatibilityMode, Uri = "http://schemas.microsoft.com/office/word", Val = "14" };

            compatibility1.Append(compatibilitySetting1);

            settings.Append(zoom1);
            settings.Append(compatibility1);

            // Assigning the root element attaches the settings to the part; the part is returned
            // so the caller can add further settings.
            documentSettingsPart1.Settings = settings;

            return documentSettingsPart1;
        }
    }
}
