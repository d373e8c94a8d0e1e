/*
 * Describes each column of the material listing workbooks: its display name, its short header,
 * whether it starts visible under a given template key, and the ordered set of columns a template
 * offers. ReportTemplateTypeProvider walks GetValues, and for each value it calls GetFriendlyName,
 * IsVisible with its own key, and GetHeader to register a field type. GetHeader falls back to
 * GetFriendlyName, so every value that GetValues can return needs a case there. Section is offered
 * only when GetValues is called with includeSection true. The key affects only two columns,
 * TotalLength and GrossMass; every other column starts visible or hidden the same way for all
 * templates.
 */
using System.Collections.Generic;

namespace RalnoVel.SteelDetailer.TelriRex
{
    public static class ReportTemplateMaterialListingXlsxFieldExtensions
    {
        /// <summary>
        /// Built once, when the class is first used, from the drawing word and the lower-cased
        /// revision code name, joined by a space; ToLower uses the culture current at that time.
        /// </summary>
        private static readonly string DRAWING_REVISION_CODE = $"{Dravidor.Cooperative.Business.StringsScb.Drawing} {RalnoVel.TelriRex.Business.StringsCtb.RevisionCode.ToLower()}";

        /// <summary>
        /// Labels come from three string tables; each of the 35 values that GetValues can return
        /// has a case here, including Section.
        /// </summary>
        public static string GetFriendlyName(this ReportTemplateMaterialListingXlsxField value)
        {
            switch (value)
            {
                case ReportTemplateMaterialListingXlsxField.JobNumber:
                    return Dravidor.Cooperative.Business.StringsScb.JobNumber;
                case ReportTemplateMaterialListingXlsxField.JobName:
                    return Dravidor.Cooperative.Business.StringsScb.JobName;
                case ReportTemplateMaterialListingXlsxField.DrawingNumber:
                    return RalnoVel.TelriRex.Business.StringsCtb.DrawingNumber;
                case ReportTemplateMaterialListingXlsxField.DrawingRevisionCode:
                    // Unlike the other cases, this label is composed in this class rather than
                    // taken directly from a string table.
                    return DRAWING_REVISION_CODE;
                case ReportTemplateMaterialListingXlsxField.MemberMark:
                    return RalnoVel.TelriRex.Business.StringsCtb.MemberMark;
                case ReportTemplateMaterialListingXlsxField.ItemTag:
                    return RalnoVel.TelriRex.Business.StringsCtb.ItemTag;
                case ReportTemplateMaterialListingXlsxField.Quantity:
                    return Dravidor.Business.StringsBiz.Quantity;
                case ReportTemplateMaterialListingXlsxField.Description:
                    return Dravidor.Business.StringsBiz.Description;
                case ReportTemplateMaterialListingXlsxField.Length:
                    return RalnoVel.TelriRex.Business.StringsCtb.Length;
                case ReportTemplateMaterialListingXlsxField.TotalLength:
                    return RalnoVel.TelriRex.Business.StringsCtb.TotalLength;
                case ReportTemplateMaterialListingXlsxField.Grade:
                    return RalnoVel.TelriRex.Business.StringsCtb.Grade;
                case ReportTemplateMaterialListingXlsxField.Treatment:
                    return RalnoVel.TelriRex.Business.StringsCtb.Treatment;
                case ReportTemplateMaterialListingXlsxField.MemberType:
                    return RalnoVel.TelriRex.Business.StringsCtb.MemberType;
                case ReportTemplateMaterialListingXlsxField.GrossItemMass:
                    return RalnoVel.TelriRex.Business.StringsCtb.GrossItemMass;
                case ReportTemplateMaterialListingXlsxField.GrossMass:
                    return RalnoVel.TelriRex.Business.StringsCtb.GrossMass;
                case ReportTemplateMaterialListingXlsxField.ActualItemMass:
                    return RalnoVel.TelriRex.Business.StringsCtb.ActualItemMass;
                case ReportTemplateMaterialListingXlsxField.ActualMass:
                    return RalnoVel.TelriRex.Business.StringsCtb.ActualMass;
                case ReportTemplateMaterialListingXlsxField.GrossItemArea:
                    return RalnoVel.TelriRex.Business.StringsCtb.GrossItemArea;
                case ReportTemplateMaterialListingXlsxField.GrossArea:
                    return RalnoVel.TelriRex.Business.StringsCtb.GrossArea;
                case ReportTemplateMaterialListingXlsxField.ActualItemArea:
                    return RalnoVel.TelriRex.Business.StringsCtb.ActualItemArea;
                case ReportTemplateMaterialListingXlsxField.ActualArea:
                    return RalnoVel.TelriRex.Business.StringsCtb.ActualArea;
                case ReportTemplateMaterialListingXlsxField.GrossItemFaceArea:
                    return RalnoVel.TelriRex.Business.StringsCtb.GrossItemFaceArea;
                case ReportTemplateMaterialListingXlsxField.GrossFaceArea:
                    return RalnoVel.TelriRex.Business.StringsCtb.GrossFaceArea;
                case ReportTemplateMaterialListingXlsxField.ActualItemFaceArea:
                    return RalnoVel.TelriRex.Business.StringsCtb.ActualItemFaceArea;
                case ReportTemplateMaterialListingXlsxField.ActualFaceArea:
                    return RalnoVel.TelriRex.Business.StringsCtb.ActualFaceArea;
                case ReportTemplateMaterialListingXlsxField.HoleDiameter:
                    return RalnoVel.TelriRex.Business.StringsCtb.HoleDiameter;
                case ReportTemplateMaterialListingXlsxField.DetailSheet:
                    return RalnoVel.TelriRex.Business.StringsCtb.DetailSheet;
                case ReportTemplateMaterialListingXlsxField.Remark:
                    return Dravidor.Business.StringsBiz.Remark;
                case ReportTemplateMaterialListingXlsxField.UserDefined1:
                    return RalnoVel.TelriRex.Business.StringsCtb.UserDefined1;
                case ReportTemplateMaterialListingXlsxField.UserDefined2:
                    return RalnoVel.TelriRex.Business.StringsCtb.UserDefined2;
                case ReportTemplateMaterialListingXlsxField.UserDefined3:
                    return RalnoVel.TelriRex.Business.StringsCtb.UserDefined3;
                case ReportTemplateMaterialListingXlsxField.UserDefined4:
                    return RalnoVel.TelriRex.Business.StringsCtb.UserDefined4;
                case ReportTemplateMaterialListingXlsxField.Source:
                    return RalnoVel.TelriRex.Business.StringsCtb.Source;
                case ReportTemplateMaterialListingXlsxField.TypeCode:
                    return RalnoVel.TelriRex.Business.StringsCtb.TypeCode;
                case ReportTemplateMaterialListingXlsxField.Section:
                    return RalnoVel.TelriRex.Business.StringsCtb.Section;
            }

            // A value with no case gets the bracketed none label rather than an empty string, and
            // GetHeader passes that label through unchanged.
            return Dravidor.Business.StringsBiz.NoneBrackets;
        }

