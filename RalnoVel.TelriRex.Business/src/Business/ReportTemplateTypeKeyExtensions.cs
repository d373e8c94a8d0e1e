/*
 * Maps report template type keys to display text, a file extension and a file-dialog filter. All
 * three known keys are XLSX workbooks; any other key gives an empty string from each method.
 */
namespace RalnoVel.TelriRex.Business
{
    using System;

    public static class ReportTemplateTypeKeyExtensions
    {
        /// <summary>
        /// Same as the two-argument overload, without the extension.
        /// </summary>
        public static String GetFriendlyName(this ReportTemplateTypeKey value)
        {
            return GetFriendlyName(value, false);
        }

        /// <summary>
        /// With includeExtension, the name is followed by a space and the extension, so
        /// IssueRegisterByRecipientXlsx gives the issue-register-by-recipient text followed by "
        /// XLSX". Unknown keys return the empty string straight from the switch, so no extension is
        /// added.
        /// </summary>
        public static String GetFriendlyName(this ReportTemplateTypeKey value, Boolean includeExtension)
        {
            var result = (String)null;

            switch (value)
            {
                case ReportTemplateTypeKey.DrawingRegisterXlsx:
                    result = StringsCtb.DrawingRegister;
                    break;
                case ReportTemplateTypeKey.DocumentRegisterXlsx:
                    result = StringsCtb.DocumentRegister;
                    break;
                case ReportTemplateTypeKey.IssueRegisterByRecipientXlsx:
                    result = StringsCtb.IssueRegisterByRecipient;
                    break;
                default:
                    return String.Empty;
            }

            if (includeExtension)
            {
                return result + " " + GetExtension(value);
            }

            return result;
        }

        /// <summary>
        /// Returns the extension in upper case, without a leading dot.
        /// </summary>
        public static String GetExtension(this ReportTemplateTypeKey value)
        {
            switch (value)
            {
                case ReportTemplateTypeKey.DrawingRegisterXlsx:
                case ReportTemplateTypeKey.DocumentRegisterXlsx:
                case ReportTemplateTypeKey.IssueRegisterByRecipientXlsx:
                    return "XLSX";
            }

            return String.Empty;
        }

        /// <summary>
        /// The filter uses the description|pattern form that file dialogs expect.
        /// </summary>
        public static String GetFileFilter(this ReportTemplateTypeKey value)
        {
            switch (value)
            {
                case ReportTemplateTypeKey.DrawingRegisterXlsx:
                case ReportTemplateTypeKey.DocumentRegisterXlsx:
                case ReportTemplateTypeKey.IssueRegisterByRecipientXlsx:
                    return "Excel workbooks (*.xlsx)|*.xlsx";
            }

            return String.Empty;
        }
    }
}
