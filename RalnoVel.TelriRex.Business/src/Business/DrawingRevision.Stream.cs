/*
 * Writes a drawing revision's fields to an IStreamWriter under fixed numeric ids, and reads them
 * back one field at a time through the IStreamable callbacks. WriteFields emits all nineteen
 * fields in enum order. LoadField handles each id on its own, so it does not depend on the order
 * in which the reader delivers the fields. Null strings are written as empty strings, so after a
 * round trip such a field reads back as empty rather than null. The revision keeps no per-read
 * state and has no children: BeginReadValues hands out a null controller, GetChild returns null
 * and EndReadValues does nothing.
 */
using System;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A revision in the stream of its drawing (Drawing.ExportToFile), read back into a new
    /// revision of a new drawing.
    /// </summary>
    public partial class DrawingRevision : IStreamable
    {
        /// <summary>
        /// These numbers are written to files, so existing members keep their numbers.
        /// </summary>
        private enum StreamFieldId
        {
            /// <summary>
            /// Only Construction is numbered explicitly; each later member takes the next number,
            /// so Tender is 2 and Notes is 19. New fields must be appended after Notes, because
            /// inserting one in the middle shifts every later id and breaks files already written.
            /// </summary>
            Construction = 1, Tender, Approval, Preliminary, WorkInProgress, CheckPrint, AsBuilt, IsPublicIssue, IsRedundant,
            AlternativeCode, Status, Description, IssueDrawnBy, IssueCheckedBy, IssueApprovedBy, IssueVerifiedBy, Date, Tags, Notes,
        }

        void IStreamable.WriteFields(IStreamWriter writer)
        {
            writer.WriteField((int)StreamFieldId.Construction, m_construction);
            writer.WriteField((int)StreamFieldId.Tender, m_tender);
            writer.WriteField((int)StreamFieldId.Approval, m_approval);
            writer.WriteField((int)StreamFieldId.Preliminary, m_preliminary);
            writer.WriteField((int)StreamFieldId.WorkInProgress, m_workInProgress);
            // CheckPrint goes out as a byte. The read side unboxes the value with (byte) before
            // casting it to CheckPrint, and unboxing a boxed value of any other type throws
            // InvalidCastException, so both sides must keep using byte.
            writer.WriteField((int)StreamFieldId.CheckPrint, (byte)m_checkPrint);
            writer.WriteField((int)StreamFieldId.AsBuilt, m_asBuilt);
            writer.WriteField((int)StreamFieldId.IsPublicIssue, m_isPublicIssue);
            writer.WriteField((int)StreamFieldId.IsRedundant, m_isRedundant);
            // The ?? string.Empty on every string field means the writer never receives null.
            writer.WriteField((int)StreamFieldId.AlternativeCode, m_alternativeCode ?? string.Empty);
            writer.WriteField((int)StreamFieldId.Status, m_status ?? string.Empty);
            writer.WriteField((int)StreamFieldId.Description, m_description ?? string.Empty);
            writer.WriteField((int)StreamFieldId.IssueDrawnBy, m_issueDrawnBy ?? string.Empty);
            writer.WriteField((int)StreamFieldId.IssueCheckedBy, m_issueCheckedBy ?? string.Empty);
            writer.WriteField((int)StreamFieldId.IssueApprovedBy, m_issueApprovedBy ?? string.Empty);
            writer.WriteField((int)StreamFieldId.IssueVerifiedBy, m_issueVerifiedBy ?? string.Empty);
            writer.WriteField((int)StreamFieldId.Date, m_date);
            writer.WriteField((int)StreamFieldId.Tags, m_tags ?? string.Empty);
            writer.WriteField((int)StreamFieldId.Notes, m_notes ?? string.Empty);
        }

        /// <summary>
        /// This null is the readController that LoadField, GetChild and EndReadValues receive
        /// later; none of them uses it.
        /// </summary>
        object IStreamable.BeginReadValues() { return null; }

        void IStreamable.LoadField(object readController, int fieldId, object value)
        {
            // An id with no matching case falls through without effect, so fields numbered above
            // Notes in a stream are skipped without error.
            switch ((StreamFieldId)fieldId)
            {
                case StreamFieldId.Construction: this.LoadField(ref m_construction, value); break;
                case StreamFieldId.Tender: this.LoadField(ref m_tender, value); break;
                case StreamFieldId.Approval: this.LoadField(ref m_approval, value); break;
                case StreamFieldId.Preliminary: this.LoadField(ref m_preliminary, value); break;
                case StreamFieldId.WorkInProgress: this.LoadField(ref m_workInProgress, value); break;
                // The cast order matters: the boxed value must be unboxed as byte before it is
                // converted to the enum.
                case StreamFieldId.CheckPrint: this.LoadField(ref m_checkPrint, (CheckPrint)(byte)value); break;
                case StreamFieldId.AsBuilt: this.LoadField(ref m_asBuilt, value); break;
                case StreamFieldId.IsPublicIssue: this.LoadField(ref m_isPublicIssue, value); break;
                case StreamFieldId.IsRedundant: this.LoadField(ref m_isRedundant, value); break;
                case StreamFieldId.AlternativeCode: this.LoadField(ref m_alternativeCode, value); break;
                case StreamFieldId.Status: this.LoadField(ref m_status, value); break;
                case StreamFieldId.Description: this.LoadField(ref m_description, value); break;
                case StreamFieldId.IssueDrawnBy: this.LoadField(ref m_issueDrawnBy, value); break;
                case StreamFieldId.IssueCheckedBy: this.LoadField(ref m_issueCheckedBy, value); break;
                case StreamFieldId.IssueApprovedBy: this.LoadField(ref m_issueApprovedBy, value); break;
                case StreamFieldId.IssueVerifiedBy: this.LoadField(ref m_issueVerifiedBy, value); break;
                case StreamFieldId.Date: this.LoadField(ref m_date, value); break;
                case StreamFieldId.Tags: this.LoadField(ref m_tags, value); break;
                case StreamFieldId.Notes: this.LoadField(ref m_notes, value); break;
            }
        }

        /// <summary>
        /// A revision streams no child objects, so null is returned for every childId.
        /// </summary>
        IStreamable IStreamable.GetChild(object readController, int childId) { return null; }

        void IStreamable.EndReadValues(object readController) { }

        void IStreamable.MarkDirty()
        {
            // Inside the class, an unqualified MarkDirty() binds to the class's own member and not
            // to this explicit interface implementation, so the call forwards instead of
            // recursing.
            MarkDirty();
        }
    }
}
