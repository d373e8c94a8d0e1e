/*
 * Holds one exported site point with its already transformed coordinates and comment text, and
 * writes them as one delimited line: number, X, Y, Z, comments, then a newline. SiteDatumExporter
 * builds these objects and calls WriteToStream on each one after it writes its header row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using Csla;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Geometry;

namespace RalnoVel.TelriRex.Business
{
    //-------------------------------------------------------------------------------------------
    public class SiteDatumExportPoint 
    //-------------------------------------------------------------------------------------------
    {
        //---------------------------------------------------------------------------------------
        public SitePoint SitePoint { get; protected set; }
        /// <summary>
        /// Stored exactly as passed in. The exporter passes the insertion point after the datum
        /// transformation and unit scaling, so no conversion happens here.
        /// </summary>
        public Point3D Point { get; protected set; }
        public string Comments { get; protected set; }
        //---------------------------------------------------------------------------------------

        //---------------------------------------------------------------------------------------
        public SiteDatumExportPoint(SitePoint sitePoint, Point3D point, string comments)
        //---------------------------------------------------------------------------------------
        {
            SitePoint = sitePoint;
            Point = point;
            Comments = comments;
        }

        //---------------------------------------------------------------------------------------
        public void WriteToStream(StreamWriter writer, string separator = ",")
        //---------------------------------------------------------------------------------------
        {
            // Writes up to three decimals and drops trailing zeros, so 1234.56789 gives
            // "1234.568", 2.5 gives "2.5" and 3.0 gives "3". The invariant culture keeps the
            // decimal mark a dot on every machine locale, so it never clashes with a comma
            // separator.
            string format = "{0:0.###}";

            // FullNumber is the first field and lines up with the exporter's "Name" header column.
            writer.Write(SitePoint.FullNumber);
            writer.Write(separator);
            writer.Write(string.Format(CultureInfo.InvariantCulture, format, Point.X));
            writer.Write(separator);
            writer.Write(string.Format(CultureInfo.InvariantCulture, format, Point.Y));
            writer.Write(separator);
            writer.Write(string.Format(CultureInfo.InvariantCulture, format, Point.Z));
            writer.Write(separator);
            writer.Write(Comments);
            writer.Write(Environment.NewLine);
        } // WriteToStream
    } // public class SiteDatumExportPoint
} // namespace RalnoVel.TelriRex.Business
