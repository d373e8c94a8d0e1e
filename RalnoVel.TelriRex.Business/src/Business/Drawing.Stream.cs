/*
 * Writes a drawing's own values and its revisions to an .drawing file, and reads such a file back
 * into a drawing of a job. On export, DrawingStreamWrapper wraps the drawing and writes it through
 * a MemoryStreamWriter, and the bytes go to the file. On import, a wrapper made for the job reads
 * the file, and the drawing it settles on comes back unsaved. The IStreamable members are the
 * drawing's side of that exchange: WriteFields on export, and LoadField and GetChild as fields and
 * revision children are read back. Every field is tagged with a StreamFieldId number, so the file
 * format depends on those numbers and on the value type written for each one.
 */
using System;
using System.IO;
using System.Linq;
using Dravidor.Business;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The drawing's data as a stream (DrawingStreamWrapper): exported to a file of its own and
    /// imported again into the same drawing, or, with its revisions, into a new drawing of a job
    /// when that drawing no longer exists. Its model and related files stay out of the stream.
    /// </summary>
    public partial class Drawing : IStreamable
    {
        /// <summary>The extension of an exported drawing's file.</summary>
        public const string EXPORT_FILE_EXTENSION = ".drawing";

        /// <summary>
        /// Writes the drawing to a file named by its number in the folder; returns the file's path.
        /// </summary>
        public string ExportToFile(string folder)
        {
            // The whole stream is built in memory first, then written to disk in one call.
            var writer = new MemoryStreamWriter();
            DrawingStreamWrapper.NewDrawingStreamWrapper(this).WriteFields(writer);
            // Every character not allowed in a file name becomes '_', then the ends are trimmed.
            // Example: the number "A/12 " becomes "A_12".
            string name = new string(m_number.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray()).Trim();
            // A number that leaves nothing after cleaning falls back to the drawing's id as the
            // file name. A file already at that path is overwritten.
            string path = Path.Combine(folder, (name == string.Empty ? m_id.ToString() : name) + EXPORT_FILE_EXTENSION);
            File.WriteAllBytes(path, writer.GetBytes());
            return path;
        }

        /// <summary>
        /// The drawing of an exported file, with the file's values, not yet saved: the drawing
        /// itself when it still exists, else a new drawing of the job.
        /// </summary>
        public static Drawing ImportFromFile(Job job, string fileName)
        {
            // The wrapper is made from the job, not from a drawing, because which drawing gets the
            // values is decided only while the file is read.
            var wrapper = DrawingStreamWrapper.NewDrawingStreamWrapper(job);
            using (var reader = new MemoryStreamReader())
            {
                // The whole file is read into memory before parsing begins.
                reader.SetMemoryStream(new BinaryReader(new MemoryStream(File.ReadAllBytes(fileName))));
                reader.Read(wrapper);
            }
            // Returns whichever drawing the wrapper chose while reading. Nothing here saves it.
            return wrapper.Drawing;
        }

        /// <summary>
        /// These numbers are written to files, so existing members keep their numbers.
        /// </summary>
        private enum StreamFieldId
        {
            /// <summary>
            /// Number is 1 and each member after it is one more, counted implicitly. A new field
            /// must therefore go at the end. Inserting or reordering members would renumber every
            /// later field, and existing files would load into the wrong properties.
            /// </summary>
            Number = 1, AlternativeNumber, Category, IsCustomTitle1, Title1, IsCustomTitle2, Title2, Title3, Title4,
            SheetNumber, SheetTotal, DrawingTypeId, ScaleFactor, OverrideScaleDisplay, ScaleDisplay,
            FolderType, Folder, BorderPath, Classification, Client, Comment, Description, Identifier, Label,
            MultilineText, Remark, Subject, WorkflowStatus, Tags, Notes,
            DrawnBy, DrawnDate, DrawnCertification, DrawnSignature,
            CheckedBy, HasCheckedDate, CheckedDate, CheckedCertification, CheckedSignature,
            ApprovedBy, HasApprovedDate, ApprovedDate, ApprovedCertification, ApprovedSignature,
            DesignedBy, HasDesignedDate, DesignedDate, DesignedCertification, DesignedSignature,
            VerifiedBy, HasVerifiedDate, VerifiedDate, VerifiedCertification, VerifiedSignature,
            DirectedBy, HasDirectedDate, DirectedDate, DirectedCertification, DirectedSignature,
            AuthorisedBy, HasAuthorisedDate, AuthorisedDate, AuthorisedCertification, AuthorisedSignature,
        }

        void IStreamable.WriteFields(IStreamWriter writer)
        {
            // Null strings are written as empty strings, so an imported drawing gets "" where the
            // exported one had null.
            void Write(StreamFieldId id, string value) => writer.WriteField((int)id, value ?? string.Empty);
            Write(StreamFieldId.Number, m_number);
            Write(StreamFieldId.AlternativeNumber, m_alternativeNumber);
            Write(StreamFieldId.Category, m_category);
            // Booleans, ints, Guids, doubles and DateTimes use the typed WriteField overloads.
            // LoadField unboxes each id to one exact type, so the type written for an id has to
            // match the cast used there, or reading throws InvalidCastException.
            writer.WriteField((int)StreamFieldId.IsCustomTitle1, m_isCustomTitle1);
            Write(StreamFieldId.Title1, m_title1);
            writer.WriteField((int)StreamFieldId.IsCustomTitle2, m_isCustomTitle2);
            Write(StreamFieldId.Title2, m_title2);
            Write(StreamFieldId.Title3, m_title3);
            Write(StreamFieldId.Title4, m_title4);
            writer.WriteField((int)StreamFieldId.SheetNumber, m_sheetNumber);
            writer.WriteField((int)StreamFieldId.SheetTotal, m_sheetTotal);
            writer.WriteField((int)StreamFieldId.DrawingTypeId, m_drawingTypeId);
            writer.WriteField((int)StreamFieldId.ScaleFactor, m_scaleFactor);
            writer.WriteField((int)StreamFieldId.OverrideScaleDisplay, m_overrideScaleDisplay);
            Write(StreamFieldId.ScaleDisplay, m_scaleDisplay);
            // The enum is written as its int value and read back as an int before being cast at
            // 339. The numbers of the enum's members therefore end up in files.
            writer.WriteField((int)StreamFieldId.FolderType, (int)m_folderType);
            Write(StreamFieldId.Folder, m_folder);
            Write(StreamFieldId.BorderPath, m_borderPath);
            Write(StreamFieldId.Classification, m_classification);
            Write(StreamFieldId.Client, m_client);
            Write(StreamFieldId.Comment, m_comment);
            Write(StreamFieldId.Description, m_description);
            Write(StreamFieldId.Identifier, m_identifier);
            Write(StreamFieldId.Label, m_label);
            Write(StreamFieldId.MultilineText, m_multilineText);
            Write(StreamFieldId.Remark, m_remark);
            Write(StreamFieldId.Subject, m_subject);
            Write(StreamFieldId.WorkflowStatus, m_workflowStatus);
            Write(StreamFieldId.Tags, m_tags);
            Write(StreamFieldId.Notes, m_notes);
            Write(StreamFieldId.DrawnBy, m_drawnBy);
            // Drawn has no HasDate flag, unlike the other signers, so its date is always written.
            writer.WriteField((int)StreamFieldId.DrawnDate, m_drawnDate);
            Write(StreamFieldId.DrawnCertification, m_drawnCertification);
            Write(StreamFieldId.DrawnSignature, m_drawnSignature);
            Write(StreamFieldId.CheckedBy, m_checkedBy);
            writer.WriteField((int)StreamFieldId.HasCheckedDate, m_hasCheckedDate);
            // The date is written even when its Has flag is false, so the flag and the date travel
            // as separate fields.
            writer.WriteField((int)StreamFieldId.CheckedDate, m_checkedDate);
            Write(StreamFieldId.CheckedCertification, m_checkedCertification);
            Write(StreamFieldId.CheckedSignature, m_checkedSignature);
            Write(StreamFieldId.ApprovedBy, m_approvedBy);
            writer.WriteField((int)StreamFieldId.HasApprovedDate, m_hasApprovedDate);
            writer.WriteField((int)StreamFieldId.ApprovedDate, m_approvedDate);
            Write(StreamFieldId.ApprovedCertification, m_approvedCertification);
            Write(StreamFieldId.ApprovedSignature, m_approvedSignature);
            Write(StreamFieldId.DesignedBy, m_designedBy);
            writer.WriteField((int)StreamFieldId.HasDesignedDate, m_hasDesignedDate);
            writer.WriteField((int)StreamFieldId.DesignedDate, m_designedDate);
            Write(StreamFieldId.DesignedCertification, m_designedCertification);
            Write(StreamFieldId.DesignedSignature, m_designedSignature);
            Write(StreamFieldId.VerifiedBy, m_verifiedBy);
            writer.WriteField((int)StreamFieldId.HasVerifiedDate, m_hasVerifiedDate);
            writer.WriteField((int)StreamFieldId.VerifiedDate, m_verifiedDate);
            Write(StreamFieldId.VerifiedCertification, m_verifiedCertification);
            Write(StreamFieldId.VerifiedSignature, m_verifiedSignature);
            Write(StreamFieldId.DirectedBy, m_directedBy);
            writer.WriteField((int)StreamFieldId.HasDirectedDate, m_hasDirectedDate);
            writer.WriteField((int)StreamFieldId.DirectedDate, m_directedDate);
            Write(StreamFieldId.DirectedCertification, m_directedCertification);
            Write(StreamFieldId.DirectedSignature, m_directedSignature);
            Write(StreamFieldId.AuthorisedBy, m_authorisedBy);
            writer.WriteField((int)StreamFieldId.HasAuthorisedDate, m_hasAuthorisedDate);
            writer.WriteField((int)StreamFieldId.AuthorisedDate, m_authorisedDate);
            Write(StreamFieldId.AuthorisedCertification, m_authorisedCertification);
            Write(StreamFieldId.AuthorisedSignature, m_authorisedSignature);
            // Revisions come after all the drawing's fields, each as a child tagged
            // REVISION_CHILD_ID and written by its own WriteFields.
            foreach (IStreamable revision in Revisions)
                writer.WriteChild(REVISION_CHILD_ID, revision);
        }

        /// <summary>
        /// Stored in files with every revision child and checked again in GetChild, so this value
        /// has to stay the same.
        /// </summary>
        private const int REVISION_CHILD_ID = 1;

        /// <summary>
        /// The drawing keeps no per-read state, so the controller handed back is null, and the
        /// members below ignore it.
        /// </summary>
        object IStreamable.BeginReadValues() { return null; }

        /// <summary>
        /// The values go through the properties, as if typed in, except the folder and its type,
        /// which are taken as they were.
        /// </summary>
        void IStreamable.LoadField(object readController, int fieldId, object value)
        {
            // There is no default case, so a field id this code does not know is skipped, and the
            // rest of the file still loads.
            switch ((StreamFieldId)fieldId)
            {
                case StreamFieldId.Number: Number = (string)value; break;
                case StreamFieldId.AlternativeNumber: AlternativeNumber = (string)value; break;
                case StreamFieldId.Category: Category = (string)value; break;
                case StreamFieldId.IsCustomTitle1: IsCustomTitle1 = (bool)value; break;
                case StreamFieldId.Title1: Title1 = (string)value; break;
                case StreamFieldId.IsCustomTitle2: IsCustomTitle2 = (bool)value; break;
                case StreamFieldId.Title2: Title2 = (string)value; break;
                case StreamFieldId.Title3: Title3 = (string)value; break;
                case StreamFieldId.Title4: Title4 = (string)value; break;
                // The boxed value is unboxed to exactly int. A value stored as any other numeric
                // type would throw here.
                case StreamFieldId.SheetNumber: SheetNumber = (int)value; break;
                case StreamFieldId.SheetTotal: SheetTotal = (int)value; break;
                case StreamFieldId.DrawingTypeId: DrawingTypeId = (Guid)value; break;
                case StreamFieldId.ScaleFactor: ScaleFactor = (double)value; break;
                case StreamFieldId.OverrideScaleDisplay: OverrideScaleDisplay = (bool)value; break;
                case StreamFieldId.ScaleDisplay: ScaleDisplay = (string)value; break;
                case StreamFieldId.FolderType:
                    // Unboxed as int first, because it was written as an int. Only then is it cast
                    // to the enum.
                    var folderType = (FolderTypeAPJ)(int)value;
                    this.LoadField(ref m_folderType, folderType);
                    break;
                // The value is passed on uncast, unlike the other string fields.
                case StreamFieldId.Folder: this.LoadField(ref m_folder, value); break;
                case StreamFieldId.BorderPath: BorderPath = (string)value; break;
                case StreamFieldId.Classification: Classification = (string)value; break;
                case StreamFieldId.Client: Client = (string)value; break;
                case StreamFieldId.Comment: Comment = (string)value; break;
                case StreamFieldId.Description: Description = (string)value; break;
                case StreamFieldId.Identifier: Identifier = (string)value; break;
                case StreamFieldId.Label: Label = (string)value; break;
                case StreamFieldId.MultilineText: MultilineText = (string)value; break;
                case StreamFieldId.Remark: Remark = (string)value; break;
                case StreamFieldId.Subject: Subject = (string)value; break;
                case StreamFieldId.WorkflowStatus: WorkflowStatus = (string)value; break;
                case StreamFieldId.Tags: Tags = (string)value; break;
                case StreamFieldId.Notes: Notes = (string)value; break;
                case StreamFieldId.DrawnBy: DrawnBy = (string)value; break;
                case StreamFieldId.DrawnDate: DrawnDate = (DateTime)value; break;
                case StreamFieldId.DrawnCertification: DrawnCertification = (string)value; break;
                case StreamFieldId.DrawnSignature: DrawnSignature = (string)value; break;
                case StreamFieldId.CheckedBy: CheckedBy = (string)value; break;
                case StreamFieldId.HasCheckedDate: HasCheckedDate = (bool)value; break;
                case StreamFieldId.CheckedDate: CheckedDate = (DateTime)value; break;
                case StreamFieldId.CheckedCertification: CheckedCertification = (string)value; break;
                case StreamFieldId.CheckedSignature: CheckedSignature = (string)value; break;
                case StreamFieldId.ApprovedBy: ApprovedBy = (string)value; break;
                case StreamFieldId.HasApprovedDate: HasApprovedDate = (bool)value; break;
                case StreamFieldId.ApprovedDate: ApprovedDate = (DateTime)value; break;
                case StreamFieldId.ApprovedCertification: ApprovedCertification = (string)value; break;
                case StreamFieldId.ApprovedSignature: ApprovedSignature = (string)value; break;
                case StreamFieldId.DesignedBy: DesignedBy = (string)value; break;
                case StreamFieldId.HasDesignedDate: HasDesignedDate = (bool)value; break;
                case StreamFieldId.DesignedDate: DesignedDate = (DateTime)value; break;
                case StreamFieldId.DesignedCertification: DesignedCertification = (string)value; break;
                case StreamFieldId.DesignedSignature: DesignedSignature = (string)value; break;
                case StreamFieldId.VerifiedBy: VerifiedBy = (string)value; break;
                case StreamFieldId.HasVerifiedDate: HasVerifiedDate = (bool)value; break;
                case StreamFieldId.VerifiedDate: VerifiedDate = (DateTime)value; break;
                case StreamFieldId.VerifiedCertification: VerifiedCertification = (string)value; break;
                case StreamFieldId.VerifiedSignature: VerifiedSignature = (string)value; break;
                case StreamFieldId.DirectedBy: DirectedBy = (string)value; break;
                case StreamFieldId.HasDirectedDate: HasDirectedDate = (bool)value; break;
                case StreamFieldId.DirectedDate: DirectedDate = (DateTime)value; break;
                case StreamFieldId.DirectedCertification: DirectedCertification = (string)value; break;
                case StreamFieldId.DirectedSignature: DirectedSignature = (string)value; break;
                case StreamFieldId.AuthorisedBy: AuthorisedBy = (string)value; break;
                case StreamFieldId.HasAuthorisedDate: HasAuthorisedDate = (bool)value; break;
                case StreamFieldId.AuthorisedDate: AuthorisedDate = (DateTime)value; break;
                case StreamFieldId.AuthorisedCertification: AuthorisedCertification = (string)value; break;
                case StreamFieldId.AuthorisedSignature: AuthorisedSignature = (string)value; break;
            }
        }

        /// <summary>
        /// A drawing that still exists keeps its revisions; a new one takes those of the stream.
        /// </summary>
        IStreamable IStreamable.GetChild(object readController, int childId)
        {
            // Only a new drawing asks Revisions.AddNew for a fresh revision to receive each
            // revision child's values. For any other child id, or for an existing drawing, the
            // result is null.
            if (childId == REVISION_CHILD_ID && IsNew)
                return Revisions.AddNew(null);
            return null;
        }

        /// <summary>
        /// No work remains after reading, since BeginReadValues sets up no state.
        /// </summary>
        void IStreamable.EndReadValues(object readController) { }

        void IStreamable.MarkDirty()
        {
            // Lets stream code mark the drawing as changed through the interface by calling the
            // business object's own MarkDirty.
            MarkDirty();
        }
    }
}
