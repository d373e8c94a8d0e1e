/*
 * Two Grid Table 5 Dark styles, each a single call to the shared GenerateTableStyleGridTable5Dark
 * with a style id, a display name, an eight-digit hex value and a theme accent colour.
 */
using System;
using System.Drawing.Imaging;
using Ap = DocumentFormat.OpenXml.ExtendedProperties;
using D = DocumentFormat.OpenXml.Drawing;
using Dvml = DocumentFormat.OpenXml.Vml;
using M = DocumentFormat.OpenXml.Math;
using O = DocumentFormat.OpenXml.Office;
using P = DocumentFormat.OpenXml.Presentation;
using Pic = DocumentFormat.OpenXml.Drawing.Pictures;
using Thm15 = DocumentFormat.OpenXml.Office2013.Theme;
using W = DocumentFormat.OpenXml.Wordprocessing;
using W14 = DocumentFormat.OpenXml.Office2010.Word;

namespace Dravidor.OpenXml
{
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
    {
        private static W.Style GenerateTableStyleGridTable5DarkAccent1()
        {
            // Only the style id, display name, the eight-digit hex value and the theme accent
            // differ between variants; the shared builder does the rest.
            return GenerateTableStyleGridTable5Dark(
                GRID_TABLE_5_DARK_ACCENT_1,
                "Grid Table 5 Dark Accent 1",
                "00E329A4",
                W.ThemeColorValues.Accent1
                );
        }

        /// <summary>
        /// Uses the same builder as Accent 1 but passes the accent 5 theme colour, so both styles
        /// change together whenever the builder changes.
        /// </summary>
        private static W.Style GenerateTableStyleGridTable5DarkAccent5()
        {
            return GenerateTableStyleGridTable5Dark(
                GRID_TABLE_5_DARK_ACCENT_5,
                "Grid Table 5 Dark Accent 5",
                "003C242F",
                W.ThemeColorValues.Accent5
                );
        }
    }
}