        /// <summary>
        /// Decides whether a column starts visible for a template type; the key matters only for
        /// TotalLength and GrossMass.
        /// </summary>
        public static bool IsVisible(this ReportTemplateMaterialListingXlsxField value, SteelDetailerReportTemplateTypeKey key)
        {
            // These six columns start hidden for every key. The switch runs before the key checks,
            // so the key is never consulted for them.
            switch (value)
            {
                case ReportTemplateMaterialListingXlsxField.UserDefined1:
                case ReportTemplateMaterialListingXlsxField.UserDefined2:
                case ReportTemplateMaterialListingXlsxField.UserDefined3:
                case ReportTemplateMaterialListingXlsxField.UserDefined4:
                case ReportTemplateMaterialListingXlsxField.TypeCode:
                case ReportTemplateMaterialListingXlsxField.Source:
                    return false;
            }

            // TotalLength is shown only in the section summary, and GrossMass is shown everywhere
            // except the section summary, so the section summary has the total length column in
            // place of the gross mass column.
            if (value == ReportTemplateMaterialListingXlsxField.TotalLength)
                return key == SteelDetailerReportTemplateTypeKey.MaterialListingSectionSummaryXlsx;

            if (value == ReportTemplateMaterialListingXlsxField.GrossMass)
                return key != SteelDetailerReportTemplateTypeKey.MaterialListingSectionSummaryXlsx;

            // Every other column starts visible. Example: ActualMass gives true for any key, and
            // TotalLength with the grouped-by-member key gives false.
            return true;
        }

