/*
 * Gives each spreadsheet register column and option its display text and defaults, as extension
 * methods on the enums that name them, so a caller can ask a value directly for its name, header,
 * visibility or choices. The document register columns and the issue register by recipient columns
 * each get a friendly name, a default visibility, a header and a list of all columns as integers.
 * The drawing register options and the document register options each get a name, a list of
 * choices and a default. Names come from StringsBiz and StringsCtb members. A value the switch
 * does not handle falls back to its enum member name, and a document register column first tries a
 * DocumentPropertyTypeEnum member of the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Names, visibility, headers and the offered order of the document register columns. The
    /// document property columns share their names with DocumentPropertyTypeEnum and take its
    /// friendly names; the others are named here.
    /// </summary>
    public static class ReportTemplateDocumentRegisterXlsxFieldExtensions
    {
        public static string GetFriendlyName(this ReportTemplateDocumentRegisterXlsxField value)
        {
            // Returns the fixed name for each column listed here; any other column falls through
            // to the lookups below.
            switch (value)
            {
                case ReportTemplateDocumentRegisterXlsxField.Category: return StringsBiz.Category;
                case ReportTemplateDocumentRegisterXlsxField.Number: return StringsBiz.Number;
                case ReportTemplateDocumentRegisterXlsxField.RevisionCode: return StringsCtb.RevisionCode;
                case ReportTemplateDocumentRegisterXlsxField.RevisionAlternativeCode: return StringsCtb.AlternativeRevisionCode;
                case ReportTemplateDocumentRegisterXlsxField.Title1: return StringsCtb.Title1;
                case ReportTemplateDocumentRegisterXlsxField.Title2: return StringsCtb.Title2;
                case ReportTemplateDocumentRegisterXlsxField.Title3: return StringsCtb.Title3;
                case ReportTemplateDocumentRegisterXlsxField.Title4: return StringsCtb.Title4;
                case ReportTemplateDocumentRegisterXlsxField.Notes: return StringsBiz.Notes;
                case ReportTemplateDocumentRegisterXlsxField.Tags: return StringsBiz.Tags;
                case ReportTemplateDocumentRegisterXlsxField.AlternativeNumber: return StringsCtb.AlternativeNumber;
                case ReportTemplateDocumentRegisterXlsxField.DateArchived: return StringsCtb.DateArchived;
                case ReportTemplateDocumentRegisterXlsxField.RevisionDescription: return StringsCtb.RevisionDescription;
                case ReportTemplateDocumentRegisterXlsxField.RevisionDate: return StringsCtb.RevisionDate;
                case ReportTemplateDocumentRegisterXlsxField.RevisionDateReceived: return StringsCtb.RevisionDateReceived;
                case ReportTemplateDocumentRegisterXlsxField.RevisionStatus: return StringsCtb.RevisionStatus;
                case ReportTemplateDocumentRegisterXlsxField.RevisionFileName: return StringsCtb.RevisionFileName;
                case ReportTemplateDocumentRegisterXlsxField.RevisionNotes: return StringsCtb.RevisionNotes;
                case ReportTemplateDocumentRegisterXlsxField.RevisionTransmittalNumber: return StringsCtb.RevisionTransmittalNumber;
                case ReportTemplateDocumentRegisterXlsxField.RevisionComment: return StringsCtb.RevisionComment;
                case ReportTemplateDocumentRegisterXlsxField.RevisionTags: return StringsCtb.RevisionTags;
                case ReportTemplateDocumentRegisterXlsxField.InTransmittals: return StringsCtb.InTransmittals;
                case ReportTemplateDocumentRegisterXlsxField.RelatedFileCode: return StringsCtb.RelatedFileCode;
                case ReportTemplateDocumentRegisterXlsxField.RelatedFileName: return StringsCtb.RelatedFileName;
                case ReportTemplateDocumentRegisterXlsxField.RelatedFileReviewRequired: return StringsCtb.RelatedFileReviewRequired;
                case ReportTemplateDocumentRegisterXlsxField.OutIssueNumber: return StringsCtb.OutIssueNumber;
                case ReportTemplateDocumentRegisterXlsxField.OutIssueSubject: return StringsCtb.OutIssueSubject;
                case ReportTemplateDocumentRegisterXlsxField.OutIssueRecipients: return StringsCtb.OutIssueRecipients;
                case ReportTemplateDocumentRegisterXlsxField.OutTransmittalNumber: return StringsCtb.OutTransmittalNumber;
                case ReportTemplateDocumentRegisterXlsxField.OutIssueDate: return StringsCtb.OutIssueDate;
                case ReportTemplateDocumentRegisterXlsxField.OutIssueReceiptsConfirmed: return StringsCtb.OutIssueReceiptsConfirmed;
                case ReportTemplateDocumentRegisterXlsxField.OutIssueReceiptsOutstanding: return StringsCtb.OutIssueReceiptsOutstanding;
            }
            DocumentPropertyTypeEnum propertyType;
            // A column not listed above is matched by member name, case-sensitively, against
            // DocumentPropertyTypeEnum and, on a match, takes that property type's friendly name.
            // A property column present in both enums under one name therefore needs no case here.
            if (Enum.TryParse(value.ToString(), out propertyType))
                return propertyType.GetFriendlyName();
            // With no match, the raw member name is shown.
            return value.ToString();
        }

        /// <summary>
        /// Shown by default: the number, the current revision's code, date and status, the
        /// titles and the transmittals it went out in; every other column is offered hidden.
        /// </summary>
        public static bool IsVisible(this ReportTemplateDocumentRegisterXlsxField value)
        {
            switch (value)
            {
                case ReportTemplateDocumentRegisterXlsxField.Number:
                case ReportTemplateDocumentRegisterXlsxField.RevisionCode:
                case ReportTemplateDocumentRegisterXlsxField.Title1:
                case ReportTemplateDocumentRegisterXlsxField.Title2:
                case ReportTemplateDocumentRegisterXlsxField.Title3:
                case ReportTemplateDocumentRegisterXlsxField.Title4:
                case ReportTemplateDocumentRegisterXlsxField.RevisionDate:
                case ReportTemplateDocumentRegisterXlsxField.RevisionStatus:
                case ReportTemplateDocumentRegisterXlsxField.InTransmittals:
                    return true;
                // Every column not listed falls to the default and is hidden, including any new
                // member added to the enum.
                default:
                    return false;
            }
        }

        public static string GetHeader(this ReportTemplateDocumentRegisterXlsxField value)
        {
            // Four columns get a short header in place of their friendly name; RevisionStatus, for
            // instance, is headed with StringsBiz.Status instead of StringsCtb.RevisionStatus.
            // Every other header, document property columns included, is the same text that
            // GetFriendlyName returns.
            switch (value)
            {
                case ReportTemplateDocumentRegisterXlsxField.AlternativeNumber: return StringsCtb.AltNo;
                case ReportTemplateDocumentRegisterXlsxField.RevisionCode: return StringsCtb.Rev;
                case ReportTemplateDocumentRegisterXlsxField.RevisionAlternativeCode: return StringsCtb.AltRev;
                case ReportTemplateDocumentRegisterXlsxField.RevisionStatus: return StringsBiz.Status;
            }
            return value.GetFriendlyName();
        }

        /// <summary>
        /// The columns in the order they are offered: the document and revision columns first,
        /// then the outgoing issues, the operators and the document properties, each group in
        /// the enum's order. The argument only picks the overload.
        /// </summary>
        public static int[] GetValues(this ReportTemplateDocumentRegisterXlsxField value)
        {
            // The fixed head of the list; its order, not the declaration order of the enum,
            // decides where these columns appear.
            var first = new[]
            {
                ReportTemplateDocumentRegisterXlsxField.Category, ReportTemplateDocumentRegisterXlsxField.Number,
                ReportTemplateDocumentRegisterXlsxField.AlternativeNumber, ReportTemplateDocumentRegisterXlsxField.RevisionCode,
                ReportTemplateDocumentRegisterXlsxField.RevisionAlternativeCode,
                ReportTemplateDocumentRegisterXlsxField.Title1, ReportTemplateDocumentRegisterXlsxField.Title2,
                ReportTemplateDocumentRegisterXlsxField.Title3, ReportTemplateDocumentRegisterXlsxField.Title4,
                ReportTemplateDocumentRegisterXlsxField.Notes, ReportTemplateDocumentRegisterXlsxField.Tags,
                ReportTemplateDocumentRegisterXlsxField.DateArchived,
                ReportTemplateDocumentRegisterXlsxField.RevisionDescription, ReportTemplateDocumentRegisterXlsxField.RevisionDate,
                ReportTemplateDocumentRegisterXlsxField.RevisionDateReceived, ReportTemplateDocumentRegisterXlsxField.RevisionStatus,
                ReportTemplateDocumentRegisterXlsxField.RevisionFileName, ReportTemplateDocumentRegisterXlsxField.RevisionNotes,
                ReportTemplateDocumentRegisterXlsxField.RevisionTransmittalNumber, ReportTemplateDocumentRegisterXlsxField.RevisionComment,
                ReportTemplateDocumentRegisterXlsxField.RevisionTags, ReportTemplateDocumentRegisterXlsxField.InTransmittals,
                ReportTemplateDocumentRegisterXlsxField.RelatedFileCode, ReportTemplateDocumentRegisterXlsxField.RelatedFileName,
                ReportTemplateDocumentRegisterXlsxField.RelatedFileReviewRequired,
            };
            // Each column is kept as its integer value, which is what the method returns.
            var values = new List<int>(first.Select(f => (int)f));
            // Every enum value not already in the list is appended after the fixed head, in the
            // order Enum.GetValues returns, ascending by value. The Contains check keeps each
            // integer once, so a member named in the head, or one sharing a value with an earlier
            // member, is not added twice. For example, if the enum has values 0 to 40, the result
            // holds the 25 head values followed by the other 16 in ascending order.
            foreach (ReportTemplateDocumentRegisterXlsxField f in Enum.GetValues(typeof(ReportTemplateDocumentRegisterXlsxField)))
                if (!values.Contains((int)f))
                    values.Add((int)f);
            return values.ToArray();
        }
    }

    public static class ReportTemplateIssueRegisterByRecipientXlsxFieldExtensions
    {
        /// <summary>
        /// Returns the fixed name for each listed column. An unlisted member falls back to its raw
        /// member name, with no document property lookup as in the document register.
        /// </summary>
        public static string GetFriendlyName(this ReportTemplateIssueRegisterByRecipientXlsxField value)
        {
            switch (value)
            {
                case ReportTemplateIssueRegisterByRecipientXlsxField.ProjectNumber: return StringsCtb.ProjectNumber;
                case ReportTemplateIssueRegisterByRecipientXlsxField.ProjectName: return StringsCtb.ProjectName;
                case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueCategory: return StringsCtb.OutIssueCategory;
                case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueNumber: return StringsCtb.OutIssueNumber;
                case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueDate: return StringsCtb.OutIssueDate;
                case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueSubject: return StringsCtb.OutIssueSubject;
                case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueAdviceMemo: return StringsCtb.OutIssueAdviceMemo;
                case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueEmailMessage: return StringsCtb.OutIssueEmailMessage;
                case ReportTemplateIssueRegisterByRecipientXlsxField.NumberOfTransmittals: return StringsCtb.NumberOfTransmittals;
                case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueAlternativeNumber: return StringsCtb.OutIssueAlternativeNumber;
                case ReportTemplateIssueRegisterByRecipientXlsxField.CompanyName: return StringsCtb.CompanyName;
                case ReportTemplateIssueRegisterByRecipientXlsxField.ContactName: return StringsCtb.ContactName;
                case ReportTemplateIssueRegisterByRecipientXlsxField.Address: return StringsBiz.Address;
                case ReportTemplateIssueRegisterByRecipientXlsxField.Type: return StringsBiz.Type;
                case ReportTemplateIssueRegisterByRecipientXlsxField.EmailToCcBcc: return StringsCtb.EmailToCcBcc;
            }
            return value.ToString();
        }

        /// <summary>The advice memo, the e-mail message and the alternative number are offered hidden.</summary>
        public static bool IsVisible(this ReportTemplateIssueRegisterByRecipientXlsxField value)
        {
            // Unlike the document register, columns here default to visible, so a member added to
            // the enum is shown unless it is added to this list.
            switch (value)
            {
                case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueAdviceMemo:
                case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueEmailMessage:
                case ReportTemplateIssueRegisterByRecipientXlsxField.OutIssueAlternativeNumber:
                    return false;
                default:
                    return true;
            }
        }

        public static string GetHeader(this ReportTemplateIssueRegisterByRecipientXlsxField value)
        {
            // Headers are exactly the friendly names; no column here has a short header.
            return value.GetFriendlyName();
        }

        /// <summary>All the columns in the enum's order; the argument only picks the overload.</summary>
        public static int[] GetValues(this ReportTemplateIssueRegisterByRecipientXlsxField value)
        {
            // Enum.GetValues returns the members ascending by value, duplicates included.
            // Cast<int> unboxes each one, which requires the enum's underlying type to be int.
            return Enum.GetValues(typeof(ReportTemplateIssueRegisterByRecipientXlsxField)).Cast<int>().ToArray();
        }
    }

    /// <summary>
    /// The drawing register options: name, choices (as ints) and default (the first choice).
    /// </summary>
    public static class ReportTemplateDrawingRegisterXlsxOptionExtensions
    {
        /// <summary>
        /// Returns the fixed name for each option, or the raw member name for any other value.
        /// </summary>
        public static string GetFriendlyName(this ReportTemplateDrawingRegisterXlsxOption value)
        {
            switch (value)
            {
                case ReportTemplateDrawingRegisterXlsxOption.RevisionsToShow: return StringsCtb.RevisionsToShow;
                case ReportTemplateDrawingRegisterXlsxOption.TitleDisplayStyle: return StringsCtb.TitleDisplayStyle;
                case ReportTemplateDrawingRegisterXlsxOption.TransmittalDisplayStyle: return StringsCtb.TransmittalDisplayStyle;
                case ReportTemplateDrawingRegisterXlsxOption.DrawingDataDisplayStyle: return StringsCtb.DrawingDataDisplayStyle;
                case ReportTemplateDrawingRegisterXlsxOption.RevisionSortStyle: return StringsCtb.RevisionSortStyle;
            }
            return value.ToString();
        }

        public static DisplayValueItems GetDisplayValueItems(this ReportTemplateDrawingRegisterXlsxOption value)
        {
            // Each option's choices come from the GetList extension for its own type. A default
            // value of that type serves only to select the overload. RevisionsToShow,
            // TitleDisplayStyle, TransmittalDisplayStyle and RevisionSortStyle use the same types
            // as the matching document register options.
            switch (value)
            {
                case ReportTemplateDrawingRegisterXlsxOption.RevisionsToShow: return default(DocumentRevisionsToShow).GetList(true);
                case ReportTemplateDrawingRegisterXlsxOption.TitleDisplayStyle: return default(XlsxTitleDisplayStyle).GetList(true);
                case ReportTemplateDrawingRegisterXlsxOption.TransmittalDisplayStyle: return default(XlsxTransmittalDisplayStyle).GetList(true);
                case ReportTemplateDrawingRegisterXlsxOption.DrawingDataDisplayStyle: return default(DrawingDataDisplayStyle).GetList(true);
                case ReportTemplateDrawingRegisterXlsxOption.RevisionSortStyle: return default(RevisionSortStyle).GetList(true);
            }
            // An option without a case gets an empty list rather than null.
            return new DisplayValueItems();
        }

        public static int GetDefaultValue(this ReportTemplateDrawingRegisterXlsxOption value)
        {
            // Returns 0 for every option, whatever the value passed, including options not handled
            // above.
            return 0;
        }
    }

    /// <summary>
    /// The document register options: name, choices (as ints) and default (the first choice).
    /// </summary>
    public static class ReportTemplateDocumentRegisterXlsxOptionExtensions
    {
        /// <summary>
        /// Follows the drawing register names, with the two file name styles and
        /// DocumentDataDisplayStyle in place of the drawing data style.
        /// </summary>
        public static string GetFriendlyName(this ReportTemplateDocumentRegisterXlsxOption value)
        {
            switch (value)
            {
                case ReportTemplateDocumentRegisterXlsxOption.RevisionsToShow: return StringsCtb.RevisionsToShow;
                case ReportTemplateDocumentRegisterXlsxOption.TitleDisplayStyle: return StringsCtb.TitleDisplayStyle;
                case ReportTemplateDocumentRegisterXlsxOption.TransmittalDisplayStyle: return StringsCtb.TransmittalDisplayStyle;
                case ReportTemplateDocumentRegisterXlsxOption.RevisionFileNameDisplayStyle: return StringsCtb.RevisionFileNameDisplayStyle;
                case ReportTemplateDocumentRegisterXlsxOption.RelatedFileNameDisplayStyle: return StringsCtb.RelatedFileNameDisplayStyle;
                case ReportTemplateDocumentRegisterXlsxOption.DocumentDataDisplayStyle: return StringsCtb.DocumentDataDisplayStyle;
                case ReportTemplateDocumentRegisterXlsxOption.RevisionSortStyle: return StringsCtb.RevisionSortStyle;
            }
            return value.ToString();
        }

        public static DisplayValueItems GetDisplayValueItems(this ReportTemplateDocumentRegisterXlsxOption value)
        {
            // RevisionFileNameDisplayStyle and RelatedFileNameDisplayStyle share one case and so
            // offer the same FileNameDisplayStyle choices. DocumentDataDisplayStyle takes the
            // place of the drawing register's DrawingDataDisplayStyle.
            switch (value)
            {
                case ReportTemplateDocumentRegisterXlsxOption.RevisionsToShow: return default(DocumentRevisionsToShow).GetList(true);
                case ReportTemplateDocumentRegisterXlsxOption.TitleDisplayStyle: return default(XlsxTitleDisplayStyle).GetList(true);
                case ReportTemplateDocumentRegisterXlsxOption.TransmittalDisplayStyle: return default(XlsxTransmittalDisplayStyle).GetList(true);
                case ReportTemplateDocumentRegisterXlsxOption.RevisionFileNameDisplayStyle:
                case ReportTemplateDocumentRegisterXlsxOption.RelatedFileNameDisplayStyle: return default(FileNameDisplayStyle).GetList(true);
                case ReportTemplateDocumentRegisterXlsxOption.DocumentDataDisplayStyle: return default(DocumentDataDisplayStyle).GetList(true);
                case ReportTemplateDocumentRegisterXlsxOption.RevisionSortStyle: return default(RevisionSortStyle).GetList(true);
            }
            // Unhandled options get an empty list.
            return new DisplayValueItems();
        }

        public static int GetDefaultValue(this ReportTemplateDocumentRegisterXlsxOption value)
        {
            // As in the drawing register, every option defaults to 0, independent of the option
            // passed.
            return 0;
        }
    }
}
