/*
 * Builds the four material listing report template types and exports them through MEF as an
 * IReportTemplateTypeProvider. Each builder walks the column list from GetValues and registers
 * each field with its id, friendly name, visibility under that builder's key, and header. It then
 * registers one option type for each value of an option enum. Finally it wraps both collections in
 * a ReportTemplateType, whose id is the key's int value and whose name, extension and file filter
 * come from the key. The builders differ only in their key, whether Section is offered and which
 * option enum they read.
 */
using Dravidor.Cooperative.Business;
using System;
using System.ComponentModel.Composition;

namespace RalnoVel.SteelDetailer.TelriRex
{
    [Export(typeof(IReportTemplateTypeProvider))]
    public class ReportTemplateTypeProvider : IReportTemplateTypeProvider
    {
        /// <summary>
        /// The order of the Adds is the order of the types in the returned collection: grouped by
        /// member, shipping summary, section summary, then component summary.
        /// </summary>
        public ReportTemplateTypes GetReportTemplateTypes()
        {
            ReportTemplateTypes reportTemplateTypes = new ReportTemplateTypes();
            reportTemplateTypes.Add(GetReportTemplateTypeMaterialListingGroupedByMemberXlsx());
            reportTemplateTypes.Add(GetReportTemplateTypeMaterialListingShippingSummaryXlsx());
            reportTemplateTypes.Add(GetReportTemplateTypeMaterialListingSectionSummaryXlsx());
            reportTemplateTypes.Add(GetReportTemplateTypeMaterialListingComponentSummaryXlsx());
            return reportTemplateTypes;
        }

        /// <summary>
        /// Grouped by member: 34 columns with no Section; under this key TotalLength starts hidden
        /// and GrossMass visible.
        /// </summary>
        public static ReportTemplateType GetReportTemplateTypeMaterialListingGroupedByMemberXlsx()
        {
            ReportTemplateFieldTypes reportTemplateFieldTypes = new ReportTemplateFieldTypes();
            foreach (int value in ReportTemplateMaterialListingXlsxField.JobNumber.GetValues())
            {
                // The int from GetValues is cast back to the field enum so the extension methods
                // can be called on it.
                ReportTemplateMaterialListingXlsxField field = (ReportTemplateMaterialListingXlsxField)value;
                reportTemplateFieldTypes.Add(
                    (int)field,
                    field.GetFriendlyName(),
                    field.IsVisible(SteelDetailerReportTemplateTypeKey.MaterialListingGroupedByMemberXlsx),
                    field.GetHeader());
            }

            ReportTemplateOptionTypes reportTemplateOptionTypes = new ReportTemplateOptionTypes();
            // Enum.GetValues returns every defined value of the plain option enum; each gets an
            // empty label, null choices and a default of 0 from its extensions.
            Array values2 = Enum.GetValues(typeof(ReportTemplateMaterialListingXlsxOption));
            foreach (ReportTemplateMaterialListingXlsxOption value2 in values2)
                reportTemplateOptionTypes.Add((int)value2, value2.GetFriendlyName(), value2.GetDisplayValueItems(), value2.GetDefaultValue());

            SteelDetailerReportTemplateTypeKey key = SteelDetailerReportTemplateTypeKey.MaterialListingGroupedByMemberXlsx;
            // The key's name, extension and filter come from
            // SteelDetailerReportTemplateTypeKeyExtensions. For this key that is the
            // bill-of-material prefix plus the grouped-by-member text, the extension XLSX and the
            // Excel workbook filter.
            return new ReportTemplateType((int)key, key.GetFriendlyName(), key.GetExtension(), key.GetFileFilter(), reportTemplateFieldTypes, reportTemplateOptionTypes);
        }

