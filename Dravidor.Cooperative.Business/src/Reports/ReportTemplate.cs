/*
 * Keeps one editable report template: name, title, areas, paper and orientation, plus child lists
 * of fields and options whose shape comes from a ReportTemplateType. Create takes the type
 * directly. Fetch reads the row and finds the type from its stored key unless the caller supplies
 * one, then loads the child rows with that id. Insert and update write the template row and then,
 * in the same TransactionScope and shared EF context, let the child lists save themselves under
 * the template's id. Delete removes the field and option rows before the template row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A saved report layout of a report template type: its title, paper, and which fields
    /// (columns) it shows, in which order, with which headers; and the values of its options.
    /// </summary>
    [Serializable]
    public class ReportTemplate : IdLastChangedBusinessBase<ReportTemplate>
    {
        #region Properties

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        private string m_name = string.Empty;
        [Required]
        [StringLength(50)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        public static readonly PropertyInfo<string> TitleProperty = RP<string>(p => p.Title, StringsScb.Title);
        private string m_title = string.Empty;
        [StringLength(100)]
        public string Title
        {
            get { return GetProperty(TitleProperty, m_title); }
            set { SetProperty(TitleProperty, ref m_title, value); }
        }

        /// <summary>
        /// The title, or the name when there is no title.
        /// </summary>
        public string TitleOrName
        {
            // Reads the backing fields directly, so no property read rules apply, and a title of
            // only spaces counts as missing. Example: title "  " with name "Weekly" gives
            // "Weekly".
            get { return m_title.Trim().Length != 0 ? m_title : m_name; }
        }

        public static readonly PropertyInfo<string> AreasProperty = RP<string>(p => p.Areas, StringsScb.Areas);
        private string m_areas = string.Empty;
        /// <summary>
        /// The report contexts (by name, one a line) the template is offered for; empty for all.
        /// </summary>
        public string Areas
        {
            get { return GetProperty(AreasProperty, m_areas); }
            set { SetProperty(AreasProperty, ref m_areas, value); }
        }

        public static readonly PropertyInfo<PaperSizeEnum> PaperSizeProperty = RP<PaperSizeEnum>(p => p.PaperSize, StringsScb.PaperSize);
        private PaperSizeEnum m_paperSize = PaperSizeEnum.A4;
        public PaperSizeEnum PaperSize
        {
            get { return GetProperty(PaperSizeProperty, m_paperSize); }
            set { SetProperty(PaperSizeProperty, ref m_paperSize, value); }
        }

        public static readonly PropertyInfo<PageOrientationEnum> PageOrientationProperty = RP<PageOrientationEnum>(p => p.PageOrientation, StringsScb.PageOrientation);
        private PageOrientationEnum m_pageOrientation = PageOrientationEnum.Landscape;
        public PageOrientationEnum PageOrientation
        {
            get { return GetProperty(PageOrientationProperty, m_pageOrientation); }
            set { SetProperty(PageOrientationProperty, ref m_pageOrientation, value); }
        }

        /// <summary>
        /// Not a managed property: it is set only by DataPortal_Create and DataPortal_Fetch, and
        /// SetData, Fields and Options all read it.
        /// </summary>
        private ReportTemplateType m_reportTemplateType;
        public ReportTemplateType ReportTemplateType
        {
            get { return m_reportTemplateType; }
        }

        public static readonly PropertyInfo<ReportTemplateFields> FieldsProperty =
            RegisterProperty<ReportTemplateFields>(p => p.Fields, StringsScb.Fields, RelationshipTypes.LazyLoad);
        public ReportTemplateFields Fields
        {
            get
            {
                // If no list is loaded yet, a default list is built from the type's field types
                // instead of being read from the database; create and fetch both load the list
                // beforehand.
                if (!FieldManager.FieldExists(FieldsProperty))
                    LoadProperty(FieldsProperty, ReportTemplateFields.NewReportTemplateFields(m_reportTemplateType.FieldTypes));
                return GetProperty(FieldsProperty);
            }
        }

        public static readonly PropertyInfo<ReportTemplateOptions> OptionsProperty =
            RegisterProperty<ReportTemplateOptions>(p => p.Options, StringsScb.Options, RelationshipTypes.LazyLoad);
        public ReportTemplateOptions Options
        {
            get
            {
                if (!FieldManager.FieldExists(OptionsProperty))
                    LoadProperty(OptionsProperty, ReportTemplateOptions.NewReportTemplateOptions(m_reportTemplateType.OptionTypes));
                return GetProperty(OptionsProperty);
            }
        }

        public override string ToString()
        {
            return TitleOrName;
        }

        #endregion

        #region Factory Methods

        public static ReportTemplate NewReportTemplate(ReportTemplateType reportTemplateType)
        {
            // DataPortal_Create is marked RunLocal, so it runs on the caller's side and no
            // database call is made until the template is saved.
            return DataPortal.Create<ReportTemplate>(reportTemplateType);
        }

        /// <summary>
        /// The template with the type its row names (among the types of the program's providers).
        /// </summary>
        public static ReportTemplate GetReportTemplate(Guid id)
        {
            // A null type in the criteria makes the fetch look the type up from the row's stored
            // key.
            return DataPortal.Fetch<ReportTemplate>(new Criteria(id, null));
        }

        public static async Task<ReportTemplate> GetReportTemplateAsync(Guid id)
        {
            return await DataPortal.FetchAsync<ReportTemplate>(new Criteria(id, null));
        }

        public static ReportTemplate GetReportTemplate(Guid id, ReportTemplateType reportTemplateType)
        {
            // The given type is used as it is, with no check against the key stored in the row.
            return DataPortal.Fetch<ReportTemplate>(new Criteria(id, reportTemplateType));
        }

        public static void DeleteReportTemplate(Guid id)
        {
            DataPortal.Delete<ReportTemplate>(id);
        }

        public static async Task DeleteReportTemplateAsync(Guid id)
        {
            await DataPortal.DeleteAsync<ReportTemplate>(id);
        }

        public ReportTemplate()
        {
        }

        [Serializable]
        private class Criteria
        {
            public Guid Id { get; private set; }
            public ReportTemplateType ReportTemplateType { get; private set; }

            public Criteria(Guid id, ReportTemplateType reportTemplateType)
            {
                Id = id;
                ReportTemplateType = reportTemplateType;
            }
        }

        #endregion

        #region Data Access

        [RunLocal]
        private void DataPortal_Create(ReportTemplateType reportTemplateType)
        {
            // The Guid is made here, so the id is known before the first insert and can be given
            // to the child rows.
            m_id = Guid.NewGuid();
            m_reportTemplateType = reportTemplateType;
            // The name starts as the type's name, and fields and options start from the type's
            // defaults, so a new template is complete even if nothing is edited.
            m_name = reportTemplateType.Name;
            LoadProperty(FieldsProperty, ReportTemplateFields.NewReportTemplateFields(reportTemplateType.FieldTypes));
            LoadProperty(OptionsProperty, ReportTemplateOptions.NewReportTemplateOptions(reportTemplateType.OptionTypes));
            // Rules are checked once, so validity reflects these defaults at once; for example, an
            // empty type name breaks the Required rule on Name.
            BusinessRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = manager.DbContext;
                // A missing row throws InvalidOperationException naming the object and the id
                // instead of returning an empty object.
                var data = context.ReportTemplates.FirstOrDefault(t => t.Id == criteria.Id);
                if (data == null)
                    throw new InvalidOperationException(string.Format(StringsScb.ObjectNotFound, StringsScb.ReportTemplate, criteria.Id));
                // A type passed by the caller wins; otherwise the stored integer key is looked up,
                // and an unknown key also throws.
                var type = criteria.ReportTemplateType ?? ReportTemplateTypes.FindReportTemplateType(data.Type);
                if (type == null)
                    throw new InvalidOperationException(string.Format(StringsScb.ReportTemplateTypeNotFound, data.Type));

                m_id = data.Id;
                m_reportTemplateType = type;
                m_name = data.Name;
                m_title = data.Title;
                m_areas = data.Areas;
                // The stored ints are cast with no range check, so an unknown number is kept as it
                // is in the enum.
                m_paperSize = (PaperSizeEnum)data.PaperSize;
                m_pageOrientation = (PageOrientationEnum)data.PageOrientation;
                // Kept so that an update can send it back with the row.
                m_lastChanged = data.LastChanged;

                var id = m_id;
                var fields = context.ReportTemplateFields.Where(f => f.ReportTemplateId == id).ToArray();
                var options = context.ReportTemplateOptions.Where(o => o.ReportTemplateId == id).ToArray();
                // Both child lists are loaded here, and each matches the stored rows against the
                // type's current field and option types.
                LoadProperty(FieldsProperty, ReportTemplateFields.GetReportTemplateFields(type.FieldTypes, fields));
                LoadProperty(OptionsProperty, ReportTemplateOptions.GetReportTemplateOptions(type.OptionTypes, options));
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = manager.DbContext;
                var data = new Dravidor.Cooperative.DalEf.ReportTemplate();
                SetData(data);
                context.ReportTemplates.Add(data);
                // The template row is saved before any child, so it exists before any child row
                // refers to its id; LastChanged is then read back from the entity.
                context.SaveChanges();
                m_lastChanged = data.LastChanged;
                UpdateChildren(context);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = manager.DbContext;
                // If only the children changed, the template row and its LastChanged are left
                // alone; the children are saved either way.
                if (base.IsSelfDirty)
                {
                    // A new entity carrying the current values and the fetched LastChanged is
                    // attached with AttachAsModified instead of loading the row first.
                    var data = new Dravidor.Cooperative.DalEf.ReportTemplate();
                    SetData(data);
                    data.LastChanged = m_lastChanged;
                    context.AttachAsModified(data);
                    context.SaveChanges();
                    m_lastChanged = data.LastChanged;
                }
                UpdateChildren(context);
            }
        }

        private void UpdateChildren(EfDbContext context)
        {
            // Only lists that were loaded are saved, and each gets the template id and the shared
            // context for its rows.
            if (FieldManager.FieldExists(FieldsProperty))
                DataPortal.UpdateChild(ReadProperty(FieldsProperty), m_id, context);
            if (FieldManager.FieldExists(OptionsProperty))
                DataPortal.UpdateChild(ReadProperty(OptionsProperty), m_id, context);
        }

        private void SetData(Dravidor.Cooperative.DalEf.ReportTemplate data)
        {
            data.Id = m_id;
            // The type is stored by its Key, and fetch finds it again through
            // FindReportTemplateType.
            data.Type = m_reportTemplateType.Key;
            // Trimming also writes back to the fields, so after saving the object holds the same
            // text as the row. Example: " Weekly " is stored and kept as "Weekly".
            data.Name = m_name = m_name.Trim();
            data.Title = m_title = m_title.Trim();
            data.Areas = m_areas = m_areas.Trim();
            data.PaperSize = (int)m_paperSize;
            data.PageOrientation = (int)m_pageOrientation;
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Reuses the delete by id with this object's own id.
            DataPortal_Delete(m_id);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = manager.DbContext;
                // Field and option rows are deleted one by one before the template row. Their keys
                // are read into arrays first, so each query has finished before the deletes run.
                foreach (var field in context.ReportTemplateFields.Where(f => f.ReportTemplateId == id).Select(f => f.Field).ToArray())
                    context.ReportTemplateFieldDelete(id, field);
                foreach (var option in context.ReportTemplateOptions.Where(o => o.ReportTemplateId == id).Select(o => o.Option).ToArray())
                    context.ReportTemplateOptionDelete(id, option);
                context.DeleteByPK<Dravidor.Cooperative.DalEf.ReportTemplate>(id);
            }
        }

        #endregion

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.ReportTemplate; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.ReportTemplates; }
        }
    }
}
