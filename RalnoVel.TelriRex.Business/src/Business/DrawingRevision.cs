/*
 * Represents one revision of a drawing as an editable child object. Stage counters for
 * construction, tender, approval, preliminary and work in progress use -1 to mean "absent",
 * alongside check-print, as-built, public-issue and redundant flags. The revision code, default
 * status and default description are all derived from which counters are set and from settings on
 * the owning Drawing's Project, so most derived members need the revision to sit in a
 * DrawingRevisions parent under a Drawing. An empty Status or Description means "follow the
 * default", and before saving a description equal to the default is reset to empty. The data
 * portal creates or fetches the object through the factory methods; Child_Insert and Child_Update
 * then copy the fields to an EF row, either saved at once or queued on a batch processor, and
 * cascade to the lazily loaded RelatedFiles list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Poco;
using Dravidor.Business.Csla;
using Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Geometry;
using Dravidor.Data.Ef;
using Dravidor.Data;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    #region Main

    /// <summary>
    /// DrawingRevision (editable child object).<br/>
    /// This is a generated <see cref="DrawingRevision"/> business object. This class is on CtBusinessBase&lt;DrawingRevision&gt;
    /// This class contains one child collection: <see cref="DrawingRevisionRelatedFiles"/> of type <see cref="RalnoVel.TelriRex.Business.DrawingRevisionRelatedFiles"/> (1:M relation to DAL).
    /// </summary>
    [Serializable]
    public partial class DrawingRevision : CtBusinessBase<DrawingRevision>, IHasId, IHasTags
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawingRevision"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        public DrawingRevision()
        { /* Require use of factory methods */ }

        #endregion

        #region Constants

        /// <summary>
        /// Null value for Revision fields.
        /// </summary>
        public const short NULL = -1;

        /// <summary>
        /// Maximum Description length, applied through the StringLength attribute on that property.
        /// </summary>
        internal const int DESCRIPTION_MAX_LENGTH = 255;

        /// <summary>
        /// Maximum Status length, applied through the StringLength attribute on Status.
        /// </summary>
        internal const int STATUS_MAX_LENGTH = 50;

        /// <summary>
        /// Shared length limit for the four operator-code properties and AlternativeCode, each
        /// declared through a StringLength attribute.
        /// </summary>
        internal const int OPERATOR_CODE_MAX_LENGTH = 20;

        /// <summary>
        /// Appended in place of a letter when a construction or approval counter indexes past the
        /// end of the project's RevisionLettersAllowed string. With four allowed letters, a counter
        /// of 4 or more yields this marker instead of throwing.
        /// </summary>
        internal const string MAX_CODE = "#";

        #endregion

        #region Friendly Names

        /// <summary>
        /// Singular and plural display names are read from the StringsCtb resources rather than
        /// stored on the object.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.DrawingRevision; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.DrawingRevisions; }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Supplying an id selects the Child_Create(Guid) overload, so the revision keeps that
        /// identity. Without an id, the parameterless Child_Create assigns a fresh Guid. Both paths
        /// check the business rules once before returning.
        /// </summary>
        internal static DrawingRevision NewDrawingRevision(Guid? id = null)
        {
            if (id != null)
                return DataPortal.CreateChild<DrawingRevision>(id.Value);

            return DataPortal.CreateChild<DrawingRevision>();
        }

        /// <summary>
        /// Runs Child_Fetch on the DAL wrapper, which carries the revision row and its related-file
        /// rows together.
        /// </summary>
        internal static DrawingRevision GetDrawingRevision(DalEfDrawingRevision data)
        {
            return DataPortal.FetchChild<DrawingRevision>(data);
        }

        #endregion

        #region Business Methods

        #region CSLA Properties

        /// <summary>
        /// Id has no setter. It is assigned only in Child_Create or Child_Fetch.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);

        /// <summary>
        /// Get the ID.
        /// </summary>
        /// <value>The ID.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public Guid Id
        {
            get { return GetProperty(IdProperty, m_id); }
        }

        /// <summary>
        /// DrawingId has no setter. It comes from the fetched row or is copied from the parent
        /// Drawing in Child_Insert.
        /// </summary>
        public static readonly PropertyInfo<Guid> DrawingIdProperty = RP<Guid>(p => p.DrawingId, StringsCtb.DrawingId);

        /// <summary>
        /// Get the DrawingId.
        /// </summary>
        /// <value>The DrawingId.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public Guid DrawingId
        {
            get { return GetProperty(DrawingIdProperty, m_drawingId); }
        }

        #endregion // CSLA Properties

        #region Navigation

        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <value>The parent.</value>
        public DrawingRevisions Revisions
        {
            // The owning list, or null while the revision is detached or when its parent is of
            // another type.
            get { return this.Parent as DrawingRevisions; }
        }

        /// <summary>
        /// Gets the parent DrawingRevision Drawing.
        /// </summary>
        /// <value>The Drawing.</value>
        public Drawing Drawing
        {
            // Null when detached. Members that go through the private Project property then fail,
            // while Status, DefaultDescription and PdfFilePath check for null first.
            get
            {
                DrawingRevisions parent = this.Revisions;
                if (parent != null) return parent.Drawing;
                return null;
            }
        }

        /// <summary>
        /// Has no null check, so reading it while Drawing is null throws. This makes Code require
        /// an attached revision.
        /// </summary>
        private Project Project
        {
            get { return Drawing.Project; }
        }
        #endregion
        #region Revision fields

        #region Proper DrawingRevision

        /// <summary>
        /// Each stage counter is a zero-based short, and NULL (-1) means the revision has no such
        /// stage. Construction, Approval, WorkInProgress and CheckPrintStatus have internal
        /// setters, while Tender and Preliminary can be set by any caller.
        /// </summary>
        public static readonly PropertyInfo<short> ConstructionProperty = RP<short>(p => p.Construction, StringsCtb.Construction);

        /// <summary>
        /// Get or set Construction (e.g. Construction revision).
        /// </summary>
        /// <value>The Construction.</value>
        public short Construction
        {
            get { return GetProperty(ConstructionProperty, m_construction); }
            internal set { SetProperty(ConstructionProperty, ref m_construction, value); }
        }

        public static readonly PropertyInfo<short> TenderProperty = RP<short>(p => p.Tender, StringsCtb.Tender);

        /// <summary>
        /// Get or set Tender (e.g. For Tender revision).
        /// </summary>
        /// <value>The Tender.</value>
        public short Tender
        {
            get { return GetProperty(TenderProperty, m_tender); }
            set { SetProperty(TenderProperty, ref m_tender, value); }
        }

        public static readonly PropertyInfo<short> ApprovalProperty = RP<short>(p => p.Approval, StringsCtb.Approval);

        /// <summary>
        /// Get or set Approval (e.g. For Approval revision).
        /// </summary>
        /// <value>The Approval.</value>
        public short Approval
        {
            get { return GetProperty(ApprovalProperty, m_approval); }
            internal set { SetProperty(ApprovalProperty, ref m_approval, value); }
        }

        public static readonly PropertyInfo<short> PreliminaryProperty = RP<short>(p => p.Preliminary, StringsCtb.Preliminary);

        /// <summary>
        /// Get or set Preliminary (e.g. Preliminary revision).
        /// </summary>
        /// <value>The Preliminary.</value>
        public short Preliminary
        {
            get { return GetProperty(PreliminaryProperty, m_preliminary); }
            set { SetProperty(PreliminaryProperty, ref m_preliminary, value); }
        }

        public static readonly PropertyInfo<short> WorkInProgressProperty = RP<short>(p => p.WorkInProgress, StringsCtb.WorkInProgress);

        /// <summary>
        /// Get or set Work in Progress (WIP revision).
        /// </summary>
        /// <value>The Work in Progress.</value>
        public short WorkInProgress
        {
            get { return GetProperty(WorkInProgressProperty, m_workInProgress); }
            internal set { SetProperty(WorkInProgressProperty, ref m_workInProgress, value); }
        }

        public static readonly PropertyInfo<CheckPrint> CheckPrintStatusProperty = RP<CheckPrint>(p => p.CheckPrintStatus, StringsCtb.CheckPrintStatus);

        /// <summary>
        /// Get or set Check Print Status (e.g. Check or Check Approved).
        /// </summary>
        /// <value>The check print status.</value>
        public CheckPrint CheckPrintStatus
        {
            get { return GetProperty(CheckPrintStatusProperty, m_checkPrint); }
            internal set { SetProperty(CheckPrintStatusProperty, ref m_checkPrint, value); }
        }

        public static readonly PropertyInfo<bool> AsBuiltProperty = RP<bool>(p => p.AsBuilt, StringsCtb.AsBuilt);

        /// <summary>
        /// Get or set As Built flag (e.g. Construction As-Built revision). You may set the flag only if CanBeAsBuilt is true.
        /// </summary>
        /// <value>The As Built flag.</value>
        public bool AsBuilt
        {
            get { return GetProperty(AsBuiltProperty, m_asBuilt); }
            // Drops the assignment, including false, without error whenever CanBeAsBuilt is false.
            // A revision with an approval counter, a WIP counter or check-print state therefore
            // keeps its current flag.
            set
            {
                if (!CanBeAsBuilt)
                    return;
                SetProperty(AsBuiltProperty, ref m_asBuilt, value);
            }
        }

        public static readonly PropertyInfo<bool> CanBeAsBuiltProperty = RP<bool>(p => p.CanBeAsBuilt);

        /// <summary>
        /// Gets a value that indicates whether AsBuilt flag can be set.
        /// </summary>
        /// <value>The boolean value indicating whether AsBuilt flag can be set.</value>
        public bool CanBeAsBuilt
        {
            // True only when there is no approval counter, no work-in-progress counter and no
            // check-print state. Construction, tender and preliminary counters do not affect it.
            // The getter reads the backing fields directly.
            get { return m_approval == NULL && m_workInProgress == NULL && m_checkPrint == CheckPrint.None; }
        }

        public static readonly PropertyInfo<bool> IsPublicIssueProperty = RP<bool>(p => p.IsPublicIssue, StringsCtb.PublicIssue);

        /// <summary>
        /// Get or set the Public Issue flag. 
        /// For a public issue all its properties are stored, in particular fields IssueDrawnBy, IssueCheckedBy and IssueApprovedBy will be taken from the project's current operators). 
        /// For an internal issue no additional data is stored (e.g. no fields IssueDrawnBy, IssueCheckedBy and IssueApprovedBy).
        /// </summary>
        /// <value>The Public Issue flag.</value>
        public bool IsPublicIssue
        {
            // The operator setters and validation rules read this flag. A public issue must have
            // non-blank IssueDrawnBy, IssueCheckedBy and IssueApprovedBy, while an internal issue
            // accepts only empty values for them.
            get { return GetProperty(IsPublicIssueProperty, m_isPublicIssue); }
            set { SetProperty(IsPublicIssueProperty, ref m_isPublicIssue, value); }
        }

        /// <summary>
        /// Applies IsPublicIssueByDefault through the property setter, so the change is tracked
        /// like any other edit.
        /// </summary>
        internal void SetIsPublicIssueToDefault()
        {
            IsPublicIssue = IsPublicIssueByDefault;
        }

        /// <summary>
        /// Gets a value indicating whether IsPublicIssue is by default. False if WorkInProgress or CheckPrint. True otherwise.
        /// </summary>
        /// <value><c>true</c> if IsPublicIssue is by default. false otherwise.</value>
        public bool IsPublicIssueByDefault
        {
            // For example, a revision with WorkInProgress 0 yields false, and an approval-only
            // revision yields true.
            get { return m_workInProgress == NULL && m_checkPrint == CheckPrint.None; }
        }

        public static readonly PropertyInfo<bool> IsRedundantProperty = RP<bool>(p => p.IsRedundant, StringsCtb.Redundant);

        /// <summary>
        /// Gets or sets a value indicating whether the revision is a Redundant revision.
        /// </summary>
        /// <value><c>true</c> if Redundant; otherwise <c>false</c>.</value>
        public bool IsRedundant
        {
            get { return GetProperty(IsRedundantProperty, m_isRedundant); }
            set { SetProperty(IsRedundantProperty, ref m_isRedundant, value); }
        }
        #endregion
        #region Calculated properties

        /// <summary>
        /// Indicates whether the instance represents an approval revision.
        /// </summary>
        /// <value><c>true</c> if this instance is an approval revision; otherwise, <c>false</c>.</value>
        public static bool CheckIsApprovalIssue(short approval, short workInProgress, CheckPrint checkPrint)
        {
            // Construction, tender and preliminary counters are not considered. A revision
            // carrying both approval and construction counters still counts as an approval issue
            // if it has no WIP or check-print state.
            return (approval != NULL && workInProgress == NULL && checkPrint == CheckPrint.None);
        }
        /// <summary>
        /// Indicates whether the instance represents an approval revision.
        /// </summary>
        /// <value><c>true</c> if this instance is an approval revision; otherwise, <c>false</c>.</value>
        public bool IsApprovalIssue
        {
            get { return CheckIsApprovalIssue(m_approval, m_workInProgress, m_checkPrint); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is a Preliminary issue.
        /// </summary>
        /// <value><c>true</c> if this instance is a Preliminary issue; otherwise, <c>false</c>.</value>
        public bool IsPreliminaryIssue
        {
            // Any non-negative counter, including 0, makes this a preliminary issue; only NULL
            // means not preliminary.
            get { return (m_preliminary != NULL); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is a Tender issue.
        /// </summary>
        /// <value><c>true</c> if this instance is a Tender issue; otherwise, <c>false</c>.</value>
        public bool IsTenderIssue
        {
            get { return (m_tender != NULL); }
        }

        #endregion

        #region Status, Description, Operators, PersonResponsible, Date


        public static readonly PropertyInfo<string> StatusProperty = RP<string>(p => p.Status, StringsBiz.Status);

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [StringLength(STATUS_MAX_LENGTH)]
        public string Status
        {
            // An empty stored status means "use the default". While a drawing is reachable, the
            // default is recomputed on every read from the current counters, flags and project
            // settings, so it follows stage changes. When detached, the stored empty string is
            // returned instead.
            get
            {
                Drawing drawing = this.Drawing;
                if (drawing != null)
                {
                    if (m_status == string.Empty)
                        return GetDefaultStatus(Project, m_construction, m_tender, m_approval, m_preliminary, m_workInProgress, m_asBuilt, m_isRedundant, m_checkPrint);
                }
                return GetProperty(StatusProperty, m_status);
            }
            set
            {
                // Storing an empty string switches the revision back to the computed default on
                // the next read.
                SetProperty(StatusProperty, ref m_status, value);
            }
        }

        /// <summary>
        /// Set the Status to default.
        /// </summary>
        public void UseDefaultStatus()
        {
            // Setting the field to null first guarantees that SetProperty sees a change from null
            // to empty and records it, even when the status was already empty.
            if (m_status == string.Empty)
                m_status = null;
            Status = string.Empty;
        }

        public static readonly PropertyInfo<bool> IsCustomStatusProperty = RP<bool>(p => p.IsCustomStatus, StringsBiz.Status);

        /// <summary>
        /// Gets a value indicating whether the Status is a custom one (not default).
        /// </summary>
        /// <value>The boolean value indicating whether the Status is a custom one (not default).</value>
        public bool IsCustomStatus
        {
            // Any non-empty stored status counts as custom, even one whose text happens to match
            // the default.
            get { return m_status != string.Empty; }
        }

        public void SetStatusIfNotDefault(string value)
        {
            // Dereferences Drawing directly, so it needs an attached revision. Passing the default
            // text leaves the stored status untouched rather than clearing it, so an earlier
            // custom status survives.
            string defaultValue = GetDefaultStatus(this.Drawing.Project, m_construction, m_tender, m_approval, m_preliminary, m_workInProgress, m_asBuilt, m_isRedundant, m_checkPrint);
            if (value != defaultValue)
                Status = value;
        }

        // Suggests a value for Status: "Not for Construction" or ""
        public string NotForConstructionStatus
        {
            get
            {
                // Returns the project's not-for-construction text when it applies and a drawing is
                // reachable; otherwise returns empty.
                Drawing drawing = this.Drawing;
                if (drawing != null)
                    return GetNotForConstructionStatus(drawing.Project, m_approval, m_workInProgress, m_isRedundant, m_checkPrint);

                return string.Empty;
            }
            set { SetProperty(StatusProperty, ref m_status, value); }
        }

        public static string GetDescription(string description, short construction,
            short tender, short approval, short preliminary, short workInProgress, CheckPrint checkPrint,
            bool asBuilt, bool isPublicIssue, bool isRedundant, IProjectConfig project)
        {

            // A null or empty description falls back to the computed default. Whitespace-only text
            // is returned unchanged.
            if (string.IsNullOrEmpty(description))
                return GetDefaultDescription(construction, tender, approval, preliminary, workInProgress, checkPrint, asBuilt, isPublicIssue, isRedundant, project);

            return description;
        }

        public static string GetDefaultDescription(short construction,
            short tender, short approval, short preliminary, short workInProgress, CheckPrint checkPrint,
            bool asBuilt, bool isPublicIssue, bool isRedundant, IProjectConfig project)
        {
            // Internal issues never get a default description. For public issues, the first item
            // set in the order redundant, as-built, preliminary, tender, approval, construction
            // picks the project text. For example, a public revision with Construction 2 and
            // Tender 0 gets ForTenderStatus.
            if (!isPublicIssue)
                return string.Empty;

            if (isRedundant)
                return GetDefaultDescription(RevUpType.Redundant, project);

            if (asBuilt)
                return GetDefaultDescription(RevUpType.AsBuilt, project);
            if (preliminary != NULL)
                return GetDefaultDescription(RevUpType.Preliminary, project);
            if (tender != NULL)
                return GetDefaultDescription(RevUpType.ForTender, project);
            if (approval != NULL)
                return GetDefaultDescription(RevUpType.ForApproval, project);
            if (construction != NULL)
                return GetDefaultDescription(RevUpType.ForConstruction, project);

            return string.Empty;
        }

        public static string GetDefaultDescription(RevUpType revUpType, IProjectConfig project)
        {
            // Maps a revision kind to its project-configured text. Kinds not listed, such as
            // WorkInProgress, give empty.
            switch (revUpType)
            {
                case RevUpType.AsBuilt:
                    return project.AsBuiltStatus;
                case RevUpType.ForApproval:
                    return project.ForApprovalStatus;
                case RevUpType.ForConstruction:
                    return project.ForConstructionStatus;
                case RevUpType.ForTender:
                    return project.ForTenderStatus;
                case RevUpType.Preliminary:
                    return project.PreliminaryStatus;
                case RevUpType.Redundant:
                    return project.RedundantStatus;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Suggest a value for Description.
        /// </summary>
        public string DefaultDescription
        {
            get
            {
                Drawing drawing = this.Drawing;
                // Returns empty while detached; otherwise it uses the drawing's project settings
                // and the current field values.
                if (drawing == null)
                    return string.Empty;
                return GetDefaultDescription(m_construction, m_tender, m_approval, m_preliminary, m_workInProgress, m_checkPrint, m_asBuilt, m_isPublicIssue, m_isRedundant, drawing.Project);
            }
        }

        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);

        /// <summary>
        /// Get or set Description.
        /// </summary>
        [StringLength(DESCRIPTION_MAX_LENGTH)]
        public string Description
        {
            get 
            {
                // An empty stored description reads as DefaultDescription, so callers see the
                // computed text until a custom one is set. Unlike Status, this path does not check
                // for a drawing itself, because DefaultDescription already returns empty when
                // detached.
                if (m_description == string.Empty)
                    return DefaultDescription;
                return GetProperty(DescriptionProperty, m_description);
            }
            set { SetProperty(DescriptionProperty, ref m_description, value); }
        }

        /// <summary>
        /// Set the Description to default.
        /// </summary>
        public void UseDefaultDescription()
        {
            // Same null-then-empty step as UseDefaultStatus, so the reset is always recorded as a
            // change.
            if (m_description == string.Empty)
                m_description = null;
            Description = string.Empty;
        }

        public static readonly PropertyInfo<bool> IsCustomDescriptionProperty = RP<bool>(p => p.IsCustomDescription, StringsBiz.Description);

        /// <summary>
        /// Gets a value indicating whether the Description is a custom one (not default).
        /// </summary>
        /// <value>The boolean value indicating whether the Description is a custom one (not default).</value>
        public bool IsCustomDescription
        {
            // Any non-empty stored description counts as custom. CheckDescription turns a value
            // equal to the default back into empty before saving.
            get { return m_description != string.Empty; }
        }


        public static readonly PropertyInfo<string> IssueDrawnByProperty = RP<string>(p => p.IssueDrawnBy, StringsCtb.IssueDrawnBy);

        [StringLength(OPERATOR_CODE_MAX_LENGTH)]
        public string IssueDrawnBy
        {
            get { return GetProperty(IssueDrawnByProperty, m_issueDrawnBy); }
            // On an internal issue, any non-empty value is dropped without error, while clearing
            // to empty is always allowed. On a public issue, any value is stored and the
            // validation rule then checks it.
            set 
            {
                if ((!IsPublicIssue) && (value != string.Empty))
                    return;
                SetProperty(IssueDrawnByProperty, ref m_issueDrawnBy, value);
            }
        }

        public static readonly PropertyInfo<string> IssueCheckedByProperty = RP<string>(p => p.IssueCheckedBy, StringsCtb.IssueCheckedBy);

        [StringLength(OPERATOR_CODE_MAX_LENGTH)]
        public string IssueCheckedBy
        {
            get { return GetProperty(IssueCheckedByProperty, m_issueCheckedBy); }
            // Same public-issue guard as IssueDrawnBy.
            set
            {
                if ((!IsPublicIssue) && (value != string.Empty))
                    return;
                SetProperty(IssueCheckedByProperty, ref m_issueCheckedBy, value);
            }
        }

        public static readonly PropertyInfo<string> IssueApprovedByProperty = RP<string>(p => p.IssueApprovedBy, StringsCtb.IssueApprovedBy);

        [StringLength(OPERATOR_CODE_MAX_LENGTH)]
        public string IssueApprovedBy
        {
            get { return GetProperty(IssueApprovedByProperty, m_issueApprovedBy); }
            // Same public-issue guard as IssueDrawnBy.
            set
            {
                if ((!IsPublicIssue) && (value != string.Empty))
                    return;
                SetProperty(IssueApprovedByProperty, ref m_issueApprovedBy, value);
            }
        }

        public static readonly PropertyInfo<string> IssueVerifiedByProperty = RP<string>(p => p.IssueVerifiedBy, StringsCtb.IssueVerifiedBy);

        [StringLength(OPERATOR_CODE_MAX_LENGTH)]
        public string IssueVerifiedBy
        {
            get { return GetProperty(IssueVerifiedByProperty, m_issueVerifiedBy); }
            // Same public-issue guard as the other operator fields. AddBusinessRules registers no
            // validation rule for this property.
            set
            {
                if ((!IsPublicIssue) && (value != string.Empty))
                    return;
                SetProperty(IssueVerifiedByProperty, ref m_issueVerifiedBy, value);
            }
        }

        public static readonly PropertyInfo<DateTime> DateProperty = RP<DateTime>(p => p.Date, StringsBiz.Date);

        public DateTime Date
        {
            // Held in UTC and converted to local time on read. The setter converts back before
            // storing, so a local value round-trips, and SetProperty compares the UTC form.
            get { return m_date.ToLocalTime(); }
            set { SetProperty(DateProperty, ref m_date, value.ToUniversalTime()); }
        }

        public static readonly PropertyInfo<string> TagsProperty = RP<string>(p => p.Tags, StringsBiz.Tags);

        public string Tags
        {
            get { return GetProperty(TagsProperty, m_tags); }
            set
            {
                // Returns early on an equal value, so the TagsValueItem cache and its change
                // notification are refreshed only on a real change. The cache is rebuilt from the
                // new string through TagsValueItem's conversion from string.
                if (m_tags == value)
                    return;
                SetProperty(TagsProperty, ref m_tags, value);
                m_tagsValueItem = m_tags;
                OnPropertyChanged(TagsValueItemProperty);
            }
        }

        public static readonly PropertyInfo<TagsValueItem> TagsValueItemProperty = RP<TagsValueItem>(p => p.TagsValueItem, StringsBiz.Tags);

        public TagsValueItem TagsValueItem
        {
            get
            {
                // Built lazily from the tag string on first read, for example after a fetch that
                // only set m_tags.
                if (m_tagsValueItem == default(TagsValueItem))
                    m_tagsValueItem = m_tags;
                return m_tagsValueItem;
            }
        }

        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);

        public string Notes
        {
            get { return GetProperty(NotesProperty, m_notes); }
            set { SetProperty(NotesProperty, ref m_notes, value); }
        }


        #endregion

        #region Code

        public static readonly PropertyInfo<string> CodeProperty = RP<string>(p => p.Code, StringsBiz.Code);

        /// <summary>
        /// Gets the revision Code.
        /// </summary>
        /// <value>The revision Code.</value>
        public string Code
        {
            // Recomputed on every read from the counters and the project's settings, and never
            // stored. It requires an attached drawing, because Project dereferences Drawing.
            get { return FormatCode(Project, m_construction, m_tender, m_approval, m_preliminary, m_workInProgress, m_checkPrint, m_asBuilt,m_isRedundant); }
        }


        public static string FormatCode(IProjectConfig project, short construction, short tender, short approval, short preliminary, short workInProgress, CheckPrint checkPrint, bool asBuilt, bool isRedundant)
        {
            // Static codes configured for as-built and redundant revisions override everything
            // else, with as-built checked first.
            if ((asBuilt) && (project.IsStaticAsBuiltRevisionCode))
                return project.StaticAsBuiltRevisionCode;

            if ((isRedundant) && (project.IsStaticRedundantRevisionCode))
                return project.StaticRedundantRevisionCode;

            // Otherwise the code is built by appending, in order, a construction part, at most one
            // approval, tender or preliminary part, a WIP part and a check-print marker. For
            // example, with allowed letters "ABCD", a letter-type construction code and only
            // Construction 1 set, the result is ConstructionRevPrefix followed by "B".
            string result = string.Empty;
            string letters = project.RevisionLettersAllowed;

            if (ShouldConstructionCodeBeShown(project, construction, tender, approval, preliminary))
            {
                result += project.ConstructionRevPrefix;
                // A numeric construction type delegates the number to the project; any other type
                // uses the letter table.
                if (project.ConstructionRevisionCodeType == ConstructionRevisionCodeType.Numbers)
                    result += project.GetConstructionNumericRev(construction);
                else
                {
                    // Letter codes index RevisionLettersAllowed with the zero-based counter. A
                    // counter past the last letter becomes MAX_CODE instead of throwing.
                    if (construction > letters.Length - 1)
                        result += MAX_CODE;
                    else result += letters[construction].ToString();
                }
            }

            // Empty when none of preliminary, tender or approval is set, or when none of them
            // produces a code.
            result += FormatApprovalTenderOrPreliminaryCode(project, tender, approval, preliminary);

            // Appends the project's WorkInProgressChar followed by the raw counter; a counter of 3
            // adds that marker and then "3".
            if (workInProgress != NULL)
                result += project.WorkInProgressChar + workInProgress.ToString();

            // A check-print state adds a single project-configured marker at the very end;
            // CheckPrint.None adds nothing.
            switch (checkPrint)
            {
                case CheckPrint.None:
                    break;
                case CheckPrint.Request:
                    result += project.CheckPrintChar;
                    break;
                case CheckPrint.Approved:
                    result += project.CheckApprovedChar;
                    break;
            }

            return result;
        }

        private static bool ShouldConstructionCodeBeShown(IProjectConfig project, short construction, short tender, short approval, short preliminary)
        {
            // A missing construction counter never shows. With no tender, approval or preliminary
            // counter, construction always shows. Otherwise both parts appear only when the
            // approval and construction code types differ in being numeric, and this comparison
            // uses the approval type even when the other part is tender or preliminary.
            if (construction == NULL)
                return false;

            if (tender == NULL && approval == NULL && preliminary == NULL)
                return true;

            // this mixing causes confusion, so don't do it
            return (project.ApprovalRevisionCodeType.IsNumbers() != project.ConstructionRevisionCodeType.IsNumbers());
        }

        private static string FormatApprovalTenderOrPreliminaryCode(IProjectConfig project, short tender, short approval, short preliminary)
        {
            // Only one of preliminary, tender or approval is formatted, in that priority. A code
            // type of ForApproval falls through to the next kind instead of printing nothing.
            if (preliminary != NULL)
            {
                // With preliminary 2, the code types give: PNumber "P3", Number0 "2", Number00
                // "02", Number1 "3", Number01 "03". ForApproval breaks out so the tender and
                // approval checks below run instead.
                switch (project.PreliminaryRevisionCodeType)
                {
                    case PreliminaryRevisionCodeType.ForApproval:
                        break;
                    case PreliminaryRevisionCodeType.PNumber:
                        return "P" + (preliminary + 1).ToString();
                    case PreliminaryRevisionCodeType.Number0:
                        return preliminary.ToString();
                    case PreliminaryRevisionCodeType.Number00:
                        return preliminary.ToString("00");
                    case PreliminaryRevisionCodeType.Number1:
                        return (preliminary + 1).ToString();
                    case PreliminaryRevisionCodeType.Number01:
                        return (preliminary + 1).ToString("00");
                }
            }

            if (tender != NULL)
            {
                // With tender 0, the code types give: TNumber "T1", Number0 "0", Number00 "00",
                // Number1 "1", Number01 "01". ForApproval falls through to the approval check.
                switch (project.ForTenderRevisionCodeType)
                {
                    case ForTenderRevisionCodeType.ForApproval:
                        break;
                    case ForTenderRevisionCodeType.TNumber:
                        return "T" + (tender + 1).ToString();
                    case ForTenderRevisionCodeType.Number0:
                        return tender.ToString();
                    case ForTenderRevisionCodeType.Number00:
                        return tender.ToString("00");
                    case ForTenderRevisionCodeType.Number1:
                        return (tender + 1).ToString();
                    case ForTenderRevisionCodeType.Number01:
                        return (tender + 1).ToString("00");
                }
            }

            if (approval != NULL)
            {
                // Approval is checked last and uses the same prefix-plus-number-or-letter scheme
                // as construction, with the same MAX_CODE overflow. With letters "ABCD" and a
                // letter type, approval 5 gives ApprovalRevPrefix followed by MAX_CODE.
                string result = project.ApprovalRevPrefix;
                if (project.ApprovalRevisionCodeType == ApprovalRevisionCodeType.Numbers)
                    result += project.GetApprovalNumericRev(approval);
                else
                {
                    string letters = project.RevisionLettersAllowed;
                    if (approval > letters.Length - 1)
                        result += MAX_CODE;
                    else result += letters[approval].ToString();
                }
                return result;
            }

            // Reached when none of the three counters is set, or when the set ones use a
            // ForApproval code type and approval is NULL.
            return string.Empty;
        }
        #endregion

        #region Alternative Code

        public static readonly PropertyInfo<string> AlternativeCodeProperty = RP<string>(p => p.AlternativeCode, StringsCtb.AlternativeRevisionCode);

        [StringLength(OPERATOR_CODE_MAX_LENGTH)]
        public string AlternativeCode
        {
            get { return GetProperty(AlternativeCodeProperty, m_alternativeCode); }
            set
            {
                // Returns early on an equal value, so reassigning the same code leaves the object
                // unchanged.
                if (m_alternativeCode == value)
                    return;
                SetProperty(AlternativeCodeProperty, ref m_alternativeCode, value);
            }
        }

        public static string TryIncrementAlternativeCode(string lastAlternativeCode)
        {
            // Empty input yields empty output without calling NumberHelper. Any other string, null
            // included, is handed to NumberHelper.IncrementNumberOrBase26FromEnd.
            if (lastAlternativeCode == string.Empty)
                return string.Empty;

            string alternativeRevisionCode = NumberHelper.IncrementNumberOrBase26FromEnd(lastAlternativeCode);
            return alternativeRevisionCode;
        }
        #endregion

        #endregion

        #region Static helpers

        public static string GetStatus(string status, IProjectConfig project, short construction, short tender, short approval, short preliminary, short workInProgress, bool asBuilt, bool isRedundant, CheckPrint checkPrint)
        {
            // Unlike the Status property, a status made only of spaces counts as missing here and
            // falls back to the default. A non-blank status is returned untrimmed.
            if (status != null && status.Trim() != string.Empty)
                return status;

            return GetDefaultStatus(project, construction, tender, approval, preliminary, workInProgress, asBuilt, isRedundant, checkPrint);
        }

        public static string GetDefaultStatus(IProjectConfig project, short construction, short tender, short approval, short preliminary, short workInProgress, bool asBuilt, bool isRedundant, CheckPrint checkPrint)
        {
            string result = string.Empty;

            // The first match in the order redundant, as-built, work in progress, preliminary,
            // tender, approval, construction chooses the base text. A revision with none of them
            // starts from empty.
            if (isRedundant)
                result = project.RedundantStatus;
            else if (asBuilt)
                result = project.AsBuiltStatus;
            else if (workInProgress != NULL)
                result = project.WorkInProgressStatus;
            else if (preliminary != NULL)
                result = project.PreliminaryStatus;
            else if (tender != NULL)
                result = project.ForTenderStatus;
            else if (approval != NULL)
                result = project.ForApprovalStatus;
            else if (construction != NULL)
                result = project.ForConstructionStatus;

            // The check-print suffix is appended to that base. For example, an approval revision
            // with CheckPrint.Approved yields ForApprovalStatus followed by
            // CheckApprovedSuffixStatus, and a WIP revision with Request yields
            // WorkInProgressStatus plus CheckPrintSuffixStatus.
            switch (checkPrint)
            {
                case CheckPrint.None:
                    break;
                case CheckPrint.Request:
                    result += project.CheckPrintSuffixStatus;
                    break;
                case CheckPrint.Approved:
                    result += project.CheckApprovedSuffixStatus;
                    break;
            }

            return result;
        }

        public static string GetDefaultStatus(IProjectConfig project, RevUpType revUpType)
        {
            // Single-kind lookup. For CheckPrint and CheckApproved it returns only the suffix
            // text, not a full status.
            switch (revUpType)
            {
                case RevUpType.WorkInProgress:
                    return project.WorkInProgressStatus;
                case RevUpType.CheckPrint:
                    return project.CheckPrintSuffixStatus;
                case RevUpType.CheckApproved:
                    return project.CheckApprovedSuffixStatus;
                case RevUpType.Preliminary:
                    return project.PreliminaryStatus;
                case RevUpType.ForApproval:
                    return project.ForApprovalStatus;
                case RevUpType.ForTender:
                    return project.ForTenderStatus;
                case RevUpType.ForConstruction:
                    return project.ForConstructionStatus;
                case RevUpType.AsBuilt:
                    return project.AsBuiltStatus;
                case RevUpType.Redundant:
                    return project.RedundantStatus;
                default:
                    return string.Empty;
            }
        }

        public static string GetNotForConstructionStatus(IProjectConfig project,
            short approval, short workInProgress, bool isRedundant, CheckPrint checkPrint)
        {
            // An approval or WIP counter, the redundant flag or any check-print state each suggest
            // the project's not-for-construction text. A revision with only construction, tender
            // or preliminary counters gets empty.
            if (approval != NULL)
                return project.NotForConstructionStatus;

            if (workInProgress != NULL)
                return project.NotForConstructionStatus;

            if (isRedundant)
                return project.NotForConstructionStatus;

            switch (checkPrint)
            {
                case CheckPrint.Request:
                case CheckPrint.Approved:
                    return project.NotForConstructionStatus;
                default:
                    return string.Empty;
            }
        }

        public string PdfFilePath
        {
            get
            {
                // Computed once and cached in m_pdfFilePath, so later changes to the drawing, the
                // project format or the revision are not reflected. While the drawing or project
                // is missing, empty is returned and nothing is cached, so a later read can still
                // compute it.
                if (m_pdfFilePath == default(string))
                {
                    Drawing drawing = this.Drawing;
                    if (drawing == null)
                        return string.Empty;
                    Project project = drawing.Project;
                    if (project == null)
                        return string.Empty;
                    // The path is built in stages: the revision name from the drawing, then the
                    // DWG file name, then the plot file name from the project's plot-name format
                    // and the four title lines, and finally the PDF name derived from the plot
                    // name.
                    string format = project.DrawingPlotNameFormat.Value;
                    string revCode = drawing.GetName(this);
                    string dwgFileName = Drawing.GetDwgFileName(drawing.ModelId, drawing.ModelFilePath, drawing.FolderPath, revCode);

                    // Plot file name, based on the layout name
                    string plotFileName = Drawing.GetPlotFileName(format, drawing.ModelId.HasValue,
                        dwgFileName, revCode, project, drawing.Title1, drawing.Title2, drawing.Title3, drawing.Title4);

                    m_pdfFilePath = Drawing.GetPdfFileName(plotFileName);
                }
                return m_pdfFilePath;
            }
        }

        public string GetDwgCurrentOrSupersededFilePath()
        {
            Drawing drawing = this.Drawing;
            // Compares by reference with the drawing's current revision. The current revision uses
            // the live DWG name and any other revision uses the superseded name. Drawing is
            // dereferenced without a check, so the revision must be attached.
            if (drawing.CurrentRevision == this)
                return drawing.DwgFileName;
            return drawing.GetSupersededDwgFileName(this);
        }

        public string GetPdfCurrentOrSupersededFilePath()
        {
            Drawing drawing = this.Drawing;
            // Same current-or-superseded choice as the DWG path. The current revision reuses the
            // cached PdfFilePath.
            if (drawing.CurrentRevision == this)
                return PdfFilePath;
            return drawing.GetSupersededPdfFileName(this);
        }

        public string PdfFileName
        {
            // File name part only, empty when PdfFilePath is empty.
            get { return System.IO.Path.GetFileName(PdfFilePath); }
        }

        /// <summary>
        /// Registered as lazy-loaded. A new revision has no field until RelatedFiles is first read,
        /// while a fetched one gets it in Child_Fetch.
        /// </summary>
        public static readonly PropertyInfo<DrawingRevisionRelatedFiles> RelatedFilesProperty =
            RegisterProperty<DrawingRevisionRelatedFiles>(p => p.RelatedFiles, StringsCtb.RelatedFiles, RelationshipTypes.LazyLoad);

        /// <summary>
        /// Gets the child list.
        /// </summary>
        public DrawingRevisionRelatedFiles RelatedFiles
        {
            get
            {
                // The first read on a revision without the field creates an empty list. The field
                // then exists, so UpdateChildren will also save it.
                if (!FieldManager.FieldExists(RelatedFilesProperty))
                    LoadProperty(RelatedFilesProperty, DrawingRevisionRelatedFiles.NewDrawingRevisionRelatedFiles());
                return GetProperty(RelatedFilesProperty);
            }
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            // Each Dependency rule reruns the operator rules for IssueDrawnBy, IssueCheckedBy and
            // IssueApprovedBy when a stage counter, the check-print state or the as-built flag
            // changes. Their broken-rule state is refreshed together with those edits.
            base.AddBusinessRules();
            BusinessRules.AddRule(new Csla.Rules.CommonRules.Dependency(
                ConstructionProperty,
                new IPropertyInfo[] { IssueDrawnByProperty, IssueCheckedByProperty, IssueApprovedByProperty}));
            BusinessRules.AddRule(new Csla.Rules.CommonRules.Dependency(
                ApprovalProperty,
                new IPropertyInfo[] { IssueDrawnByProperty, IssueCheckedByProperty, IssueApprovedByProperty}));
            BusinessRules.AddRule(new Csla.Rules.CommonRules.Dependency(
                WorkInProgressProperty,
                new IPropertyInfo[] { IssueDrawnByProperty, IssueCheckedByProperty, IssueApprovedByProperty }));
            BusinessRules.AddRule(new Csla.Rules.CommonRules.Dependency(
                CheckPrintStatusProperty,
                new IPropertyInfo[] { IssueDrawnByProperty, IssueCheckedByProperty, IssueApprovedByProperty }));
            BusinessRules.AddRule(new Csla.Rules.CommonRules.Dependency(
                AsBuiltProperty,
                new IPropertyInfo[] { IssueDrawnByProperty, IssueCheckedByProperty, IssueApprovedByProperty}));
            // Each operator rule validates its own property through ValidateIssueOperatorField.
            BusinessRules.AddRule(new ValidateIssueDrawnByRule { PrimaryProperty = IssueDrawnByProperty });
            BusinessRules.AddRule(new ValidateIssueCheckedByRule { PrimaryProperty = IssueCheckedByProperty });
            BusinessRules.AddRule(new ValidateIssueApprovedByRule { PrimaryProperty = IssueApprovedByProperty });
        }

        private class ValidateIssueDrawnByRule : Csla.Rules.BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                // Reads the backing field rather than the property and passes the target's current
                // IsPublicIssue.
                DrawingRevision target = (DrawingRevision)context.Target;
                ValidateIssueDrawnBy(context, IssueDrawnByProperty, target.IsPublicIssue, target.m_issueDrawnBy);
            }
        }

        /// <summary>
        /// Internal wrappers let other code run the same operator check with explicit values
        /// instead of a DrawingRevision target.
        /// </summary>
        internal static void ValidateIssueDrawnBy(IRuleContext context, IPropertyInfo propertyInfo, bool isPublicIssue, string value)
        {
            ValidateIssueOperatorField(context, propertyInfo, isPublicIssue, value);
        }

        private class ValidateIssueCheckedByRule : Csla.Rules.BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                DrawingRevision target = (DrawingRevision)context.Target;
                ValidateIssueOperatorField(context, IssueCheckedByProperty, target.IsPublicIssue, target.m_issueCheckedBy);
            }
        }

        internal static void ValidateIssueCheckedBy(IRuleContext context, IPropertyInfo propertyInfo, bool isPublicIssue, string value)
        {
            ValidateIssueOperatorField(context, propertyInfo, isPublicIssue, value);
        }

        private class ValidateIssueApprovedByRule : Csla.Rules.BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                DrawingRevision target = (DrawingRevision)context.Target;
                ValidateIssueOperatorField(context, IssueApprovedByProperty, target.IsPublicIssue, target.m_issueApprovedBy);
            }
        }

        internal static void ValidateIssueApprovedBy(IRuleContext context, IPropertyInfo propertyInfo, bool isPublicIssue, string value)
        {
            ValidateIssueOperatorField(context, propertyInfo, isPublicIssue, value);
        }

        /// <summary>
        /// Public issues need a non-blank value, so "  " raises the required-rule error. Internal
        /// issues must be exactly empty, so "AB" adds the RevisionIsNotPublicIssue message with the
        /// property's friendly name inserted. The value is trimmed without a null check.
        /// </summary>
        private static void ValidateIssueOperatorField(IRuleContext context, IPropertyInfo propertyInfo, bool isPublicIssue, string value)
        {
            if (isPublicIssue)
            {
                if (value.Trim() == string.Empty)
                    context.AddErrorResultRequiredRule(propertyInfo);
            }
            else if (value != string.Empty)
                context.AddErrorResult(string.Format(StringsCtb.RevisionIsNotPublicIssue, propertyInfo.FriendlyName));
        }
        #endregion

        #region Data Access

        #region Child Create

        /// <summary>
        /// Assigns a new Guid and checks all rules, so a new revision starts with its validation
        /// state computed. With the default field values (not public, empty operators), the
        /// operator rules pass.
        /// </summary>
        [Csla.RunLocal]
        protected override void Child_Create()
        {
            m_id = Guid.NewGuid();
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// Same as the parameterless overload, but keeps the id the caller supplied.
        /// </summary>
        [Csla.RunLocal]
        private void Child_Create(Guid id)
        {
            m_id = id;
            BusinessRules.CheckRules();
        }

        #endregion //Child Create

        #region Child Fetch

        private void Child_Fetch(DalEfDrawingRevision data)
        {
            // Copies the row into the backing fields without going through the setters. Guards
            // such as AsBuilt's CanBeAsBuilt check and the operator-field checks are therefore not
            // applied to stored data.
            var rev = data.Revision;
            m_id = rev.Id;
            m_drawingId = rev.DrawingId;
            m_construction = rev.Construction;
            m_tender = rev.Tender;
            m_approval = rev.Approval;
            m_preliminary = rev.Preliminary;
            m_workInProgress = rev.WorkInProgress;
            // CheckPrint is stored as a number and cast back to the enum here; SetData writes it
            // as a byte.
            m_checkPrint = (CheckPrint)rev.CheckPrint;
            m_asBuilt = rev.AsBuilt;
            m_isPublicIssue = rev.IsPublicIssue;
            // A null IsRedundant column reads as false. Optional text columns go through
            // ToStringEmpty, so the empty-means-default convention holds for Status and
            // Description.
            m_isRedundant = rev.IsRedundant.GetValueOrDefault();
            m_alternativeCode = rev.AlternativeCode.ToStringEmpty();
            m_status = rev.Status.ToStringEmpty();
            m_description = rev.Description.ToStringEmpty();
            m_issueDrawnBy = rev.IssueDrawnBy;
            m_issueCheckedBy = rev.IssueCheckedBy;
            m_issueApprovedBy = rev.IssueApprovedBy;
            m_issueVerifiedBy = rev.IssueVerifiedBy;
            m_date = rev.Date;
            m_tags = rev.Tags.ToStringEmpty();
            m_notes = rev.Notes.ToStringEmpty();
            m_lastChanged = rev.LastChanged;
            // Related files are loaded eagerly from the same DAL wrapper, so a fetched revision
            // never takes the lazy-create path in RelatedFiles.
            LoadProperty(RelatedFilesProperty, DrawingRevisionRelatedFiles.GetDrawingRevisionRelatedFiles(data.RelatedFiles));
        }

        #endregion //Child Fetch

        #region Child Insert & Update & LoadLastChanged

        /// <summary>
        /// A description equal to the current default is stored as empty, so it keeps following the
        /// default after later stage changes. Any exception while computing the default is
        /// swallowed, leaving the description as it was.
        /// </summary>
        private void CheckDescription()
        {
            try
            {
                if (m_description == this.DefaultDescription)
                    m_description = string.Empty;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Inserts the child object .
        /// </summary>
        /// <param name="drawing">The Drawing.</param>
        private void Child_Insert(Drawing drawing, bool useBatchProcessor, List<Guid> revisionIds)
        {
            // DrawingId is taken from the parent drawing passed in by the data portal; this is the
            // only place it is assigned apart from fetch.
            m_drawingId = drawing.Id;
            CheckDescription();
            using (var dbManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext ctx = dbManager.DbContext;
                var data = new DalEf.DrawingRevision();
                SetData(data);
                // In batch mode the insert is only queued and the id is collected in revisionIds.
                // m_lastChanged is not updated here, and LoadLastChanged can set it afterwards.
                // Otherwise the row is saved at once and the LastChanged value from the saved
                // entity is kept.
                if (useBatchProcessor)
                {
                    ctx.BatchProcessor.AppendInsertCommand(data);
                    revisionIds.Add(m_id);
                }
                else
                {
                    ctx.DrawingRevisions.Add(data);
                    ctx.SaveChanges();
                    m_lastChanged = data.LastChanged;
                }
                // Related files are pushed after this revision's row in both modes, using the same
                // batch setting.
                UpdateChildren(useBatchProcessor);
            }
        }

        /// <summary>
        /// Updates the child object .
        /// </summary>
        private void Child_Update(Drawing drawing, bool useBatchProcessor, List<Guid> revisionIds)
        {
            // The description normalisation runs before the dirty check. It writes the field
            // directly, so it does not by itself make the object dirty.
            CheckDescription();
            using (var dbManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Only a self-dirty revision writes its own row. Children are updated regardless,
                // so an edit to a related file alone is still saved.
                if (IsSelfDirty)
                {
                    EfDbContext ctx = dbManager.DbContext;
                    var data = new DalEf.DrawingRevision();
                    SetData(data);
                    // The LastChanged value loaded earlier is sent with the row. After an
                    // immediate save, the refreshed value is read back into m_lastChanged.
                    data.LastChanged = m_lastChanged;
                    if (useBatchProcessor)
                    {
                        ctx.BatchProcessor.AppendUpdateCommand(data);
                        revisionIds.Add(m_id);
                    }
                    else
                    {
                        // Attaches a new entity marked as modified instead of loading the row
                        // first, so every column from SetData is written.
                        ctx.AttachAsModified(data);
                        ctx.SaveChanges();
                        m_lastChanged = data.LastChanged;
                    }
                }
                UpdateChildren(useBatchProcessor);
            }
        }

        internal void LoadLastChanged(DateTime lastChanged)
        {
            // Sets the last-changed value from outside, such as after a batch run where
            // Child_Insert and Child_Update do not refresh it.
            m_lastChanged = lastChanged;
        }
        #endregion // Child Insert and Update

        #region Common Data Access

        private void BeforeSave()
        {
            // Trims each string field in place before it is copied, so the object itself also
            // holds trimmed values after saving. Each field must be non-null here, because Trim is
            // called directly.
            m_alternativeCode = m_alternativeCode.Trim();
            m_status = m_status.Trim();
            m_description = m_description.Trim();
            m_issueDrawnBy = m_issueDrawnBy.Trim();
            m_issueCheckedBy = m_issueCheckedBy.Trim();
            m_issueApprovedBy = m_issueApprovedBy.Trim();
            m_issueVerifiedBy = m_issueVerifiedBy.Trim();
            m_tags = m_tags.Trim();
            m_notes = m_notes.Trim();
        }

        /// <summary>
        /// Copies values to Data Access Layer (DAL) business object.
        /// </summary>
        private void SetData(DalEf.DrawingRevision data)
        {
            // Trimming happens first so the DAL row receives trimmed values. Optional text columns
            // pass through ToNullable, the counterpart of ToStringEmpty in Child_Fetch, while the
            // operator codes are copied as they are.
            BeforeSave();
            data.Id = m_id;
            data.DrawingId = m_drawingId;
            data.Construction = m_construction;
            data.Tender = m_tender;
            data.Approval = m_approval;
            data.Preliminary = m_preliminary;
            data.WorkInProgress = m_workInProgress;
            data.CheckPrint = (byte)m_checkPrint;
            data.AsBuilt = m_asBuilt;
            data.IsPublicIssue = m_isPublicIssue;
            data.IsRedundant = m_isRedundant;
            data.AlternativeCode = m_alternativeCode.ToNullable();
            data.Status = m_status.ToNullable();
            data.Description = m_description.ToNullable();
            data.IssueDrawnBy = m_issueDrawnBy;
            data.IssueCheckedBy = m_issueCheckedBy;
            data.IssueApprovedBy = m_issueApprovedBy;
            data.IssueVerifiedBy = m_issueVerifiedBy;
            data.Date = m_date;
            data.Tags = m_tags.ToNullable();
            data.Notes = m_notes.ToNullable();
        }

        private void UpdateChildren(bool useBatchProcessor)
        {
            // Skips the related-file list when it was never loaded, so a revision whose files were
            // never read leaves them untouched.
            if (FieldManager.FieldExists(RelatedFilesProperty))
                DataPortal.UpdateChild(ReadProperty(RelatedFilesProperty), this, useBatchProcessor);
        }

        #endregion

        #region Child DeleteSelf, 

        /// <summary>
        /// Self-deletes the child object itself.
        /// </summary>
        private void Child_DeleteSelf()
        {
            using (var dbManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext ctx = dbManager.DbContext;
                // Deletes only this revision's row, by its primary key m_id.
                ctx.DeleteByPK<DalEf.DrawingRevision>(m_id);
            }
        }

        #endregion //Child DeleteSelf

        #region Additional Fetch

        #region Command GetTags

        /// <summary>
        /// Command run through the data portal. The static methods build it with a project id, the
        /// portal runs DataPortal_Execute, and Result is read from the instance the portal returns.
        /// </summary>
        [Serializable]
        private class CommandGetTags : CslaCommandBase<CommandGetTags>
        {
            public static string[] Execute(Guid projectId)
            {
                var cmd = new CommandGetTags(projectId);
                // Result is read from the returned command, which is the one DataPortal_Execute
                // filled, not from the instance created above.
                cmd = DataPortal.Execute<CommandGetTags>(cmd);
                return cmd.Result;
            }

            public static async Task<string[]> ExecuteAsync(Guid projectId)
            {
                var cmd = new CommandGetTags(projectId);
                cmd = await DataPortal.ExecuteAsync<CommandGetTags>(cmd);
                return cmd.Result;
            }

            public Guid ProjectId { get; private set; }
            public string[] Result { get; private set; }

            private void Create(Guid projectId)
            {
                ProjectId = projectId;
            }

            private CommandGetTags(Guid projectId)
            {
                Create(projectId);
            }

            public CommandGetTags() { /* Require use of factory methods */ }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    var jobTagsDirect =
                        from s in ctx.CommonStrings
                        where s.Type == (int)CommonStringType.DrawingRevisionTag
                        select s.Value;
                    // Predefined revision tags apply to all projects. Used revision tags are filtered to the project
                    // and de-duplicated before TagsHelper merges and sorts them.
                    var jobTags = jobTagsDirect.Distinct();

                    // Used tags are the raw Tags strings of revisions with non-empty tags whose
                    // drawing belongs to the project through DrawingBase and JobBase.
                    var drawingRevisionTags =
                        from r in ctx.DrawingRevisions where r.Drawing.DrawingBase.JobBase.ProjectId == ProjectId && r.Tags != null && r.Tags != string.Empty
                        select r.Tags;
                    var all = drawingRevisionTags.Distinct();

                    // Both queries are passed unexecuted. Because GetSortedTags returns an array,
                    // they are enumerated inside this call, while the context is still open within
                    // the using block.
                    Result = TagsHelper.GetSortedTags(true, jobTags, all);
                }
            }
        }

        /// <summary>
        /// Synchronous and asynchronous entry points that return the tag suggestions for a project
        /// through the command above.
        /// </summary>
        public static string[] GetTags(Guid projectId)
        {
            return CommandGetTags.Execute(projectId);
        }

        public async static Task<string[]> GetTagsAsync(Guid projectId)
        {
            return await CommandGetTags.ExecuteAsync(projectId);
        }

        #endregion

        #endregion

        #endregion //Data Access

        #endregion //Business Methods

        #region Private Data Fields

        private Guid m_id;
        private Guid m_drawingId;
        /// <summary>
        /// Last-changed value from the database. It is sent back on update and refreshed after
        /// immediate saves or through LoadLastChanged.
        /// </summary>
        private DateTime m_lastChanged;
        /// <summary>
        /// Stage counters start at NULL, so a new revision has no stage until one is set.
        /// </summary>
        private short m_construction = NULL;
        private short m_tender = NULL;
        private short m_approval = NULL;
        private short m_preliminary = NULL;
        private short m_workInProgress = NULL;
        /// <summary>
        /// No check-print state by default, which together with NULL counters lets a new revision
        /// be marked as-built.
        /// </summary>
        private CheckPrint m_checkPrint = CheckPrint.None;
        private bool m_asBuilt = false;
        private bool m_isPublicIssue = false;
        private bool m_isRedundant = false;
        private string m_alternativeCode = string.Empty;
        /// <summary>
        /// Empty status and description mean the computed default is shown; any non-empty value is
        /// treated as custom.
        /// </summary>
        private string m_status = string.Empty;
        private string m_description = string.Empty;
        /// <summary>
        /// Operator codes start empty, which satisfies the validation rules while the revision is
        /// not a public issue.
        /// </summary>
        private string m_issueDrawnBy = string.Empty;
        private string m_issueCheckedBy = string.Empty;
        private string m_issueApprovedBy = string.Empty;
        private string m_issueVerifiedBy = string.Empty;
        /// <summary>
        /// Held in UTC; the Date property converts it to and from local time.
        /// </summary>
        private DateTime m_date = DateTime2.UtcNow0;
        private string m_tags = string.Empty;
        /// <summary>
        /// Cache for TagsValueItem, rebuilt by the Tags setter or lazily on first read.
        /// </summary>
        private TagsValueItem m_tagsValueItem = default(TagsValueItem);
        private string m_notes = string.Empty;
        /// <summary>
        /// Null until PdfFilePath first computes a path while a drawing and project are reachable.
        /// </summary>
        private string m_pdfFilePath = default(string);
        #endregion
    }

    #endregion
}
