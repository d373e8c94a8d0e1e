/*
 * Holds one saved layout for an OutIssue advice: a name, flags for line number, type, file name
 * and four titles, a title display style, a page orientation, and a child list of columns. The
 * static factories go through the CSLA data portal. Create runs locally and assigns a fresh Guid,
 * and fetch loads the row plus its columns ordered by SortOrder. Save either inserts or updates
 * through SetData, then saves the columns. m_lastChanged is read at fetch, written into the entity
 * on update and refreshed from the entity after every save.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Core;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Csla.Serialization;
using Csla.Serialization.Mobile;
using Csla.Security;
using Dravidor.Business;
using Dravidor.Data.Ef;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// OutIssueAdviceTemplate (editable root business object).
	/// </summary>
	[Serializable]
	public class OutIssueAdviceTemplate : CtBusinessBase<OutIssueAdviceTemplate>, IHasId
	{
        /// <summary>
        /// Registered CSLA property backed by m_id; it has no setter, so the id changes only where
        /// DataPortal_Create or DataPortal_Fetch assign m_id.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        [System.ComponentModel.DataObjectField(true, true)]
		public Guid Id
		{
			get { return GetProperty(IdProperty, m_id) ; }
		}
        private Guid m_id;
        /// <summary>
        /// Value the store holds for the row, copied from the entity after fetch and after each
        /// save and sent back with every update; it is not exposed as a property.
        /// </summary>
        private DateTime m_lastChanged;
        /// <summary>
        /// Checks m_id with IsEmpty; DataPortal_Create replaces it with Guid.NewGuid(), and fetch
        /// replaces it with the stored id.
        /// </summary>
        public bool IsDefault => m_id.IsEmpty();

        /// <summary>
        /// The attributes below declare the name required and at most NAME_MAX_LENGTH (50)
        /// characters; ToString falls back to a type label when it is blank.
        /// </summary>
        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>The Name.</value>
        [Required, StringLength(NAME_MAX_LENGTH)]
		public string Name
		{
			get { return GetProperty(NameProperty, m_name); }
			set { SetProperty(NameProperty, ref m_name, value); }
		}
        public const int NAME_MAX_LENGTH = 50;
        /// <summary>
        /// Starts as empty rather than null so ToString can call Trim on a new object without
        /// throwing.
        /// </summary>
        private string m_name = string.Empty;

        public static readonly PropertyInfo<bool> ShowLineNumberProperty = RP<bool>(p => p.ShowLineNumber, StringsCtb.ShowLineNumber);
        /// <summary>
        /// Gets or sets the ShowLineNumber.
        /// </summary>
        /// <value><c>true</c> if ShowLineNumber; otherwise, <c>false</c>.</value>
		public bool ShowLineNumber
		{
			get { return GetProperty(ShowLineNumberProperty, m_showLineNumber); }
			set { SetProperty(ShowLineNumberProperty, ref m_showLineNumber, value); }
		}
        /// <summary>
        /// The display flags all default to true, so a new template shows every optional part until
        /// one is switched off.
        /// </summary>
        private bool m_showLineNumber = true;

        public static readonly PropertyInfo<bool> ShowTypeProperty = RP<bool>(p => p.ShowType, StringsCtb.ShowType);
        /// <summary>
        /// Gets or sets the ShowType.
        /// </summary>
        /// <value><c>true</c> if ShowType; otherwise, <c>false</c>.</value>
		public bool ShowType
		{
			get { return GetProperty(ShowTypeProperty, m_showType); }
			set { SetProperty(ShowTypeProperty, ref m_showType, value); }
		}
        private bool m_showType = true;

        public static readonly PropertyInfo<bool> ShowFileNameProperty = RP<bool>(p => p.ShowFileName, StringsCtb.ShowFileName);
        /// <summary>
        /// Gets or sets the ShowFileName.
        /// </summary>
        /// <value><c>true</c> if ShowFileName; otherwise, <c>false</c>.</value>
		public bool ShowFileName
		{
			get { return GetProperty(ShowFileNameProperty, m_showFileName); }
			set { SetProperty(ShowFileNameProperty, ref m_showFileName, value); }
		}
        private bool m_showFileName = true;

        /// <summary>
        /// The four title labels share one resource string with a number appended, e.g.
        /// StringsCtb.ShowTitle followed by " 1".
        /// </summary>
        public static readonly PropertyInfo<bool> ShowTitle1Property = RP<bool>(p => p.ShowTitle1, StringsCtb.ShowTitle + " 1");
        /// <summary>
        /// Gets or sets the ShowTitle1.
        /// </summary>
        /// <value><c>true</c> if ShowTitle1; otherwise, <c>false</c>.</value>
		public bool ShowTitle1
		{
			get { return GetProperty(ShowTitle1Property, m_showTitle1); }
			set { SetProperty(ShowTitle1Property, ref m_showTitle1, value); }
		}
        private bool m_showTitle1 = true;

        public static readonly PropertyInfo<bool> ShowTitle2Property = RP<bool>(p => p.ShowTitle2, StringsCtb.ShowTitle + " 2");
        /// <summary>
        /// Gets or sets the ShowTitle2.
        /// </summary>
        /// <value><c>true</c> if ShowTitle2; otherwise, <c>false</c>.</value>
		public bool ShowTitle2
		{
			get { return GetProperty(ShowTitle2Property, m_showTitle2); }
			set { SetProperty(ShowTitle2Property, ref m_showTitle2, value); }
		}
        private bool m_showTitle2 = true;

        public static readonly PropertyInfo<bool> ShowTitle3Property = RP<bool>(p => p.ShowTitle3, StringsCtb.ShowTitle + " 3");
        /// <summary>
        /// Gets or sets the ShowTitle3.
        /// </summary>
        /// <value><c>true</c> if ShowTitle3; otherwise, <c>false</c>.</value>
		public bool ShowTitle3
		{
			get { return GetProperty(ShowTitle3Property, m_showTitle3); }
			set { SetProperty(ShowTitle3Property, ref m_showTitle3, value); }
		}
        private bool m_showTitle3 = true;

        public static readonly PropertyInfo<bool> ShowTitle4Property = RP<bool>(p => p.ShowTitle4, StringsCtb.ShowTitle + " 4");
        /// <summary>
        /// Gets or sets the ShowTitle4.
        /// </summary>
        /// <value><c>true</c> if ShowTitle4; otherwise, <c>false</c>.</value>
		public bool ShowTitle4
		{
			get { return GetProperty(ShowTitle4Property, m_showTitle4); }
			set { SetProperty(ShowTitle4Property, ref m_showTitle4, value); }
		}
        private bool m_showTitle4 = true;
        /// <summary>
        /// True when at least one title flag is set; e.g. only ShowTitle3 true gives true, while
        /// all four false gives false.
        /// </summary>
        public bool ShowAnyTitles => ShowTitle1 || ShowTitle2 || ShowTitle3 || ShowTitle4;

        public static readonly PropertyInfo<OutIssueAdviceTitleDisplayStyle> TitleDisplayStyleProperty = RP<OutIssueAdviceTitleDisplayStyle>(p => p.TitleDisplayStyle, StringsCtb.TitleDisplayStyle);
        public OutIssueAdviceTitleDisplayStyle TitleDisplayStyle
        {
            get { return GetProperty(TitleDisplayStyleProperty, m_titleDisplayStyle); }
            set { SetProperty(TitleDisplayStyleProperty, ref m_titleDisplayStyle, value); }
        }
        /// <summary>
        /// New templates start with all titles in one cell on several lines, which is the only
        /// style FormatTitles turns into text.
        /// </summary>
        private OutIssueAdviceTitleDisplayStyle m_titleDisplayStyle = OutIssueAdviceTitleDisplayStyle.OneCellWithMultipleLines;

        public static readonly PropertyInfo<PageOrientationEnum> PageOrientationProperty = RP<PageOrientationEnum>(p => p.PageOrientation, StringsCtb.PageOrientation);
        /// <summary>
        /// Gets or sets the PageOrientation.
        /// </summary>
        public PageOrientationEnum PageOrientation
        {
            get { return GetProperty(PageOrientationProperty, m_pageOrientation); }
            set { SetProperty(PageOrientationProperty, ref m_pageOrientation, value); }
        }
        /// <summary>
        /// Starts at the enum's default member; SetData stores it as a byte and DataPortal_Fetch
        /// casts it back.
        /// </summary>
        private PageOrientationEnum m_pageOrientation = default(PageOrientationEnum);

        /// <summary>
        /// Registered with RelationshipTypes.LazyLoad, so the child list is not built with the
        /// object; it appears through LoadProperty in DataPortal_Fetch or on the first read of
        /// Columns.
        /// </summary>
        public static readonly PropertyInfo<OutIssueAdviceTemplateColumns> ColumnsProperty = RegisterProperty<OutIssueAdviceTemplateColumns>(p => p.Columns, StringsBiz.Columns, RelationshipTypes.LazyLoad);

        /// <summary>
        /// Only an id that passes IsNotEmpty may be deleted; otherwise DataPortal_Delete returns
        /// without touching the database.
        /// </summary>
        public static bool CanBeDeleted(Guid id)
        {
            return id.IsNotEmpty();
        }

        /// <summary>
        /// Fills the StringsBiz.NewObject format with the lower-cased type label; ToString uses it
        /// for unnamed new objects.
        /// </summary>
        public static string NewOutIssueAdviceTemplateName =>
            string.Format(StringsBiz.NewObject, StringsCtb.OutIssueAdviceTemplate.ToLower());

        /// <summary>
        /// Returns the trimmed name when it is not blank, e.g. "  Main " gives "Main". A blank name
        /// gives the new-object label while IsNew is true, and the plain type label once the object
        /// is saved or fetched.
        /// </summary>
        public override string ToString()
        {
            string val = m_name.Trim();
            if (val != string.Empty)
                return val;
            return IsNew ? NewOutIssueAdviceTemplateName : StringsCtb.OutIssueAdviceTemplate;
        }

        /// <summary>
        /// On the first read with nothing loaded, LazyGetProperty calls the
        /// NewOutIssueAdviceTemplateColumns factory and keeps the result, which makes FieldExists
        /// true in UpdateChildren.
        /// </summary>
        public OutIssueAdviceTemplateColumns Columns => LazyGetProperty(ColumnsProperty, OutIssueAdviceTemplateColumns.NewOutIssueAdviceTemplateColumns);

        /// <summary>
        /// Adds no rules of its own; only the base class rules apply.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #region Factory Methods

        /// <summary>
        /// Each factory routes through the data portal to the matching DataPortal_ method below;
        /// saving happens on the instance, where CSLA chooses Insert or Update.
        /// </summary>
        public static OutIssueAdviceTemplate NewOutIssueAdviceTemplate() { return DataPortal.Create<OutIssueAdviceTemplate>(); }
        public static OutIssueAdviceTemplate GetOutIssueAdviceTemplate(Guid id) { return DataPortal.Fetch<OutIssueAdviceTemplate>(id); }
        public static void DeleteOutIssueAdviceTemplate(Guid id) { DataPortal.Delete<OutIssueAdviceTemplate>(id); }
        #endregion

        #region Data Access

        /// <summary>
        /// RunLocal keeps creation on the calling side, so no database is used and the Guid is made
        /// here rather than by the store; CheckRules evaluates the rules at once, so the new
        /// object's validity is known before any edit.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
		{
            m_id = Guid.NewGuid();
            BusinessRules.CheckRules();
		}

        /// <summary>
        /// Single throws when no row, or more than one row, has this id. Fields are set directly
        /// rather than through SetProperty, so loading does not mark the object changed.
        /// </summary>
        private void DataPortal_Fetch(Guid id)
		{
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = ctxManager.DbContext;
                var data = ctx.OutIssueAdviceTemplates.Where(r => r.Id == id).Single();

                m_id = data.Id;
                m_name = data.Name;
                m_showLineNumber = data.ShowLineNumber;
                m_showType = data.ShowType;
                m_showFileName = data.ShowFileName;
                m_showTitle1 = data.ShowTitle1;
                m_showTitle2 = data.ShowTitle2;
                m_showTitle3 = data.ShowTitle3;
                m_showTitle4 = data.ShowTitle4;
                // The stored bytes are cast back to enums, reversing the casts in SetData.
                m_titleDisplayStyle = (OutIssueAdviceTitleDisplayStyle)data.TitleDisplayStyle;
                m_pageOrientation = (PageOrientationEnum)data.PageOrientation;

                m_lastChanged = data.LastChanged;

                // Columns are sorted by SortOrder before the child list is built, so the list
                // keeps the stored order.
                var columns = data.OutIssueAdviceTemplateColumns.OrderBy(c => c.SortOrder).ToArray();
                LoadProperty(ColumnsProperty, OutIssueAdviceTemplateColumns.GetOutIssueAdviceTemplateColumns(columns));
            }
        }

        /// <summary>
        /// TransactionalTypes.Manual means CSLA opens no transaction around this method.
        /// </summary>
        [Transactional(TransactionalTypes.Manual)]
        protected override void DataPortal_Insert()
        {
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = ctxManager.DbContext;
                // A fresh entity filled by SetData; LastChanged is not set here and is read back
                // from the entity after SaveChanges.
                var data = new DalEf.OutIssueAdviceTemplate();
                SetData(data);

                ctx.OutIssueAdviceTemplates.Add(data);
                ctx.SaveChanges();

                m_lastChanged = data.LastChanged;
                // Children are saved after the parent row exists, while the context manager is
                // still open.
                UpdateChildren();
            }
        }

        [Transactional(TransactionalTypes.Manual)]
        protected override void DataPortal_Update()
        {
            // IsSelfDirty looks only at this object's own fields, so a change to the columns alone
            // skips the parent row but still reaches UpdateChildren.
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // if this object has been marked as dirty, then update
                if (IsSelfDirty)
                {
                    var ctx = ctxManager.DbContext;
                    var data = new DalEf.OutIssueAdviceTemplate();
                    SetData(data);
                    // Carries the value read at fetch or at the last save, so the attached entity
                    // holds the stored LastChanged rather than a default.
                    data.LastChanged = m_lastChanged;

                    // The detached entity is attached as modified instead of re-reading the row
                    // first.
                    ctx.AttachAsModified(data);

                    ctx.SaveChanges();

                    m_lastChanged = data.LastChanged;
                }

                UpdateChildren();
            }
        }
        /// <summary>
        /// Copies every persisted field except LastChanged, which Insert reads back from the store
        /// and Update sets after this call; enums are narrowed to byte to match the entity.
        /// </summary>
        private void SetData(DalEf.OutIssueAdviceTemplate data)
        {
            data.Id = m_id;
            data.Name = m_name;
            data.ShowLineNumber = m_showLineNumber;
            data.ShowType = m_showType;
            data.ShowFileName = m_showFileName;
            data.ShowTitle1 = m_showTitle1;
            data.ShowTitle2 = m_showTitle2;
            data.ShowTitle3 = m_showTitle3;
            data.ShowTitle4 = m_showTitle4;
            data.TitleDisplayStyle = (byte)m_titleDisplayStyle;
            data.PageOrientation = (byte)m_pageOrientation;
        }

        /// <summary>
        /// FieldExists is false when Columns was never fetched or read, so nothing is sent for a
        /// child list that was never created.
        /// </summary>
        private void UpdateChildren()
        {
            // update (thus deleting) any deferred deletions
            if (FieldManager.FieldExists(ColumnsProperty))
                DataPortal.UpdateChild(ReadProperty(ColumnsProperty), this);
        }

        [Transactional(TransactionalTypes.Manual)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deletes by this object's own id through the same path as the static delete,
            // including the CanBeDeleted check.
            DataPortal_Delete(m_id);
        }

        [Transactional(TransactionalTypes.Manual)]
        private void DataPortal_Delete(Guid id)
		{
            if (!CanBeDeleted(id))
                return;
            using (var ctxManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Deletes by primary key without loading the entity first.
                ctxManager.DbContext.DeleteByPK<DalEf.OutIssueAdviceTemplate>(id);
            }
        }

        #endregion

        /// <summary>
        /// Display names supplied to the base class for one template and for several.
        /// </summary>
        protected override string FriendlyNameSingular => StringsCtb.OutIssueAdviceTemplate;
        protected override string FriendlyNamePlural => StringsCtb.OutIssueAdviceTemplates;
    }
}
