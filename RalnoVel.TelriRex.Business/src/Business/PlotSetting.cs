/*
 * Editable business object for one named plot configuration: device, paper size, style sheet, a
 * plot-to-file flag, rotation and scale type. Its static factory methods go through the CSLA data
 * portal, which calls the matching DataPortal_ method. Those methods copy between the private
 * fields and the Entity Framework row of the same name in the DalEf layer. The LastChanged value
 * read on fetch is kept privately and sent back with each update. A validation rule checks the
 * name against a PlotSettingList that is loaded once per instance.
 */
using Csla;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class PlotSetting : CtBusinessBase<PlotSetting>, IHasId
    {
        #region Attributes & Properties

        /// <summary>
        /// Set only by DataPortal_Create (a new Guid) or DataPortal_Fetch. Id exposes it read-only,
        /// and SetData copies it to the row as the key.
        /// </summary>
        private Guid m_id = Guid.Empty;

        /// <summary>
        /// Not exposed as a property. It carries the value from the fetch or the last save into the
        /// next update, so the row goes back with the value it was read with.
        /// </summary>
        private DateTime m_lastChanged;

        [DataObjectField(true, true)]
        public Guid Id
        {
            get { return GetProperty(IdProperty, m_id); }
        }

        private string m_name = string.Empty;

        [Required]
        [StringLength(50)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        /// <summary>
        /// Cached lookup used only by the uniqueness rule. NotUndoable keeps it out of undo
        /// snapshots, so undoing edits leaves the cached list as it is.
        /// </summary>
        [NotUndoable] private PlotSettingList m_plotSettingList = null;

        private PlotSettingList PlotSettingList
        {
            get
            {
                // Loaded on the first rule run with GetList defaults: no None entry, and both file
                // and device settings included. It is never refreshed for the life of this
                // instance, so rows stored after the load are not seen.
                if (m_plotSettingList == null)
                    m_plotSettingList = PlotSettingList.GetList();
                return m_plotSettingList;
            }
        }

        private string m_device = string.Empty;

        [Required]
        [StringLength(100)]
        public string Device
        {
            get { return GetProperty(DeviceProperty, m_device); }
            set { SetProperty(DeviceProperty, ref m_device, value); }
        }

        private string m_paperSize = string.Empty;

        [Required]
        [StringLength(100)]
        public string PaperSize
        {
            get { return GetProperty(PaperSizeProperty, m_paperSize); }
            set { SetProperty(PaperSizeProperty, ref m_paperSize, value); }
        }

        private string m_styleSheet = string.Empty;

        [Required]
        [StringLength(100)]
        public string StyleSheet
        {
            get { return GetProperty(StyleSheetProperty, m_styleSheet); }
            set { SetProperty(StyleSheetProperty, ref m_styleSheet, value); }
        }

        private bool m_plotToFile = false;

        public bool PlotToFile
        {
            get { return GetProperty(PlotToFileProperty, m_plotToFile); }
            set { SetProperty(PlotToFileProperty, ref m_plotToFile, value); }
        }

        private PlotRotation m_rotation = PlotRotation.Degrees000;

        public PlotRotation Rotation
        {
            get { return GetProperty(RotationProperty, m_rotation); }
            set { SetProperty(RotationProperty, ref m_rotation, value); }
        }

        private ScaleType m_scaleType = ScaleType.ScaleToFit;

        public ScaleType ScaleType
        {
            get { return GetProperty(ScaleTypeProperty, m_scaleType); }
            set { SetProperty(ScaleTypeProperty, ref m_scaleType, value); }
        }

        /// <summary>
        /// Display text for an unsaved setting with no name, built by inserting the lowercased type
        /// label into the NewObject format string.
        /// </summary>
        public static string NewPlotSettingName
        {
            get { return string.Format(StringsBiz.NewObject, StringsCtb.PlotSetting.ToLower()); }
        }

        #endregion Attributes & Properties

        #region Display Value

        /// <summary>
        /// Falls back in order: the trimmed name, then the new-object text while unsaved, then the
        /// plain type label. Example: a new setting named "  " trims to empty and shows
        /// NewPlotSettingName, while a fetched one with an empty name shows StringsCtb.PlotSetting.
        /// </summary>
        public override string ToString()
        {
            string name = m_name.Trim();
            if (name != string.Empty)
                return name;
            else if (IsNew)
                return NewPlotSettingName;

            return StringsCtb.PlotSetting;
        }

        #endregion Display Value

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            // Base rules are registered first so those added by the base classes stay in place
            // alongside the uniqueness rule.
            base.AddBusinessRules();

            BusinessRules.AddRule(new ValidateNameIsUniqueRule { PrimaryProperty = NameProperty });
        }

        /// <summary>
        /// Attached to NameProperty, so it reruns whenever Name is set. The lookup is an exact,
        /// case-sensitive match on the current name. A match carrying this object's own Id is its
        /// stored row and passes. Example: stored setting X keeping its name passes, but a new
        /// setting given X's name finds X's different Id and gets the IsNotUnique error.
        /// </summary>
        private class ValidateNameIsUniqueRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                PlotSetting target = (PlotSetting)context.Target;
                PlotSettingInfo info = target.PlotSettingList.GetPlotSettingInfo(target.m_name);
                if ((info != null) && (info.Id != target.m_id))
                    context.AddErrorResult(string.Format(StringsVal.IsNotUnique, PlotSetting.NameProperty.FriendlyName));
            }
        }

        #endregion Validation Rules

        #region Factory Methods

        public static PlotSetting NewPlotSetting()
        {
            return DataPortal.Create<PlotSetting>();
        }

        public static PlotSetting GetPlotSetting(Guid id)
        {
            return DataPortal.Fetch<PlotSetting>(id);
        }

        public static void DeletePlotSetting(Guid id)
        {
            DataPortal.Delete<PlotSetting>(id);
        }

        /// <summary>
        /// RunLocal keeps creation on the calling side, since nothing here touches the database.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // The key is made before any save, so Insert writes this Guid and the uniqueness rule
            // can tell this object apart from stored rows.
            m_id = Guid.NewGuid();

            // Runs every rule at once, so the new, empty object starts with its broken rules
            // listed rather than waiting for the first property change.
            BusinessRules.CheckRules();
        }

        /// <summary>
        /// Single throws when no row, or more than one row, has this id, so fetching a missing
        /// setting fails instead of returning an empty object. Fields are assigned directly, so
        /// loading runs no rules and raises no change notifications.
        /// </summary>
        private void DataPortal_Fetch(Guid id)
        {
            using (DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext> ctx = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                RalnoVel.TelriRex.DalEf.PlotSetting data = ctx.DbContext.PlotSettings.Where(p => p.Id == id).Single();

                m_id = data.Id;
                m_name = data.Name;
                m_device = data.Device;
                m_paperSize = data.PaperSize;
                m_styleSheet = data.StyleSheet;
                m_plotToFile = data.PlotToFile;
                // Stored as bytes, and the casts mirror SetData: a stored 2 becomes Degrees180.
                m_rotation = (PlotRotation)data.Rotation;
                m_scaleType = (ScaleType)data.ScaleType;

                m_lastChanged = data.LastChanged;
            }
        }

        /// <summary>
        /// Runs inside a TransactionScope, so the save commits or rolls back as a unit.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext> ctx = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                RalnoVel.TelriRex.DalEf.EfDbContext dbContext = ctx.DbContext;

                RalnoVel.TelriRex.DalEf.PlotSetting data = new RalnoVel.TelriRex.DalEf.PlotSetting();
                SetData(data);

                dbContext.PlotSettings.Add(data);
                dbContext.SaveChanges();

                // After SaveChanges, the LastChanged value on the entity is kept for the next
                // update.
                m_lastChanged = data.LastChanged;
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext> ctx = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                RalnoVel.TelriRex.DalEf.EfDbContext dbContext = ctx.DbContext;

                // A detached entity is built from the fields instead of re-reading the row.
                // AttachAsModified then hands it to the context for saving.
                RalnoVel.TelriRex.DalEf.PlotSetting data = new RalnoVel.TelriRex.DalEf.PlotSetting();
                SetData(data);
                // The LastChanged held since the fetch or the last save goes back with the row.
                // Afterwards the value the entity carries replaces it.
                data.LastChanged = this.m_lastChanged;

                dbContext.AttachAsModified(data);
                dbContext.SaveChanges();

                m_lastChanged = data.LastChanged;
            }
        }

        private void SetData(RalnoVel.TelriRex.DalEf.PlotSetting data)
        {
            data.Id = m_id;
            data.Name = m_name;
            data.Device = m_device;
            data.PaperSize = m_paperSize;
            data.StyleSheet = m_styleSheet;
            data.PlotToFile = m_plotToFile;
            // Enum values are stored as their numeric byte, from Degrees000 at 0 through
            // Degrees270 at 3.
            data.Rotation = (byte)m_rotation;
            data.ScaleType = (byte)m_scaleType;
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Reuses the by-id delete with this object's own key.
            DataPortal_Delete(m_id);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var ctx = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Only the key is passed, so no other field of this object affects the delete.
                ctx.DbContext.DeleteByPK<RalnoVel.TelriRex.DalEf.PlotSetting>(id);
            }
        }

        #endregion Factory Methods

        #region Property Names

        /// <summary>
        /// RP registers each property with a localized friendly name. NameProperty's friendly name
        /// is the one shown in the uniqueness error.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);

        public static readonly PropertyInfo<string> DeviceProperty = RP<string>(p => p.Device, StringsCtb.Device);

        public static readonly PropertyInfo<string> PaperSizeProperty = RP<string>(p => p.PaperSize, StringsCtb.PaperSize);

        public static readonly PropertyInfo<string> StyleSheetProperty = RP<string>(p => p.StyleSheet, StringsCtb.StyleSheet);

        public static readonly PropertyInfo<PlotRotation> RotationProperty = RP<PlotRotation>(p => p.Rotation, StringsCtb.Rotation);

        public static readonly PropertyInfo<bool> PlotToFileProperty = RP<bool>(p => p.PlotToFile, StringsCtb.PlotToFile);

        public static readonly PropertyInfo<ScaleType> ScaleTypeProperty = RP<ScaleType>(p => p.ScaleType, StringsCtb.ScaleType);

        #endregion Property Names

        #region Friendly Names

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.PlotSetting; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.PlotSettings; }
        }

        #endregion Friendly Names

        /// <summary>
        /// Byte-backed, so each value fits the byte column written by SetData.
        /// </summary>
        public enum PlotRotation : byte
        {
            Degrees000,
            Degrees090,
            Degrees180,
            Degrees270
        }
    }
}
