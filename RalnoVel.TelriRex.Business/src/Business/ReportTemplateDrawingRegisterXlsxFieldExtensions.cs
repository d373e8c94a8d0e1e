/*
 * Describes the drawing-register workbook fields for display: a long name for pickers, a short
 * column header, whether a field is shown by default, and a fixed list of field values. Most names
 * come from resource strings. The free-form drawing fields take their names from
 * Configuration.Instance, read on every call, so they follow whatever the configuration holds at
 * that moment. GetHeader falls back to GetFriendlyName for every field without a short header, so
 * the two stay consistent.
 */
namespace RalnoVel.TelriRex.Business
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dravidor.Cooperative.Business;
    using Dravidor.Business;
    using Dravidor.Business.Csla;

    public static class ReportTemplateDrawingRegisterXlsxFieldExtensions
    {
        /// <summary>
        /// Combined names such as job number come from the static fields at the end of the class;
        /// any value not listed falls to StringsBiz.NoneBrackets.
        /// </summary>
        public static String GetFriendlyName(this ReportTemplateDrawingRegisterXlsxField value)
        {
            var config = Configuration.Instance;

            switch (value)
            {
                case ReportTemplateDrawingRegisterXlsxField.JobNumber:
                    return JOB_NUMBER;
                case ReportTemplateDrawingRegisterXlsxField.JobName:
                    return JOB_NAME;
                case ReportTemplateDrawingRegisterXlsxField.Category:
                    return StringsBiz.Category;
                case ReportTemplateDrawingRegisterXlsxField.Number:
                    return StringsBiz.Number;
                case ReportTemplateDrawingRegisterXlsxField.AlternativeNumber:
                    return StringsCtb.AlternativeNumber;
                case ReportTemplateDrawingRegisterXlsxField.RevisionCode:
                    return StringsCtb.RevisionCode;
                case ReportTemplateDrawingRegisterXlsxField.RevisionAlternativeCode:
                    return StringsCtb.AlternativeRevisionCode;
                case ReportTemplateDrawingRegisterXlsxField.Title1:
                    return StringsCtb.Title1;
                case ReportTemplateDrawingRegisterXlsxField.Title2:
                    return StringsCtb.Title2;
                case ReportTemplateDrawingRegisterXlsxField.Title3:
                    return StringsCtb.Title3;
                case ReportTemplateDrawingRegisterXlsxField.Title4:
                    return StringsCtb.Title4;
                case ReportTemplateDrawingRegisterXlsxField.DrawnBy:
                    return StringsCtb.DrawnBy;
                case ReportTemplateDrawingRegisterXlsxField.CheckedBy:
                    return StringsCtb.CheckedBy;
                case ReportTemplateDrawingRegisterXlsxField.Notes:
                    return StringsBiz.Notes;
                case ReportTemplateDrawingRegisterXlsxField.RevisionDescription:
                    return REVISION_DESCRIPTION;
                case ReportTemplateDrawingRegisterXlsxField.RevisionDate:
                    return StringsCtb.RevisionDate;
                case ReportTemplateDrawingRegisterXlsxField.RevisionStatus:
                    return StringsCtb.RevisionStatus;
                case ReportTemplateDrawingRegisterXlsxField.RevisionNotes:
                    return REVISION_NOTES;
                case ReportTemplateDrawingRegisterXlsxField.Transmittals:
                    return StringsCtb.Transmittals;
                case ReportTemplateDrawingRegisterXlsxField.Classification:
                    return config.DrawingClassificationDisplayNameValue;
                case ReportTemplateDrawingRegisterXlsxField.Client:
                    return config.DrawingClientDisplayNameValue;
                case ReportTemplateDrawingRegisterXlsxField.Comment:
                    return config.DrawingCommentDisplayNameValue;
                case ReportTemplateDrawingRegisterXlsxField.Description:
                    return config.DrawingDescriptionDisplayNameValue;
                case ReportTemplateDrawingRegisterXlsxField.Identifier:
                    return config.DrawingIdentifierDisplayNameValue;
                case ReportTemplateDrawingRegisterXlsxField.Label:
                    return config.DrawingLabelDisplayNameValue;
                case ReportTemplateDrawingRegisterXlsxField.MultilineText:
                    return config.DrawingMultilineTextDisplayNameValue;
                case ReportTemplateDrawingRegisterXlsxField.Remark:
                    return config.DrawingRemarkDisplayNameValue;
                case ReportTemplateDrawingRegisterXlsxField.Subject:
                    return config.DrawingSubjectDisplayNameValue;
                case ReportTemplateDrawingRegisterXlsxField.WorkflowStatus:
                    return config.DrawingWorkflowStatusDisplayNameValue;
                default:
                    return StringsBiz.NoneBrackets;
            }
        }

        /// <summary>
        /// Returns false for the 21 listed fields. It returns true for every other value, such as
        /// JobName, Number, AlternativeNumber, RevisionCode, Title3, Title4, RevisionStatus and
        /// Transmittals, and for any value not named in the enum.
        /// </summary>
        public static Boolean IsVisible(this ReportTemplateDrawingRegisterXlsxField value)
        {
            switch (value)
            {
                case ReportTemplateDrawingRegisterXlsxField.JobNumber:
                case ReportTemplateDrawingRegisterXlsxField.Title1:
                case ReportTemplateDrawingRegisterXlsxField.Title2:
                case ReportTemplateDrawingRegisterXlsxField.DrawnBy:
                case ReportTemplateDrawingRegisterXlsxField.CheckedBy:
                case ReportTemplateDrawingRegisterXlsxField.Notes:
                case ReportTemplateDrawingRegisterXlsxField.RevisionDescription:
                case ReportTemplateDrawingRegisterXlsxField.RevisionDate:
                case ReportTemplateDrawingRegisterXlsxField.RevisionNotes:
                case ReportTemplateDrawingRegisterXlsxField.Category:
                case ReportTemplateDrawingRegisterXlsxField.RevisionAlternativeCode:
                case ReportTemplateDrawingRegisterXlsxField.Classification:
                case ReportTemplateDrawingRegisterXlsxField.Client:
                case ReportTemplateDrawingRegisterXlsxField.Comment:
                case ReportTemplateDrawingRegisterXlsxField.Description:
                case ReportTemplateDrawingRegisterXlsxField.Identifier:
                case ReportTemplateDrawingRegisterXlsxField.Label:
                case ReportTemplateDrawingRegisterXlsxField.MultilineText:
                case ReportTemplateDrawingRegisterXlsxField.Remark:
                case ReportTemplateDrawingRegisterXlsxField.Subject:
                case ReportTemplateDrawingRegisterXlsxField.WorkflowStatus:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Six fields get a short column header. Every other value, unknown ones included, falls
        /// back to its friendly name, so a configured field name also serves as its header.
        /// </summary>
        public static String GetHeader(this ReportTemplateDrawingRegisterXlsxField value)
        {
            var config = Configuration.Instance;

            switch (value)
            {
                case ReportTemplateDrawingRegisterXlsxField.JobNumber:
                    return StringsScb.JobNo;
                case ReportTemplateDrawingRegisterXlsxField.JobName:
                    return StringsScb.Job;
                case ReportTemplateDrawingRegisterXlsxField.AlternativeNumber:
                    return StringsCtb.AltNo;
                case ReportTemplateDrawingRegisterXlsxField.RevisionCode:
                    return StringsCtb.Rev;
                case ReportTemplateDrawingRegisterXlsxField.RevisionAlternativeCode:
                    return StringsCtb.AltRev;
                case ReportTemplateDrawingRegisterXlsxField.RevisionStatus:
                    return StringsBiz.Status;
            }

            return value.GetFriendlyName();
        }

        /// <summary>
        /// Builds a new array of the same 29 integers, in the same non-ascending order, on every
        /// call. A caller that changes the returned array does not affect the next call.
        /// </summary>
        public static Int32[] GetValues(this ReportTemplateDrawingRegisterXlsxField value)
        {
            var values = new List<Int32>();
            values.Add(0);
            values.Add(1);
            values.Add(15);
            values.Add(2);
            values.Add(4);
            values.Add(3);
            values.Add(18);
            values.Add(5);
            values.Add(6);
            values.Add(16);
            values.Add(17);
            values.Add(7);
            values.Add(8);
            values.Add(9);
            values.Add(10);
            values.Add(11);
            values.Add(12);
            values.Add(13);
            values.Add(14);
            values.Add(30);
            values.Add(31);
            values.Add(32);
            values.Add(33);
            values.Add(34);
            values.Add(35);
            values.Add(36);
            values.Add(37);
            values.Add(38);
            values.Add(39);
            return values.ToArray();
        }

        /// <summary>
        /// Static fields are initialized in textual order, so JOB must stay above the fields that
        /// use it; if it were moved below them, it would still be null when they are built. Each
        /// combined name lower-cases its second word and joins the two with a space.
        /// </summary>
        private static readonly String JOB = StringsScb.Job;
        private static readonly String JOB_NUMBER = JOB + " " + StringsBiz.Number.ToLower();
        private static readonly String JOB_NAME = JOB + " " + StringsBiz.Name.ToLower();
        private static readonly String REVISION_DESCRIPTION = StringsBiz.Revision + " " + StringsBiz.Description.ToLower();
        private static readonly String REVISION_FILE_NAME = StringsBiz.Revision + " " + StringsBiz.FileName.ToLower();
        private static readonly String REVISION_NOTES = StringsBiz.Revision + " " + StringsBiz.Notes.ToLower();
    }
}