        public static ReportTemplateType GetReportTemplateTypeMaterialListingShippingSummaryXlsx()
        {
            ReportTemplateFieldTypes reportTemplateFieldTypes = new ReportTemplateFieldTypes();
            // Passing true adds Section as a 35th column; this is the only builder that does so.
            foreach (int value in ReportTemplateMaterialListingXlsxField.JobNumber.GetValues(true))
            {
                ReportTemplateMaterialListingXlsxField field = (ReportTemplateMaterialListingXlsxField)value;
                reportTemplateFieldTypes.Add(
                    (int)field,
                    field.GetFriendlyName(),
                    field.IsVisible(SteelDetailerReportTemplateTypeKey.MaterialListingShippingSummaryXlsx),
                    field.GetHeader());
            }

            ReportTemplateOptionTypes reportTemplateOptionTypes = new ReportTemplateOptionTypes();
            Array values2 = Enum.GetValues(typeof(ReportTemplateMaterialListingXlsxOption));
            foreach (ReportTemplateMaterialListingXlsxOption value2 in values2)
                reportTemplateOptionTypes.Add((int)value2, value2.GetFriendlyName(), value2.GetDisplayValueItems(), value2.GetDefaultValue());

            SteelDetailerReportTemplateTypeKey key = SteelDetailerReportTemplateTypeKey.MaterialListingShippingSummaryXlsx;
            return new ReportTemplateType((int)key, key.GetFriendlyName(), key.GetExtension(), key.GetFileFilter(), reportTemplateFieldTypes, reportTemplateOptionTypes);
        }

        public static ReportTemplateType GetReportTemplateTypeMaterialListingSectionSummaryXlsx()
        {
            ReportTemplateFieldTypes reportTemplateFieldTypes = new ReportTemplateFieldTypes();
            // Under the section-summary key TotalLength starts visible and GrossMass starts
            // hidden, the reverse of the other three builders.
            foreach (int value in ReportTemplateMaterialListingXlsxField.JobNumber.GetValues())
            {
                ReportTemplateMaterialListingXlsxField field = (ReportTemplateMaterialListingXlsxField)value;
                reportTemplateFieldTypes.Add(
                    (int)field,
                    field.GetFriendlyName(),
                    field.IsVisible(SteelDetailerReportTemplateTypeKey.MaterialListingSectionSummaryXlsx),
                    field.GetHeader());
            }

            ReportTemplateOptionTypes reportTemplateOptionTypes = new ReportTemplateOptionTypes();
            Array values2 = Enum.GetValues(typeof(ReportTemplateMaterialListingXlsxOption));
            foreach (ReportTemplateMaterialListingXlsxOption value2 in values2)
                reportTemplateOptionTypes.Add((int)value2, value2.GetFriendlyName(), value2.GetDisplayValueItems(), value2.GetDefaultValue());

            SteelDetailerReportTemplateTypeKey key = SteelDetailerReportTemplateTypeKey.MaterialListingSectionSummaryXlsx;
            return new ReportTemplateType((int)key, key.GetFriendlyName(), key.GetExtension(), key.GetFileFilter(), reportTemplateFieldTypes, reportTemplateOptionTypes);
        }

        public static ReportTemplateType GetReportTemplateTypeMaterialListingComponentSummaryXlsx()
        {
            ReportTemplateFieldTypes reportTemplateFieldTypes = new ReportTemplateFieldTypes();
            foreach (int value in ReportTemplateMaterialListingXlsxField.JobNumber.GetValues())
            {
                ReportTemplateMaterialListingXlsxField field = (ReportTemplateMaterialListingXlsxField)value;
                reportTemplateFieldTypes.Add(
                    (int)field,
                    field.GetFriendlyName(),
                    field.IsVisible(SteelDetailerReportTemplateTypeKey.MaterialListingComponentSummaryXlsx),
                    field.GetHeader());
            }

            ReportTemplateOptionTypes reportTemplateOptionTypes = new ReportTemplateOptionTypes();
            // Only this builder reads the component-summary option enum. Its include options get
            // no/yes choices with a default of 1, and any other value of that enum gets an empty
            // label, null choices and a default of 0.
            Array values2 = Enum.GetValues(typeof(ReportTemplateMaterialListingComponentSummaryXlsxOption));
            foreach (ReportTemplateMaterialListingComponentSummaryXlsxOption value2 in values2)
                reportTemplateOptionTypes.Add((int)value2, value2.GetFriendlyName(), value2.GetDisplayValueItems(), value2.GetDefaultValue());

            SteelDetailerReportTemplateTypeKey key = SteelDetailerReportTemplateTypeKey.MaterialListingComponentSummaryXlsx;
            // The id, name, extension and filter all come from the component-summary key, in the
            // same way as in the other builders.
            return new ReportTemplateType((int)key, key.GetFriendlyName(), key.GetExtension(), key.GetFileFilter(), reportTemplateFieldTypes, reportTemplateOptionTypes);
        }
    }
}