        /// <summary>
        /// Gives the column header text written to the workbook, which can be shorter than the
        /// friendly name shown in option lists.
        /// </summary>
        public static string GetHeader(this ReportTemplateMaterialListingXlsxField value)
        {
            // Only the revision code and quantity columns get shorter headers; every other header
            // is the friendly name itself.
            switch (value)
            {
                case ReportTemplateMaterialListingXlsxField.DrawingRevisionCode:
                    return RalnoVel.TelriRex.Business.StringsCtb.Rev;
                case ReportTemplateMaterialListingXlsxField.Quantity:
                    return Dravidor.Business.StringsBiz.Qty;
            }

            return value.GetFriendlyName();
        }

        /// <summary>
        /// The value this is called on is never read, so any field works as the receiver; the
        /// provider uses JobNumber. The order of the Adds is the column order the provider
        /// registers. A default call returns 34 values from JobNumber to Source; with
        /// includeSection true it returns 35.
        /// </summary>
        public static int[] GetValues(this ReportTemplateMaterialListingXlsxField value, bool includeSection = false)
        {
            List<int> values = new List<int>();
            values.Add((int)ReportTemplateMaterialListingXlsxField.JobNumber);
            values.Add((int)ReportTemplateMaterialListingXlsxField.JobName);
            values.Add((int)ReportTemplateMaterialListingXlsxField.DrawingNumber);
            values.Add((int)ReportTemplateMaterialListingXlsxField.DrawingRevisionCode);
            values.Add((int)ReportTemplateMaterialListingXlsxField.MemberMark);
            values.Add((int)ReportTemplateMaterialListingXlsxField.ItemTag);
            values.Add((int)ReportTemplateMaterialListingXlsxField.Quantity);
            values.Add((int)ReportTemplateMaterialListingXlsxField.Description);
            values.Add((int)ReportTemplateMaterialListingXlsxField.Length);
            values.Add((int)ReportTemplateMaterialListingXlsxField.TotalLength);
            values.Add((int)ReportTemplateMaterialListingXlsxField.Grade);
            values.Add((int)ReportTemplateMaterialListingXlsxField.Treatment);
            values.Add((int)ReportTemplateMaterialListingXlsxField.MemberType);
            values.Add((int)ReportTemplateMaterialListingXlsxField.GrossItemMass);
            values.Add((int)ReportTemplateMaterialListingXlsxField.GrossMass);
            values.Add((int)ReportTemplateMaterialListingXlsxField.ActualItemMass);
            values.Add((int)ReportTemplateMaterialListingXlsxField.ActualMass);
            values.Add((int)ReportTemplateMaterialListingXlsxField.GrossItemArea);
            values.Add((int)ReportTemplateMaterialListingXlsxField.GrossArea);
            values.Add((int)ReportTemplateMaterialListingXlsxField.ActualItemArea);
            values.Add((int)ReportTemplateMaterialListingXlsxField.ActualArea);
            values.Add((int)ReportTemplateMaterialListingXlsxField.GrossItemFaceArea);
            values.Add((int)ReportTemplateMaterialListingXlsxField.GrossFaceArea);
            values.Add((int)ReportTemplateMaterialListingXlsxField.ActualItemFaceArea);
            values.Add((int)ReportTemplateMaterialListingXlsxField.ActualFaceArea);
            values.Add((int)ReportTemplateMaterialListingXlsxField.HoleDiameter);
            values.Add((int)ReportTemplateMaterialListingXlsxField.DetailSheet);
            values.Add((int)ReportTemplateMaterialListingXlsxField.Remark);
            values.Add((int)ReportTemplateMaterialListingXlsxField.UserDefined1);
            values.Add((int)ReportTemplateMaterialListingXlsxField.UserDefined2);
            values.Add((int)ReportTemplateMaterialListingXlsxField.UserDefined3);
            values.Add((int)ReportTemplateMaterialListingXlsxField.UserDefined4);
            values.Add((int)ReportTemplateMaterialListingXlsxField.TypeCode);
            values.Add((int)ReportTemplateMaterialListingXlsxField.Source);
            // Section is appended last, so when it is included it comes after Source.
            if (includeSection)
                values.Add((int)ReportTemplateMaterialListingXlsxField.Section);
            return values.ToArray();
        }
    }
}
