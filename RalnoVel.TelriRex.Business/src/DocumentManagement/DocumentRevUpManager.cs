/*
 * A CSLA business object that holds the sign-off details and options for raising a document to its
 * next revision, and then carries out that rev-up. NewRevUpManager creates it through the data
 * portal, and DataPortal_Create copies in the document's current sign-off fields, its revision
 * code scheme, number, title, folder and file extension. NewRevisionCode and NewFilePath have no
 * backing fields: they are worked out from the scheme and the old revision code on every read. For
 * that reason the NewRevisionType setter raises their change notifications itself. RevUp hands the
 * manager to the document's own RevUp, optionally supersedes the old revision, copies or re-saves
 * the file under the new path, optionally exports a PDF, saves the document, removes the old file
 * and broadcasts a change message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Csla;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// Marked serializable so the CSLA data portal and n-level undo can copy the object's field
    /// state.
    /// </summary>
    [Serializable]
    public class DocumentRevUpManager : CtBusinessBase<DocumentRevUpManager>
    {
        #region Business Methods

        #region Fields

        /// <summary>
        /// Minor is the default, so an unchanged manager bumps the minor part of the revision code.
        /// </summary>
        DocumentRevUpType m_revUpType = DocumentRevUpType.Minor;
        /// <summary>
        /// Kept out of undo snapshots because the scheme comes from the document and is not edited
        /// through this object. NewRevisionCode and NewFilePath both dereference it, so it must be
        /// set by DataPortal_Create before either is read.
        /// </summary>
        [NotUndoable]
        private DocumentRevisionCodeScheme m_revisionCodeScheme;

        string m_checkedBy = String.Empty;
        bool m_hasCheckedDate = false;
        /// <summary>
        /// Each of the six sign-off roles has a name, a flag saying whether its date applies, a
        /// date, a certification and a signature. The dates are held in UTC and start as today's
        /// local midnight converted to UTC. The date getters convert back to local time.
        /// </summary>
        DateTime m_checkedDate = DateTime.Today.ToUniversalTime();
        string m_checkedCertification = String.Empty;
        string m_checkedSignature = String.Empty;

        string m_approvedBy = String.Empty;
        bool m_hasApprovedDate = false;
        DateTime m_approvedDate = DateTime.Today.ToUniversalTime();
        string m_approvedCertification = String.Empty;
        string m_approvedSignature = String.Empty;

        string m_designedBy = String.Empty;
        bool m_hasDesignedDate = false;
        DateTime m_designedDate = DateTime.Today.ToUniversalTime();
        string m_designedCertification = String.Empty;
        string m_designedSignature = String.Empty;

        string m_verifiedBy = String.Empty;
        bool m_hasVerifiedDate = false;
        DateTime m_verifiedDate = DateTime.Today.ToUniversalTime();
        string m_verifiedCertification = String.Empty;
        string m_verifiedSignature = String.Empty;

        string m_directedBy = String.Empty;
        bool m_hasDirectedDate = false;
        DateTime m_directedDate = DateTime.Today.ToUniversalTime();
        string m_directedCertification = String.Empty;
        string m_directedSignature = String.Empty;

        string m_authorisedBy = String.Empty;
        bool m_hasAuthorisedDate = false;
        DateTime m_authorisedDate = DateTime.Today.ToUniversalTime();
        string m_authorisedCertification = String.Empty;
        string m_authorisedSignature = String.Empty;

        /// <summary>
        /// Free-text fields for the new revision. The Status field is cleared whenever the revision
        /// type changes.
        /// </summary>
        string m_description = String.Empty;
        string m_status = String.Empty;
        string m_notes = String.Empty;

        /// <summary>
        /// Default options: no PDF export, and the old revision is superseded unless the caller
        /// turns Supersede off.
        /// </summary>
        bool m_saveAsPdf = false;
        bool m_supersede = true;

        #endregion

        #region Properties
        /// <summary>
        /// Choosing major or minor changes the code and path that will be produced, so the setter
        /// also refreshes the properties that depend on it.
        /// </summary>
        public DocumentRevUpType NewRevisionType
        {
            get { return GetProperty(NewRevisionTypeProperty, m_revUpType); }
            set 
            { 
                SetProperty(NewRevisionTypeProperty, ref m_revUpType, value);
                // When Status is non-empty, clearing it through the property raises its own
                // notification. When it is already empty, the notification is raised by hand, so
                // bound views refresh Status in both cases.
                if (m_status != String.Empty)
                    Status = String.Empty;
                else
                    OnPropertyChanged(StatusProperty);
                // NewRevisionCode and NewFilePath are read-only computed values, so nothing else
                // would tell listeners that they changed.
                OnPropertyChanged(NewRevisionCodeProperty);
                OnPropertyChanged(NewFilePathProperty);
            }
        }
        public static readonly PropertyInfo<DocumentRevUpType> NewRevisionTypeProperty = RP<DocumentRevUpType>(p => p.NewRevisionType, StringsCtb.NewRevisionType);

        /// <summary>
        /// Names are limited to 20 characters by the data annotation. Certifications allow 50
        /// characters.
        /// </summary>
        [StringLength(20)]
        public string CheckedBy
        {
            get { return GetProperty(CheckedByProperty, m_checkedBy); }
            set 
            { 
                // Returns early when the value is unchanged, so assigning the same name leaves the
                // object untouched.
                if (m_checkedBy == value) return;
                SetProperty(CheckedByProperty, ref m_checkedBy, value);
            }
        }
        public static readonly PropertyInfo<string> CheckedByProperty = RP<string>(p => p.CheckedBy, StringsCtb.CheckedBy);

        /// <summary>
        /// Toggling the flag also raises a change for CheckedDate, so anything bound to the date,
        /// such as its enabled state, refreshes with it.
        /// </summary>
        public bool HasCheckedDate
        {
            get { return GetProperty(HasCheckedDateProperty, m_hasCheckedDate); }
            set
            {
                if (m_hasCheckedDate == value) return;
                SetProperty(HasCheckedDateProperty, ref m_hasCheckedDate, value);
                OnPropertyChanged(CheckedDateProperty);
            }
        }
        public static readonly PropertyInfo<bool> HasCheckedDateProperty = RP<bool>(p => p.HasCheckedDate, StringsCtb.CheckedDate);

        /// <summary>
        /// The getter reads the UTC field directly and converts it to local time; the setter
        /// converts back before storing. For example, at UTC+2 a local 10:00 is stored as 08:00 UTC
        /// and read back as 10:00.
        /// </summary>
        [RangeDateAttribute]
        public DateTime CheckedDate
        {
            get { return m_checkedDate.ToLocalTime(); }
            set
            {
                SetProperty(CheckedDateProperty, ref m_checkedDate, value.ToUniversalTime());
            }
        }
        public static readonly PropertyInfo<DateTime> CheckedDateProperty = RP<DateTime>(p => p.CheckedDate, StringsCtb.CheckedDate);

        [StringLength(50)]
        public string CheckedCertification
        {
            get { return GetProperty(CheckedCertificationProperty, m_checkedCertification); }
            set { SetProperty(CheckedCertificationProperty, ref m_checkedCertification, value); }
        }
        public static readonly PropertyInfo<string> CheckedCertificationProperty = RP<string>(p => p.CheckedCertification, StringsCtb.CheckedCertification);

        public string CheckedSignature
        {
            get { return GetProperty(CheckedSignatureProperty, m_checkedSignature); }
            set { SetProperty(CheckedSignatureProperty, ref m_checkedSignature, value); }
        }
        public static readonly PropertyInfo<string> CheckedSignatureProperty = RP<string>(p => p.CheckedSignature, StringsCtb.CheckedSignature);

        /// <summary>
        /// Same pattern as the checked fields: a name with an unchanged-value guard, a date flag, a
        /// UTC-backed date, a certification and a signature.
        /// </summary>
        [StringLength(20)]
        public string ApprovedBy
        {
            get { return GetProperty(ApprovedByProperty, m_approvedBy); }
            set
            {
                if (m_approvedBy == value) return;
                SetProperty(ApprovedByProperty, ref m_approvedBy, value);
            }
        }
        public static readonly PropertyInfo<string> ApprovedByProperty = RP<string>(p => p.ApprovedBy, StringsCtb.ApprovedBy);

        /// <summary>
        /// Unlike HasCheckedDate, this setter raises no extra notification for the date property.
        /// </summary>
        public bool HasApprovedDate
        {
            get { return GetProperty(HasApprovedDateProperty, m_hasApprovedDate); }
            set { SetProperty(HasApprovedDateProperty, ref m_hasApprovedDate, value); }
        }
        public static readonly PropertyInfo<bool> HasApprovedDateProperty = RP<bool>(p => p.HasApprovedDate, StringsCtb.ApprovedDate);

        [RangeDateAttribute]
        public DateTime ApprovedDate
        {
            get { return m_approvedDate.ToLocalTime(); }
            set
            {
                SetProperty(ApprovedDateProperty, ref m_approvedDate, value.ToUniversalTime());
            }
        }
        public static readonly PropertyInfo<DateTime> ApprovedDateProperty = RP<DateTime>(p => p.ApprovedDate, StringsCtb.ApprovedDate);

        [StringLength(50)]
        public string ApprovedCertification
        {
            get { return GetProperty(ApprovedCertificationProperty, m_approvedCertification); }
            set { SetProperty(ApprovedCertificationProperty, ref m_approvedCertification, value); }
        }
        public static readonly PropertyInfo<string> ApprovedCertificationProperty = RP<string>(p => p.ApprovedCertification, StringsCtb.ApprovedCertification);

        public string ApprovedSignature
        {
            get { return GetProperty(ApprovedSignatureProperty, m_approvedSignature); }
            set { SetProperty(ApprovedSignatureProperty, ref m_approvedSignature, value); }
        }
        public static readonly PropertyInfo<string> ApprovedSignatureProperty = RP<string>(p => p.ApprovedSignature, StringsCtb.ApprovedSignature);

        /// <summary>
        /// Designed-by fields, built the same way as the approved group.
        /// </summary>
        [StringLength(20)]
        public string DesignedBy
        {
            get { return GetProperty(DesignedByProperty, m_designedBy); }
            set
            {
                if (m_designedBy == value) return;
                SetProperty(DesignedByProperty, ref m_designedBy, value);
            }
        }
        public static readonly PropertyInfo<string> DesignedByProperty = RP<string>(p => p.DesignedBy, StringsCtb.DesignedBy);

        public bool HasDesignedDate
        {
            get { return GetProperty(HasDesignedDateProperty, m_hasDesignedDate); }
            set { SetProperty(HasDesignedDateProperty, ref m_hasDesignedDate, value); }
        }
        public static readonly PropertyInfo<bool> HasDesignedDateProperty = RP<bool>(p => p.HasDesignedDate, StringsCtb.DesignedDate);

        [RangeDateAttribute]
        public DateTime DesignedDate
        {
            get { return m_designedDate.ToLocalTime(); }
            set
            {
                SetProperty(DesignedDateProperty, ref m_designedDate, value.ToUniversalTime());
            }
        }
        public static readonly PropertyInfo<DateTime> DesignedDateProperty = RP<DateTime>(p => p.DesignedDate, StringsCtb.DesignedDate);

        [StringLength(50)]
        public string DesignedCertification
        {
            get { return GetProperty(DesignedCertificationProperty, m_designedCertification); }
            set { SetProperty(DesignedCertificationProperty, ref m_designedCertification, value); }
        }
        public static readonly PropertyInfo<string> DesignedCertificationProperty = RP<string>(p => p.DesignedCertification, StringsCtb.DesignedCertification);

        public string DesignedSignature
        {
            get { return GetProperty(DesignedSignatureProperty, m_designedSignature); }
            set { SetProperty(DesignedSignatureProperty, ref m_designedSignature, value); }
        }
        public static readonly PropertyInfo<string> DesignedSignatureProperty = RP<string>(p => p.DesignedSignature, StringsCtb.DesignedSignature);

        /// <summary>
        /// Verified-by fields, built the same way as the approved group.
        /// </summary>
        [StringLength(20)]
        public string VerifiedBy
        {
            get { return GetProperty(VerifiedByProperty, m_verifiedBy); }
            set
            {
                if (m_verifiedBy == value) return;
                SetProperty(VerifiedByProperty, ref m_verifiedBy, value);
            }
        }
        public static readonly PropertyInfo<string> VerifiedByProperty = RP<string>(p => p.VerifiedBy, StringsCtb.VerifiedBy);

        public bool HasVerifiedDate
        {
            get { return GetProperty(HasVerifiedDateProperty, m_hasVerifiedDate); }
            set { SetProperty(HasVerifiedDateProperty, ref m_hasVerifiedDate, value); }
        }
        public static readonly PropertyInfo<bool> HasVerifiedDateProperty = RP<bool>(p => p.HasVerifiedDate, StringsCtb.VerifiedDate);

        [RangeDateAttribute]
        public DateTime VerifiedDate
        {
            get { return m_verifiedDate.ToLocalTime(); }
            set
            {
                SetProperty(VerifiedDateProperty, ref m_verifiedDate, value.ToUniversalTime());
            }
        }
        public static readonly PropertyInfo<DateTime> VerifiedDateProperty = RP<DateTime>(p => p.VerifiedDate, StringsCtb.VerifiedDate);

        [StringLength(50)]
        public string VerifiedCertification
        {
            get { return GetProperty(VerifiedCertificationProperty, m_verifiedCertification); }
            set { SetProperty(VerifiedCertificationProperty, ref m_verifiedCertification, value); }
        }
        public static readonly PropertyInfo<string> VerifiedCertificationProperty = RP<string>(p => p.VerifiedCertification, StringsCtb.VerifiedCertification);

        public string VerifiedSignature
        {
            get { return GetProperty(VerifiedSignatureProperty, m_verifiedSignature); }
            set { SetProperty(VerifiedSignatureProperty, ref m_verifiedSignature, value); }
        }
        public static readonly PropertyInfo<string> VerifiedSignatureProperty = RP<string>(p => p.VerifiedSignature, StringsCtb.VerifiedSignature);

        /// <summary>
        /// Directed-by fields, built the same way as the approved group.
        /// </summary>
        [StringLength(20)]
        public string DirectedBy
        {
            get { return GetProperty(DirectedByProperty, m_directedBy); }
            set
            {
                if (m_directedBy == value) return;
                SetProperty(DirectedByProperty, ref m_directedBy, value);
            }
        }
        public static readonly PropertyInfo<string> DirectedByProperty = RP<string>(p => p.DirectedBy, StringsCtb.DirectedBy);

        public bool HasDirectedDate
        {
            get { return GetProperty(HasDirectedDateProperty, m_hasDirectedDate); }
            set { SetProperty(HasDirectedDateProperty, ref m_hasDirectedDate, value); }
        }
        public static readonly PropertyInfo<bool> HasDirectedDateProperty = RP<bool>(p => p.HasDirectedDate, StringsCtb.DirectedDate);

        [RangeDateAttribute]
        public DateTime DirectedDate
        {
            get { return m_directedDate.ToLocalTime(); }
            set
            {
                SetProperty(DirectedDateProperty, ref m_directedDate, value.ToUniversalTime());
            }
        }
        public static readonly PropertyInfo<DateTime> DirectedDateProperty = RP<DateTime>(p => p.DirectedDate, StringsCtb.DirectedDate);

        [StringLength(50)]
        public string DirectedCertification
        {
            get { return GetProperty(DirectedCertificationProperty, m_directedCertification); }
            set { SetProperty(DirectedCertificationProperty, ref m_directedCertification, value); }
        }
        public static readonly PropertyInfo<string> DirectedCertificationProperty = RP<string>(p => p.DirectedCertification, StringsCtb.DirectedCertification);

        public string DirectedSignature
        {
            get { return GetProperty(DirectedSignatureProperty, m_directedSignature); }
            set { SetProperty(DirectedSignatureProperty, ref m_directedSignature, value); }
        }
        public static readonly PropertyInfo<string> DirectedSignatureProperty = RP<string>(p => p.DirectedSignature, StringsCtb.DirectedSignature);

        /// <summary>
        /// Authorised-by fields, built the same way as the approved group.
        /// </summary>
        [StringLength(20)]
        public string AuthorisedBy
        {
            get { return GetProperty(AuthorisedByProperty, m_authorisedBy); }
            set
            {
                if (m_authorisedBy == value) return;
                SetProperty(AuthorisedByProperty, ref m_authorisedBy, value);
            }
        }
        public static readonly PropertyInfo<string> AuthorisedByProperty = RP<string>(p => p.AuthorisedBy, StringsCtb.AuthorisedBy);

        public bool HasAuthorisedDate
        {
            get { return GetProperty(HasAuthorisedDateProperty, m_hasAuthorisedDate); }
            set { SetProperty(HasAuthorisedDateProperty, ref m_hasAuthorisedDate, value); }
        }
        public static readonly PropertyInfo<bool> HasAuthorisedDateProperty = RP<bool>(p => p.HasAuthorisedDate, StringsCtb.AuthorisedDate);

        [RangeDateAttribute]
        public DateTime AuthorisedDate
        {
            get { return m_authorisedDate.ToLocalTime(); }
            set { SetProperty(AuthorisedDateProperty, ref m_authorisedDate, value.ToUniversalTime()); }
        }
        public static readonly PropertyInfo<DateTime> AuthorisedDateProperty = RP<DateTime>(p => p.AuthorisedDate, StringsCtb.AuthorisedDate);

        [StringLength(50)]
        public string AuthorisedCertification
        {
            get { return GetProperty(AuthorisedCertificationProperty, m_authorisedCertification); }
            set { SetProperty(AuthorisedCertificationProperty, ref m_authorisedCertification, value); }
        }
        public static readonly PropertyInfo<string> AuthorisedCertificationProperty = RP<string>(p => p.AuthorisedCertification, StringsCtb.AuthorisedCertification);

        public string AuthorisedSignature
        {
            get { return GetProperty(AuthorisedSignatureProperty, m_authorisedSignature); }
            set { SetProperty(AuthorisedSignatureProperty, ref m_authorisedSignature, value); }
        }
        public static readonly PropertyInfo<string> AuthorisedSignatureProperty = RP<string>(p => p.AuthorisedSignature, StringsCtb.AuthorisedSignature);

        /// <summary>
        /// Returns false here. Derived managers can override it.
        /// </summary>
        protected virtual bool IsRevisedIssue { get { return false; } }

        /// <summary>
        /// Description is limited to 255 characters and Status to 50. Notes has no length
        /// annotation.
        /// </summary>
        [StringLength(255)]
        public string Description
        {
            get { return GetProperty(DescriptionProperty, m_description); }
            set { SetProperty(DescriptionProperty, ref m_description, value); }
        }
        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);

        [StringLength(50)]
        public string Status
        {
            get { return GetProperty(StatusProperty, m_status); }
            set { SetProperty(StatusProperty, ref m_status, value); }
        }
        public static readonly PropertyInfo<string> StatusProperty = RP<string>(p => p.Status, StringsBiz.Status);

        public string Notes
        {
            get { return GetProperty(NotesProperty, m_notes); }
            set { SetProperty(NotesProperty, ref m_notes, value); }
        }
        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);

        /// <summary>
        /// These are filled only by DataPortal_Create, from the document and its current file path.
        /// They feed NewRevisionCode and NewFilePath.
        /// </summary>
        public string Folder { get; private set; }
        public string Number { get; private set; }
        public string Title1 { get; private set; }
        public string OldRevisionCode { get; private set; }
        public string FileExtension { get; private set; }

        /// <summary>
        /// Recomputed on every read from OldRevisionCode. Nothing is cached, so changing
        /// NewRevisionType immediately changes the result.
        /// </summary>
        public string NewRevisionCode
        {
            get
            {
                String newRevisionString;
                // Major calls the scheme's major bump, and every other revision type falls to the
                // minor bump. The scheme's return value is ignored, and only the out string is
                // returned.
                if (NewRevisionType == DocumentRevUpType.Major)
                    m_revisionCodeScheme.BumpMajorRevisionCode(OldRevisionCode, out newRevisionString);
                else
                    m_revisionCodeScheme.BumpMinorRevisionCode(OldRevisionCode, out newRevisionString);
                return newRevisionString;
            }
        }
        public static readonly PropertyInfo<string> NewRevisionCodeProperty = RP<string>(p => p.NewRevisionCode, StringsCtb.RevisionCode);

        /// <summary>
        /// Builds the target path from the original folder, the document number and title, the
        /// newly computed code and the original extension. The file keeps its directory and type
        /// and only takes the new code.
        /// </summary>
        public string NewFilePath
        {
            get
            {
                return m_revisionCodeScheme.MakeFilePath(
                    Folder, Number, Title1, NewRevisionCode, FileExtension);
            }
        }
        public static readonly PropertyInfo<string> NewFilePathProperty = RP<string>(p => p.NewFilePath, StringsBiz.FileName);

        /// <summary>
        /// Revises the document using this manager's values and returns the saved instance. Callers
        /// must use the returned object rather than the one they passed in. applicationDocument is
        /// the open document in its editing application and is only touched when a document
        /// application is registered for the document's type.
        /// </summary>
        public Document RevUp(Document document, object applicationDocument)
        {
            // The old revision and its path are captured before document.RevUp replaces
            // document.Revision. After that call they could no longer be read from the document.
            DocumentRevision oldRevision = document.Revision;
            var oldFilePath = oldRevision.FilePath;
            // The old file's directory, used later to place the PDF.
            string folder = Path.GetDirectoryName(oldFilePath);
 
            document.RevUp(this);
            // The old revision object is passed explicitly, because the document now points at the
            // new one.
            if (Supersede)
                DocumentSuperseder.SupersedeFiles(document, oldRevision, true);
            // Can return null, in which case the file is copied byte for byte and no PDF is
            // produced.
            IDocumentApplication documentApp = DocumentApplications.GetDocumentApplication(document.ApplicationType);

            DocumentRevision newDocumentRevision = document.Revision;
            var newFilePath = newDocumentRevision.FilePath;

            // Stores the new document and revision ids and refreshes fields in the open
            // application document before SaveAs, so the file written under the new path carries
            // the new revision's data.
            if (documentApp != null)
            {
                documentApp.StoreIds(applicationDocument, document.Id, newDocumentRevision.Id);
                documentApp.UpdateAllFields(applicationDocument, document, newDocumentRevision);
            }
            bool deleteOldFile = false;
            // When the old and new paths name the same file, no copy is made and the old file is
            // not deleted. Deleting it in that case would remove the only copy.
            if (!PathHelper.IsSameFile(oldFilePath, newFilePath))
            {
                // SaveAs writes through the application. Without one, File.Copy overwrites any
                // existing file at the new path.
                if (documentApp != null)
                    documentApp.SaveAs(oldFilePath, newFilePath, applicationDocument);
                else
                    File.Copy(oldFilePath, newFilePath, true);

                // The old file is deleted only after the document itself has been saved. If
                // SaveAs, File.Copy or the save throws, the old file stays on disk, but the
                // document object has already been revved up in memory and is not saved.
                deleteOldFile = true;
            }

            // Has no effect when no document application is registered, because the export goes
            // through the application.
            if (SaveAsPdf)
            {
                if (documentApp != null)
                {
                    // The PDF is placed in the old file's folder and named from the new revision
                    // code.
                    var pdfFilePath = document.MakePdfFilePath(folder, newDocumentRevision.Code);
                    documentApp.SaveAsPdf(newFilePath, pdfFilePath);
                }
            }

            // CSLA's Save returns a new instance, so the local variable is reassigned and that
            // instance is the one passed on and returned.
            document = document.Save();
            if (deleteOldFile)
                File.Delete(oldFilePath);
            // Sent after the file work so that receivers see the saved document and the final
            // files on disk.
            MessageObjectChanged.TrySendObjectChangedMessage(document);
            return document;
        }

        /// <summary>
        /// When true and a document application exists, RevUp also writes a PDF of the new
        /// revision.
        /// </summary>
        public bool SaveAsPdf
        {
            get { return GetProperty(SaveAsPdfProperty, m_saveAsPdf); }
            set { SetProperty(SaveAsPdfProperty, ref m_saveAsPdf, value); }
        }
        public static readonly PropertyInfo<bool> SaveAsPdfProperty = RP<bool>(p => p.SaveAsPdf, StringsCtb.SaveAsPdf);

        /// <summary>
        /// When true, RevUp passes the old revision to DocumentSuperseder after the document has
        /// been revved up.
        /// </summary>
        public bool Supersede
        {
            get { return GetProperty(SupersedeProperty, m_supersede); }
            set { SetProperty(SupersedeProperty, ref m_supersede, value); }
        }
        public static readonly PropertyInfo<bool> SupersedeProperty = RP<bool>(p => p.Supersede, StringsCtb.Supersede);

        /// <summary>
        /// No rules are added beyond the base class.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Goes through the CSLA data portal, which constructs the object and calls
        /// DataPortal_Create with the same document.
        /// </summary>
        public static DocumentRevUpManager NewRevUpManager(Document document)
        {
            return DataPortal.Create<DocumentRevUpManager>(document);
        }

        /// <summary>
        /// Writes the backing fields directly instead of the property setters. No change
        /// notifications fire during construction, and Status is not cleared as it would be through
        /// NewRevisionType. The dates are assigned as the document returns them, without the UTC
        /// conversion done by the date setters.
        /// </summary>
        protected void DataPortal_Create(Document document)
        {
            m_checkedBy = document.CheckedBy;
            m_hasCheckedDate = document.HasCheckedDate;
            m_checkedDate = document.CheckedDate;
            m_checkedCertification = document.CheckedCertification;
            m_checkedSignature = document.CheckedSignature;

            m_approvedBy = document.ApprovedBy;
            m_hasApprovedDate = document.HasApprovedDate;
            m_approvedDate = document.ApprovedDate;
            m_approvedCertification = document.ApprovedCertification;
            m_approvedSignature = document.ApprovedSignature;

            m_designedBy = document.DesignedBy;
            m_hasDesignedDate = document.HasDesignedDate;
            m_designedDate = document.DesignedDate;
            m_designedCertification = document.DesignedCertification;
            m_designedSignature = document.DesignedSignature;

            m_verifiedBy = document.VerifiedBy;
            m_hasVerifiedDate = document.HasVerifiedDate;
            m_verifiedDate = document.VerifiedDate;
            m_verifiedCertification = document.VerifiedCertification;
            m_verifiedSignature = document.VerifiedSignature;

            m_directedBy = document.DirectedBy;
            m_hasDirectedDate = document.HasDirectedDate;
            m_directedDate = document.DirectedDate;
            m_directedCertification = document.DirectedCertification;
            m_directedSignature = document.DirectedSignature;

            m_authorisedBy = document.AuthorisedBy;
            m_hasAuthorisedDate = document.HasAuthorisedDate;
            m_authorisedDate = document.AuthorisedDate;
            m_authorisedCertification = document.AuthorisedCertification;
            m_authorisedSignature = document.AuthorisedSignature;

            // The current revision supplies both the path that Folder and FileExtension come from
            // and the code that will be bumped.
            DocumentRevision documentRevision = document.Revision;
            var existingFilePath = documentRevision.FilePath;

            // Must be set here, because the computed properties dereference it with no null check.
            m_revisionCodeScheme = document.RevisionCodeScheme;

            Number = document.Number;
            Title1 = document.Title1;
            // Folder and extension come from the current file path, while number and title come
            // from the document. For example, "C:\Docs\100-B.txt" gives Folder "C:\Docs" and
            // FileExtension ".txt", including the dot.
            Folder = Path.GetDirectoryName(existingFilePath);
            FileExtension = Path.GetExtension(existingFilePath);

            // The base that NewRevisionCode bumps on every read.
            OldRevisionCode = documentRevision.Code;
        }
        #endregion

        /// <summary>
        /// Display names used by the base class when it refers to this object type.
        /// </summary>
        protected override string FriendlyNamePlural { get { return StringsCtb.DocumentRevUpManagers; } }
        protected override string FriendlyNameSingular { get { return StringsCtb.DocumentRevUpManager; } }
        #endregion
    }
}
