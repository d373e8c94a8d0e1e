/*
 * Builds a Word page header as a borderless one-row table, with an optional company logo cell on
 * the left and a cell of company contact lines beside it. AddHeader creates a HeaderPart under
 * ID_HEADER, fills the table, assigns it to the part, and returns a HeaderReference to that id for
 * the caller to attach to a section. LoadCompanyLogoData runs before LogoExists and the logo sizes
 * are read. WithNamespace adds namespace declarations inline while the drawing tree is built.
 * Subclasses can override HeaderVerticalAlignment to align the text cell.
 */
using System.Drawing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using O2010 = DocumentFormat.OpenXml.Office2010.Drawing;

using System.Linq;
using System;

using Section = DocumentFormat.OpenXml.Wordprocessing.SectionProperties;

namespace Dravidor.OpenXml
{
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase  
    {

        //==============================================================

        private HeaderReference AddHeader()
        {
            HeaderPart headerPart = MainDocumentPart.AddNewPart<HeaderPart>(ID_HEADER);

            // Ignorable names the w14 and wp14 prefixes as markup that readers without those
            // extensions may skip.
            var header = new Header { MCAttributes = new MarkupCompatibilityAttributes{ Ignorable = "w14 wp14" } };
            header.AddNamespaceDeclarations();
            
            var tbl = new Table();
            header.Append(tbl);


            TableProperties tblProperties = new TableProperties();
            TableStyle tableStyle = new TableStyle { Val = "TableGrid" };
            // A width of "0" with type Auto lets the table size itself to its content.
            TableWidth tableWidth = new TableWidth { Width = "0", Type = TableWidthUnitValues.Auto };
            TableBorders tableBorders = new TableBorders();

            // tblPr is appended before the grid and the row because the schema requires that
            // order. Its children are added later, and they still land inside the appended
            // element.
            tbl.Append(tblProperties);

            
            // All six borders are set to None, so the table lays out the header without drawing
            // any lines.
            tableBorders.Append(
                new TopBorder { Val = BorderValues.None, Color = AUTO, Size = 0, Space = 0 }
            );
            tableBorders.Append(
                new LeftBorder { Val = BorderValues.None, Color = AUTO, Size = 0, Space = 0 }
            );
            tableBorders.Append(
                new BottomBorder { Val = BorderValues.None, Color = AUTO, Size = 0, Space = 0 }
            );
            tableBorders.Append(
                new RightBorder { Val = BorderValues.None, Color = AUTO, Size = 0, Space = 0 }
            );
            tableBorders.Append(
                new InsideHorizontalBorder { Val = BorderValues.None, Color = AUTO, Size = 0, Space = 0 }
            );
            tableBorders.Append(
                new InsideVerticalBorder { Val = BorderValues.None, Color = AUTO, Size = 0, Space = 0 }
            );

            TableLook tableLook = new TableLook {
                Val = "04A0",
                FirstRow = true,
                LastRow = false,
                FirstColumn = true,
                LastColumn = false,
                NoHorizontalBand = false,
                NoVerticalBand = true };
            
            tblProperties.Append(tableStyle);
            tblProperties.Append(tableWidth);
            tblProperties.Append(tableBorders);
            tblProperties.Append(tableLook);

            
            // This must run before the LogoExists test and before LogoWidthEmu and LogoHeightEmu
            // are used in the drawing below.
            LoadCompanyLogoData();

            // The grid starts with one column for the text cell. A second column is added only
            // when a logo exists, so the column count always matches the one or two cells in the
            // row.
            TableGrid tableGrid = new TableGrid(
                new GridColumn()
            );
            tbl.Append(tableGrid);

            

            TableRow row0 = tbl.AddNewRow();

            // The logo cell is appended to the row before the text cell, which places the logo on
            // the left.
            if(LogoExists)
            {
                tableGrid.Append(new GridColumn());

                TableCell tableCell2 = new TableCell(
                    new TableCellProperties(
                        new TableCellWidth { Width = "0", Type = TableWidthUnitValues.Auto }
                    )
                );
                row0.Append(tableCell2);

                Paragraph para2 = new Paragraph();
                para2.SetStyleHeader();
                Run run2 = new Run();



                // The picture is an inline drawing. Extent and the Transform2D Extents both take
                // the logo size in EMUs, so the frame and the picture match.
                var drawing2 = new Drawing(

                new DW.Inline(

                    new DW.Extent { Cx = LogoWidthEmu, Cy = LogoHeightEmu },
                    new DW.DocProperties { Id = 3U, Name = "CompanyLogoDocProperties" },
                    new DW.NonVisualGraphicFrameDrawingProperties(
                        WithNamespace(new A.GraphicFrameLocks { NoChangeAspect = true }, "a", "http://schemas.openxmlformats.org/drawingml/2006/main")
                    )
                    , WithNamespace(new A.Graphic(
                    new A.GraphicData(
                    WithNamespace(new PIC.Picture(
                        new PIC.NonVisualPictureProperties(
                            new PIC.NonVisualDrawingProperties { Id = 0U, Name = COMPANY_LOGO},
                            new PIC.NonVisualPictureDrawingProperties()
                        ),
                        new PIC.BlipFill(
                            new A.Blip(
                                new A.BlipExtensionList(
                                        new A.BlipExtension(
                                            WithNamespace(new O2010.UseLocalDpi { Val = false }, "a14", "http://schemas.microsoft.com/office/drawing/2010/main")
                                        )
                                        { Uri = "{28A0092B-C50C-407E-A947-70E740481C1C}" }
                                 )
                            )
                            {
                                // Embed links the picture to its image through relationship id
                                // ID_IMAGE. For the logo to render, this header part must resolve
                                // that id to the image.
                                Embed = ID_IMAGE
                            }
                            ,
                            new A.Stretch(
                                new A.FillRectangle()
                            )
                        ),
                        new PIC.ShapeProperties(
                            new A.Transform2D(
                                new A.Offset { X = 0L, Y = 0L },
                                new A.Extents { Cx = LogoWidthEmu, Cy = LogoHeightEmu }
                            ),
                            new A.PresetGeometry(
                                    new A.AdjustValueList()
                            )
                            { Preset = A.ShapeTypeValues.Rectangle }
                        )
                    ), "pic", "http://schemas.openxmlformats.org/drawingml/2006/picture")
                )
                { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }
                ), "a", "http://schemas.openxmlformats.org/drawingml/2006/main")

                )
                {
                    AnchorId = "0FB208FA"
                });

                // The empty RunProperties is placed ahead of the drawing, which is where run
                // properties belong in a run.
                run2.Append(
                        new RunProperties(),
                        drawing2
                    );

                para2.Append(run2);
                tableCell2.Append(para2);
            }



            TableCell tableCell = new TableCell(new TableCellProperties(new TableCellWidth { Width = "0", Type = TableWidthUnitValues.Auto }));
            // A cell alignment element is written only when the alignment differs from Top. Top is
            // the default, so with the base property no element is emitted.
            if(HeaderVerticalAlignment != TableVerticalAlignmentValues.Top)
                tableCell.SetVerticalAlignment(HeaderVerticalAlignment);
            row0.Append(tableCell);

            // Each company detail becomes its own paragraph, in the order name, ABN line, address,
            // phone and fax, email and website. Any value that is null or empty is skipped. The
            // name call passes an extra true argument that the other lines do not.
            try
            {
                var companyName = GetCompanyName();
                if (!String.IsNullOrEmpty(companyName))
                {
                    var para1 = new Paragraph();
                    para1.SetStyleHeader();
                    para1.AddNewRunText(companyName, true, HeaderFontSizeInPoints);
                    tableCell.Append(para1);
                }

                var compDesc = GetABNOneLine();
                if (!String.IsNullOrEmpty(compDesc))
                {
                    var para1 = new Paragraph();
                    para1.SetStyleHeader();
                    para1.AddNewRunText(compDesc, HeaderFontSizeInPoints);
                    tableCell.Append(para1);
                }

                var companyAddress = GetAddressOneLine();
                if (!String.IsNullOrEmpty(companyAddress))
                {
                    var para2 = new Paragraph();
                    para2.SetStyleHeader();
                    para2.AddNewRunText(companyAddress, HeaderFontSizeInPoints);
                    tableCell.Append(para2);
                }

                var companyDesc = GetPhoneAndFaxOneLine();
                if (!String.IsNullOrEmpty(companyDesc))
                {
                    var para1 = new Paragraph();
                    para1.SetStyleHeader();
                    para1.AddNewRunText(companyDesc, HeaderFontSizeInPoints);
                    tableCell.Append(para1);
                }

                var companyTelFaxOneLine = GetEmailWebsiteOneLine();
                if (!String.IsNullOrEmpty(companyTelFaxOneLine))
                {
                    var para1 = new Paragraph();
                    para1.SetStyleHeader();
                    para1.AddNewRunText(companyTelFaxOneLine, HeaderFontSizeInPoints);
                    tableCell.Append(para1);
                }
            }
            catch (Exception ex)
            {
                // The exception is only dumped, so the header is still saved with the paragraphs
                // added before the failure. If the name lookup throws, the text cell is left with
                // no paragraph.
                ex.Dump();
            }

            // The header is assigned to the part only after the whole tree is built.
            headerPart.Header = header;

            // The Default type makes this header apply to section pages that have no first-page or
            // even-page header. Id must match the id the part was added under.
            return new HeaderReference
            {
                Type = HeaderFooterValues.Default,
                Id = ID_HEADER
            };
        }

        /// <summary>
        /// The element is returned itself so the call can sit inside the nested constructor
        /// expressions of the drawing tree.
        /// </summary>
        private static T WithNamespace<T>(T element, string prefix, string uri) where T : OpenXmlElement
        {
            element.AddNamespaceDeclaration(prefix, uri);
            return element;
        }


        /// <summary>
        /// Top by default, so the base class never sets an explicit alignment on the text cell.
        /// </summary>
        protected virtual TableVerticalAlignmentValues HeaderVerticalAlignment { get { return TableVerticalAlignmentValues.Top; } }
    }
}
