/*
 * Turns the site points of one site datum into SiteDatumExportPoint rows and writes them as
 * delimited text. The constructor fixes the datum, the units and the point selection, and fills
 * the selection from the datum's model when none is given. GenerateExportData transforms each
 * selected insertion point into the datum's coordinates, scaled for the units, and stores the
 * results in the list itself. WriteToStream then writes a header followed by those rows, so
 * GenerateExportData must run first or only the header is written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using Csla;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Geometry;

namespace RalnoVel.TelriRex.Business
{
    //-------------------------------------------------------------------------------------------
    public class SiteDatumExporter : List<SiteDatumExportPoint>
    //-------------------------------------------------------------------------------------------
    {
        //---------------------------------------------------------------------------------------
        public SiteDatum SiteDatum { get; protected set; }
        /// <summary>
        /// Drives both the scale in MakeTransformation and the unit label in the header, so the
        /// numbers and their label agree.
        /// </summary>
        public SiteDatumExportUnitEnum Units { get; protected set; }
        public List<SitePoint> Selection { get; protected set; }
        //---------------------------------------------------------------------------------------

        //---------------------------------------------------------------------------------------
        public SiteDatumExporter(SiteDatum siteDatum, 
            SiteDatumExportUnitEnum unit = SiteDatumExportUnitEnum.Millimetres, 
            List<SitePoint> selection = null)
        //---------------------------------------------------------------------------------------
        {
            SiteDatum = siteDatum;
            Units = unit;
            Selection = selection;
            // Runs only here. A non-null list passed in, even an empty one, is used as given.
            GetSelection();
        }

        //---------------------------------------------------------------------------------------
        public bool GenerateExportData()
        //---------------------------------------------------------------------------------------
        {
            // Clearing first means repeated calls rebuild the rows instead of appending
            // duplicates.
            Clear();

            // Built once and reused for every point, because it depends only on the datum and the
            // units.
            Matrix3D transformation = MakeTransformation();

            foreach (SitePoint sitePoint in Selection)
            {
                Point3D point = Point3D.TransformBy(sitePoint.InsertionPoint, transformation);
                SiteDatumExportPoint siteDatumExportPoint = new SiteDatumExportPoint(sitePoint, point, sitePoint.Comments);
                Add(siteDatumExportPoint);
            }

            // True when at least one row was produced. An empty selection, for example a datum
            // with no points, returns false.
            return (0 < this.Count);
        } // GenerateExportData

        //---------------------------------------------------------------------------------------
        public void WriteToStream(StreamWriter writer, string separator = ",")
        //---------------------------------------------------------------------------------------
        {
            string unitsSuffix = "(";
            // Any unit other than Millimetres is labelled as metres, so Metres gives the headers
            // "X(m)", "Y(m)" and "Z(m)".
            if (Units == SiteDatumExportUnitEnum.Millimetres)
                unitsSuffix += "mm)";
            else
                unitsSuffix += "m)";

            writer.Write("Name");
            writer.Write(separator);
            writer.Write("X" + unitsSuffix);
            writer.Write(separator);
            writer.Write("Y" + unitsSuffix);
            writer.Write(separator);
            writer.Write("Z" + unitsSuffix);
            writer.Write(separator);
            writer.Write(StringsCtb.DESC);
            writer.Write(Environment.NewLine);

            foreach (SiteDatumExportPoint siteDatumExportPoint in this)
            {
                siteDatumExportPoint.WriteToStream(writer, separator);
            }
        } // WriteToStream

        //---------------------------------------------------------------------------------------
        protected Matrix3D MakeTransformation()
        //---------------------------------------------------------------------------------------
        {
            Coordinates3D coordinates = SiteDatum.Coordinates; // 2021-04-01 18:02 Drive by Site Datum

            // 2017-05-01 11:42 Work directly with SiteDatum.Coordinates
            Matrix3D transformation = coordinates.WcsToUcs();

            if (Units == SiteDatumExportUnitEnum.Metres)
            {
                // A uniform 0.001 scale about the origin, so a point 2500 units along an axis
                // scales to 2.5, matching the "(m)" label instead of "(mm)".
                Matrix3D scaleTransform = Matrix3D.Scale(0.001, Point3D.Origin);
                transformation.PreMultiply(scaleTransform);
            }

            return transformation;
        } // MakeTransformation

        //---------------------------------------------------------------------------------------
        protected void GetSelection()
        //---------------------------------------------------------------------------------------
        {
            // Only a null selection is replaced. Points are kept, in model order, when their
            // SiteDatumId equals this datum's Id. If the datum has no Model, the selection stays
            // empty.
            if (null == Selection)
            {
                Selection = new List<SitePoint>();

                Model model = this.SiteDatum.Model;
                if (null != model)
                {
                    Guid siteDatumId = SiteDatum.Id;
                    SitePoints sitePoints = model.SitePoints;
                    foreach (SitePoint sitePoint in sitePoints)
                    {
                        if (sitePoint.SiteDatumId != siteDatumId)
                            continue;

                        Selection.Add(sitePoint);
                    }
                }
            } // if (null == Selection)
        } // GetSelection

    } // public class SiteDatumExporter
} // namespace RalnoVel.TelriRex.Business
