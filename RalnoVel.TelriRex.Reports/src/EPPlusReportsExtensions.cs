/*
 * Draws a company header on an EPPlus worksheet. A borderless, right-aligned text box holds the
 * company name in bold, followed by the non-empty contact lines from site configuration, and its
 * right edge ends where the logo column begins. The company logo is then placed at the top-left of
 * that right-most column, and row 1 and that column grow to fit it. The two-argument overload
 * includes the address. Any failure while loading or placing the logo is dumped rather than
 * thrown, so the text box is still added.
 */
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Vml;
using OfficeOpenXml.Style;
using Dravidor.Cooperative.Business;
using System;
using System.Drawing;
using System.IO;

namespace RalnoVel.TelriRex.Reports
{
    using RalnoVel.TelriRex.Business;

    public static class EPPlusReportsExtensions
    {
        private const Double IMAGE_SIZE_PERCENTAGE = 50.0;
        /// <summary>
        /// Shrinks the logo when the address is left out: 50 × 0.707070… ≈ 35.35, which becomes 35
        /// percent when cast to int for SetSize.
        /// </summary>
        private const Double LANDSCAPE_TO_PORTRAIT = 0.707070707070707;

        public static void SetCompanyHeader(this ExcelWorksheet worksheet, Int32 columnIndexRightMost)
        {
            SetCompanyHeader(worksheet, columnIndexRightMost, true);
        }

        public static void SetCompanyHeader(this ExcelWorksheet worksheet, Int32 columnIndexRightMost, Boolean includeAddress)
        {
            // A right-most index below 7 is replaced by 8, and column 7 is widened to the width
            // for 500 pixels. For example, passing 5 places the logo in column 8. Passing exactly
            // 7 keeps 7.
            if (columnIndexRightMost < 7)
            {
                columnIndexRightMost = 8;
                worksheet.Column(columnIndexRightMost - 1).Width = worksheet.GetColumnWidth(500);
            }

            var configuration = Configuration.Instance;
            var logoFile = configuration.CompanyLogoFilePath;
            var company = Company.MyCompany;
            // Despite its name, this is row 1. Its height is raised to fit the logo.
            var columnAddress = worksheet.Row(1);

            var txtCompany = worksheet.Drawings.AddShape("txtCompany", eShapeStyle.Rect);
            // The box starts 500 pixels left of the logo column's left edge, so its right side
            // meets the logo column. EPPlus takes no column offset below -60 pixels, so the left
            // side is given in pixels from the sheet's left edge.
            var columnLeft = 0;
            // Adds up the pixel widths of every column to the left of the logo column. Math.Max
            // clamps the box at the sheet's left edge when those columns total less than 500
            // pixels.
            for (var c = 1; c < columnIndexRightMost; c++)
                columnLeft += EPPlusExtensions.GetColumnPixels(worksheet.Column(c).Width);
            txtCompany.SetPosition(0, Math.Max(0, columnLeft - 500));
            txtCompany.SetSize(500, 120);
            txtCompany.Font.Color = Color.Black;
            txtCompany.Fill.Style = eFillStyle.NoFill;
            txtCompany.Border.Fill.Style = eFillStyle.NoFill;
            txtCompany.TextAnchoring = OfficeOpenXml.Drawing.eTextAnchoringType.Top;
            txtCompany.TextAlignment = eTextAlignment.Right;
            var para = txtCompany.RichText.Add(company.Name);
            para.Bold = true;

            if (includeAddress)
            {
                var address = SiteConfiguration.Instance.ReportContactDetailsAddressOneLine;
                if (address != String.Empty) txtCompany.RichText.Add(Environment.NewLine + address);
            }

            var phoneAndFax = SiteConfiguration.Instance.ReportContactDetailsPhoneAndFaxOneLine;
            if (phoneAndFax != String.Empty) txtCompany.RichText.Add(Environment.NewLine + phoneAndFax);

            var emailAndWebsite = SiteConfiguration.Instance.ReportContactDetailsEmailWebsiteOneLine;
            if (emailAndWebsite != String.Empty) txtCompany.RichText.Add(Environment.NewLine + emailAndWebsite);

            var misc = SiteConfiguration.Instance.ReportContactDetailsMiscellaneousOneLine;
            if (misc != String.Empty) txtCompany.RichText.Add(Environment.NewLine + misc);

            if (logoFile != String.Empty)
            {
                try
                {
                    if (File.Exists(logoFile))
                    {
                        // Image.FromStream needs its stream to stay open while the image is in
                        // use, so both stay inside the using blocks until AddPicture has taken the
                        // image.
                        var bytes = File.ReadAllBytes(logoFile);
                        using (var ms = new MemoryStream(bytes))
                        using (var img = System.Drawing.Image.FromStream(ms))
                        {
                            var column = worksheet.Column(columnIndexRightMost);
                            var percent = IMAGE_SIZE_PERCENTAGE;
                            // Example: a logo 200 pixels high with the address shown gives ratio
                            // 0.5, so it needs the row height for 200 pixels, halved. The row and
                            // column are only ever enlarged, never shrunk.
                            if (!includeAddress) percent = percent * LANDSCAPE_TO_PORTRAIT;
                            var ratio = percent / 100.0;
                            var rowHeight = columnAddress.Height;
                            var columnWidth = column.Width;
                            var imageHeight = ratio * EPPlusExtensions.GetRowHeight(img.Height);
                            var imageWidth = ratio * worksheet.GetColumnWidth(img.Width);
                            if (rowHeight < imageHeight) columnAddress.Height = imageHeight;
                            if (columnWidth < imageWidth) column.Width = imageWidth;

                            var picture = worksheet.Drawings.AddPicture(Configuration.CompanyLogoFileNameProperty.FriendlyName, img);
                            // EPPlus positions are zero-based, so columnIndexRightMost - 1 puts
                            // the picture's top-left corner at the start of the right-most column
                            // in the first row.
                            picture.SetPosition(0, 0, columnIndexRightMost - 1, 0);
                            // Scales the picture to this percentage of its own size, matching the
                            // ratio used above to size the row and column.
                            picture.SetSize((int)percent);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ex.Dump();
                }

            }

        }
    }
}
