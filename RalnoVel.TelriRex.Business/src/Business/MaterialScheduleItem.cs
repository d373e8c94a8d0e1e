/*
 * Defines a schedule line item and the list that holds it, both built on CSLA-style bases and
 * loaded from or saved to `DalEf.MaterialScheduleItem` Entity Framework rows. The list loads an
 * array of rows through `Child_Fetch`, wrapping each row in an item whose backing fields are
 * copied over directly. New items get a line number from `AddNewCore` and the parent schedule's id
 * only when `Child_Insert` runs. Every editable property accepts writes only while the item is
 * new, so fetched items behave as read-only records. Saving queues one insert command per item on
 * the context's batch processor rather than writing immediately.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data;
using Dravidor.Data.Ef;
using Dravidor.Geometry;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// One line of a material schedule, keyed by its schedule id and line number, carrying
    /// descriptive text, quantity, length, mass and area figures, file names and a source category.
    /// Each property pairs a static PropertyInfo field with a private backing field, and the getter
    /// passes both to GetProperty.
    /// </summary>
    [Serializable()]
    public class MaterialScheduleItem : CtBusinessBase<MaterialScheduleItem>
    {
        /// <summary>
        /// Registered with a display string, like most properties here; Line's registration passes
        /// none.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> MaterialScheduleIdProperty = RP<System.Guid>(p => p.MaterialScheduleId, StringsCtb.MaterialScheduleId);
        /// <summary>
        /// Stays Guid.Empty until Child_Fetch copies it from a row or Child_Insert takes it from
        /// the parent schedule.
        /// </summary>
        private System.Guid m_materialScheduleId = default(System.Guid);
        /// <summary>
        /// Marked as a primary-key column for data binding; together with Line it identifies the
        /// row.
        /// </summary>
        [System.ComponentModel.DataObjectField(true)]
        public System.Guid MaterialScheduleId
        {
            get
            {
                // No setter exists, so outside code cannot change the id; only the data-access
                // methods below write the field.
                return GetProperty(MaterialScheduleIdProperty, m_materialScheduleId);
            }
        }
        /// <summary>
        /// Line number within the schedule; AddNewCore assigns it as the list count plus one, and
        /// GetMaterialScheduleItem looks items up by it.
        /// </summary>
        public static readonly PropertyInfo<int> LineProperty = RP<int>(p => p.Line);
        private int m_line = default(int);
        /// <summary>
        /// Second half of the key, also without a setter; set only through Child_Create or
        /// Child_Fetch.
        /// </summary>
        [System.ComponentModel.DataObjectField(true)]
        public int Line
        {
            get
            {
                return GetProperty(LineProperty, m_line);
            }
        }
        /// <summary>
        /// Editable text fields follow the same pattern: string.Empty default, a 255-character
        /// length annotation, and writes allowed only while new.
        /// </summary>
        public static readonly PropertyInfo<string> MemberMarkProperty = RP<string>(p => p.MemberMark, StringsCtb.MemberMark);
        private string m_memberMark = string.Empty;
        [StringLength(255)]
        public string MemberMark
        {
            get
            {
                return GetProperty(MemberMarkProperty, m_memberMark);
            }
            set
            {
                // Once IsNew is false the assignment is dropped silently, with no exception and no
                // change notification, so callers cannot tell a rejected write from an accepted
                // one.
                if (IsNew)
                    SetProperty(MemberMarkProperty, ref m_memberMark, value);
            }
        }
        public static readonly PropertyInfo<string> ItemTagProperty = RP<string>(p => p.ItemTag, StringsCtb.ItemTag);
        private string m_itemTag = string.Empty;
        [StringLength(255)]
        public string ItemTag
        {
            get
            {
                return GetProperty(ItemTagProperty, m_itemTag);
            }
            set
            {
                if (IsNew)
                    SetProperty(ItemTagProperty, ref m_itemTag, value);
            }
        }
        /// <summary>
        /// Whole-number count, defaulting to 0; nothing here checks its sign or ties it to the mass
        /// or area totals.
        /// </summary>
        public static readonly PropertyInfo<int> QuantityProperty = RP<int>(p => p.Quantity, StringsBiz.Quantity);
        private int m_quantity = 0;
        public int Quantity
        {
            get
            {
                return GetProperty(QuantityProperty, m_quantity);
            }
            set
            {
                if (IsNew)
                    SetProperty(QuantityProperty, ref m_quantity, value);
            }
        }
        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
        private string m_description = string.Empty;
        [StringLength(255)]
        public string Description
        {
            get
            {
                return GetProperty(DescriptionProperty, m_description);
            }
            set
            {
                if (IsNew)
                    SetProperty(DescriptionProperty, ref m_description, value);
            }
        }
        /// <summary>
        /// Stored as a double with no unit conversion or range check in this class.
        /// </summary>
        public static readonly PropertyInfo<double> LengthProperty = RP<double>(p => p.Length, StringsCtb.Length);
        private double m_length = 0.0D;
        public double Length
        {
            get
            {
                return GetProperty(LengthProperty, m_length);
            }
            set
            {
                if (IsNew)
                    SetProperty(LengthProperty, ref m_length, value);
            }
        }
        public static readonly PropertyInfo<string> GradeProperty = RP<string>(p => p.Grade, StringsCtb.Grade);
        private string m_grade = string.Empty;
        [StringLength(255)]
        public string Grade
        {
            get
            {
                return GetProperty(GradeProperty, m_grade);
            }
            set
            {
                if (IsNew)
                    SetProperty(GradeProperty, ref m_grade, value);
            }
        }
        public static readonly PropertyInfo<string> TreatmentProperty = RP<string>(p => p.Treatment, StringsCtb.Treatment);
        private string m_treatment = string.Empty;
        [StringLength(255)]
        public string Treatment
        {
            get
            {
                return GetProperty(TreatmentProperty, m_treatment);
            }
            set
            {
                if (IsNew)
                    SetProperty(TreatmentProperty, ref m_treatment, value);
            }
        }
        public static readonly PropertyInfo<string> MemberTypeProperty = RP<string>(p => p.MemberType, StringsCtb.MemberType);
        private string m_memberType = string.Empty;
        [StringLength(255)]
        public string MemberType
        {
            get
            {
                return GetProperty(MemberTypeProperty, m_memberType);
            }
            set
            {
                if (IsNew)
                    SetProperty(MemberTypeProperty, ref m_memberType, value);
            }
        }
        /// <summary>
        /// The mass and area figures come in per-item and whole-line pairs, in gross and actual
        /// forms. Each value is stored and copied on its own; no code here derives a total from
        /// Quantity and the per-item value, so any consistency between them must come from whoever
        /// sets them.
        /// </summary>
        public static readonly PropertyInfo<double> GrossItemMassProperty = RP<double>(p => p.GrossItemMass, StringsCtb.GrossItemMass);
        private double m_grossItemMass = 0.0D;
        public double GrossItemMass
        {
            get
            {
                return GetProperty(GrossItemMassProperty, m_grossItemMass);
            }
            set
            {
                if (IsNew)
                    SetProperty(GrossItemMassProperty, ref m_grossItemMass, value);
            }
        }
        /// <summary>
        /// Independent of GrossItemMass here; setting one does not update the other.
        /// </summary>
        public static readonly PropertyInfo<double> GrossMassProperty = RP<double>(p => p.GrossMass, StringsCtb.GrossMass);
        private double m_grossMass = 0.0D;
        public double GrossMass
        {
            get
            {
                return GetProperty(GrossMassProperty, m_grossMass);
            }
            set
            {
                if (IsNew)
                    SetProperty(GrossMassProperty, ref m_grossMass, value);
            }
        }
        public static readonly PropertyInfo<double> ActualItemMassProperty = RP<double>(p => p.ActualItemMass, StringsCtb.ActualItemMass);
        private double m_actualItemMass = 0.0D;
        public double ActualItemMass
        {
            get
            {
                return GetProperty(ActualItemMassProperty, m_actualItemMass);
            }
            set
            {
                if (IsNew)
                    SetProperty(ActualItemMassProperty, ref m_actualItemMass, value);
            }
        }
        public static readonly PropertyInfo<double> ActualMassProperty = RP<double>(p => p.ActualMass, StringsCtb.ActualMass);
        private double m_actualMass = 0.0D;
        public double ActualMass
        {
            get
            {
                return GetProperty(ActualMassProperty, m_actualMass);
            }
            set
            {
                if (IsNew)
                    SetProperty(ActualMassProperty, ref m_actualMass, value);
            }
        }
        /// <summary>
        /// Same pattern as the mass pairs: plain doubles, default 0.0, settable only while new.
        /// </summary>
        public static readonly PropertyInfo<double> GrossItemAreaProperty = RP<double>(p => p.GrossItemArea, StringsCtb.GrossItemArea);
        private double m_grossItemArea = 0.0D;
        public double GrossItemArea
        {
            get
            {
                return GetProperty(GrossItemAreaProperty, m_grossItemArea);
            }
            set
            {
                if (IsNew)
                    SetProperty(GrossItemAreaProperty, ref m_grossItemArea, value);
            }
        }
        public static readonly PropertyInfo<double> GrossAreaProperty = RP<double>(p => p.GrossArea, StringsCtb.GrossArea);
        private double m_grossArea = 0.0D;
        public double GrossArea
        {
            get
            {
                return GetProperty(GrossAreaProperty, m_grossArea);
            }
            set
            {
                if (IsNew)
                    SetProperty(GrossAreaProperty, ref m_grossArea, value);
            }
        }
        public static readonly PropertyInfo<double> ActualItemAreaProperty = RP<double>(p => p.ActualItemArea, StringsCtb.ActualItemArea);
        private double m_actualItemArea = 0.0D;
        public double ActualItemArea
        {
            get
            {
                return GetProperty(ActualItemAreaProperty, m_actualItemArea);
            }
            set
            {
                if (IsNew)
                    SetProperty(ActualItemAreaProperty, ref m_actualItemArea, value);
            }
        }
        public static readonly PropertyInfo<double> ActualAreaProperty = RP<double>(p => p.ActualArea, StringsCtb.ActualArea);
        private double m_actualArea = 0.0D;
        public double ActualArea
        {
            get
            {
                return GetProperty(ActualAreaProperty, m_actualArea);
            }
            set
            {
                if (IsNew)
                    SetProperty(ActualAreaProperty, ref m_actualArea, value);
            }
        }
        /// <summary>
        /// Face-area variants of the area pairs, also copied field-for-field in Child_Fetch and
        /// Child_Insert.
        /// </summary>
        public static readonly PropertyInfo<double> GrossItemFaceAreaProperty = RP<double>(p => p.GrossItemFaceArea, StringsCtb.GrossItemFaceArea);
        private double m_grossItemFaceArea = 0.0D;
        public double GrossItemFaceArea
        {
            get
            {
                return GetProperty(GrossItemFaceAreaProperty, m_grossItemFaceArea);
            }
            set
            {
                if (IsNew)
                    SetProperty(GrossItemFaceAreaProperty, ref m_grossItemFaceArea, value);
            }
        }
        public static readonly PropertyInfo<double> GrossFaceAreaProperty = RP<double>(p => p.GrossFaceArea, StringsCtb.GrossFaceArea);
        private double m_grossFaceArea = 0.0D;
        public double GrossFaceArea
        {
            get
            {
                return GetProperty(GrossFaceAreaProperty, m_grossFaceArea);
            }
            set
            {
                if (IsNew)
                    SetProperty(GrossFaceAreaProperty, ref m_grossFaceArea, value);
            }
        }
        public static readonly PropertyInfo<double> ActualItemFaceAreaProperty = RP<double>(p => p.ActualItemFaceArea, StringsCtb.ActualItemFaceArea);
        private double m_actualItemFaceArea = 0.0D;
        public double ActualItemFaceArea
        {
            get
            {
                return GetProperty(ActualItemFaceAreaProperty, m_actualItemFaceArea);
            }
            set
            {
                if (IsNew)
                    SetProperty(ActualItemFaceAreaProperty, ref m_actualItemFaceArea, value);
            }
        }
        public static readonly PropertyInfo<double> ActualFaceAreaProperty = RP<double>(p => p.ActualFaceArea, StringsCtb.ActualFaceArea);
        private double m_actualFaceArea = 0.0D;
        public double ActualFaceArea
        {
            get
            {
                return GetProperty(ActualFaceAreaProperty, m_actualFaceArea);
            }
            set
            {
                if (IsNew)
                    SetProperty(ActualFaceAreaProperty, ref m_actualFaceArea, value);
            }
        }
        /// <summary>
        /// Kept as a string rather than a number, so any value such as text or a list is stored as
        /// given.
        /// </summary>
        public static readonly PropertyInfo<string> HoleDiameterProperty = RP<string>(p => p.HoleDiameter, StringsCtb.HoleDiameter);
        private string m_holeDiameter = string.Empty;
        [StringLength(255)]
        public string HoleDiameter
        {
            get
            {
                return GetProperty(HoleDiameterProperty, m_holeDiameter);
            }
            set
            {
                if (IsNew)
                    SetProperty(HoleDiameterProperty, ref m_holeDiameter, value);
            }
        }
        public static readonly PropertyInfo<string> DetailSheetProperty = RP<string>(p => p.DetailSheet, StringsCtb.DetailSheet);
        private string m_detailSheet = string.Empty;
        [StringLength(255)]
        public string DetailSheet
        {
            get
            {
                return GetProperty(DetailSheetProperty, m_detailSheet);
            }
            set
            {
                if (IsNew)
                    SetProperty(DetailSheetProperty, ref m_detailSheet, value);
            }
        }
        public static readonly PropertyInfo<string> RemarkProperty = RP<string>(p => p.Remark, StringsBiz.Remark);
        private string m_remark = string.Empty;
        [StringLength(255)]
        public string Remark
        {
            get
            {
                return GetProperty(RemarkProperty, m_remark);
            }
            set
            {
                if (IsNew)
                    SetProperty(RemarkProperty, ref m_remark, value);
            }
        }
        /// <summary>
        /// Four free-text slots with identical rules; they are copied to and from the row like
        /// every other field.
        /// </summary>
        public static readonly PropertyInfo<string> UserDefined1Property = RP<string>(p => p.UserDefined1, StringsCtb.UserDefined1);
        private string m_userDefined1 = string.Empty;
        [StringLength(255)]
        public string UserDefined1
        {
            get
            {
                return GetProperty(UserDefined1Property, m_userDefined1);
            }
            set
            {
                if (IsNew)
                    SetProperty(UserDefined1Property, ref m_userDefined1, value);
            }
        }
        public static readonly PropertyInfo<string> UserDefined2Property = RP<string>(p => p.UserDefined2, StringsCtb.UserDefined2);
        private string m_userDefined2 = string.Empty;
        [StringLength(255)]
        public string UserDefined2
        {
            get
            {
                return GetProperty(UserDefined2Property, m_userDefined2);
            }
            set
            {
                if (IsNew)
                    SetProperty(UserDefined2Property, ref m_userDefined2, value);
            }
        }
        public static readonly PropertyInfo<string> UserDefined3Property = RP<string>(p => p.UserDefined3, StringsCtb.UserDefined3);
        private string m_userDefined3 = string.Empty;
        [StringLength(255)]
        public string UserDefined3
        {
            get
            {
                return GetProperty(UserDefined3Property, m_userDefined3);
            }
            set
            {
                if (IsNew)
                    SetProperty(UserDefined3Property, ref m_userDefined3, value);
            }
        }
        public static readonly PropertyInfo<string> UserDefined4Property = RP<string>(p => p.UserDefined4, StringsCtb.UserDefined4);
        private string m_userDefined4 = string.Empty;
        [StringLength(255)]
        public string UserDefined4
        {
            get
            {
                return GetProperty(UserDefined4Property, m_userDefined4);
            }
            set
            {
                if (IsNew)
                    SetProperty(UserDefined4Property, ref m_userDefined4, value);
            }
        }
        public static readonly PropertyInfo<string> TypeCodeProperty = RP<string>(p => p.TypeCode, StringsCtb.TypeCode);
        private string m_typeCode = string.Empty;
        /// <summary>
        /// The only string limited to 3 characters rather than 255.
        /// </summary>
        [StringLength(3)]
        public string TypeCode
        {
            get
            {
                return GetProperty(TypeCodeProperty, m_typeCode);
            }
            set
            {
                if (IsNew)
                    SetProperty(TypeCodeProperty, ref m_typeCode, value);
            }
        }
        /// <summary>
        /// NcFile and DxfFile hold file names as plain text; this class never opens or checks the
        /// files.
        /// </summary>
        public static readonly PropertyInfo<string> NcFileProperty = RP<string>(p => p.NcFile, StringsCtb.NcFile);
        private string m_ncFile = string.Empty;
        [StringLength(255)]
        public string NcFile
        {
            get
            {
                return GetProperty(NcFileProperty, m_ncFile);
            }
            set
            {
                if (IsNew)
                    SetProperty(NcFileProperty, ref m_ncFile, value);
            }
        }
        public static readonly PropertyInfo<string> DxfFileProperty = RP<string>(p => p.DxfFile, StringsCtb.DxfFile);
        private string m_dxfFile = string.Empty;
        [StringLength(255)]
        public string DxfFile
        {
            get
            {
                return GetProperty(DxfFileProperty, m_dxfFile);
            }
            set
            {
                if (IsNew)
                    SetProperty(DxfFileProperty, ref m_dxfFile, value);
            }
        }
        /// <summary>
        /// Category of where the line came from. Its numeric values are persisted as integers, so
        /// renumbering a member would change the meaning of stored rows.
        /// </summary>
        public enum SourceType
        {
            Member = 0,
            Connection = 1,
            Haunch = 2,
            MemberConnection = 3,
            Shipping = 4,
            Fitting = 5,
            StandardConnection = 6,
            Proprietary = 7,
        }

        public static readonly PropertyInfo<SourceType> SourceProperty = RP<SourceType>(p => p.Source, StringsCtb.Source);
        /// <summary>
        /// New items default to Member, which is value 0, the same value an unset int column would
        /// map to.
        /// </summary>
        private SourceType m_source = SourceType.Member;
        public SourceType Source
        {
            get
            {
                return GetProperty(SourceProperty, m_source);
            }
            set
            {
                if (IsNew)
                    SetProperty(SourceProperty, ref m_source, value);
            }
        }

        /// <summary>
        /// Adds no rules of its own; the length annotations and the base class's rules are all that
        /// apply.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        /// <summary>
        /// Factory used by the list's AddNewCore. The data portal creates the child and routes the
        /// line number to Child_Create.
        /// </summary>
        internal static MaterialScheduleItem NewMaterialScheduleItem(int line)
        {
            return DataPortal.CreateChild<MaterialScheduleItem>(line);
        }

        /// <summary>
        /// Wraps one fetched row; the data portal passes the row to the private Child_Fetch below.
        /// </summary>
        internal static MaterialScheduleItem GetMaterialScheduleItem(DalEf.MaterialScheduleItem data)
        {
            return DataPortal.FetchChild<MaterialScheduleItem>(data);
        }

        /// <summary>
        /// Sets only the line number; every other field keeps its declared default until set
        /// through the properties while the item is still new.
        /// </summary>
        private void Child_Create(int line)
        {
            // Writes the field directly, so no property-changed event or rule check runs during
            // creation.
            this.m_line = line;
        }

        /// <summary>
        /// Copies every column from the row into the backing fields, skipping SetProperty, so the
        /// IsNew guard, rules and change events are all bypassed during load.
        /// </summary>
        private void Child_Fetch(DalEf.MaterialScheduleItem data)
        {
            m_materialScheduleId = data.MaterialScheduleId;
            m_line = data.Line;
            m_memberMark = data.MemberMark;
            m_itemTag = data.ItemTag;
            m_quantity = data.Quantity;
            m_description = data.Description;
            m_length = data.Length;
            m_grade = data.Grade;
            m_treatment = data.Treatment;
            m_memberType = data.MemberType;
            m_grossItemMass = data.GrossItemMass;
            m_grossMass = data.GrossMass;
            m_actualItemMass = data.ActualItemMass;
            m_actualMass = data.ActualMass;
            m_grossItemArea = data.GrossItemArea;
            m_grossArea = data.GrossArea;
            m_actualItemArea = data.ActualItemArea;
            m_actualArea = data.ActualArea;
            m_grossItemFaceArea = data.GrossItemFaceArea;
            m_grossFaceArea = data.GrossFaceArea;
            m_actualItemFaceArea = data.ActualItemFaceArea;
            m_actualFaceArea = data.ActualFaceArea;
            m_holeDiameter = data.HoleDiameter;
            m_detailSheet = data.DetailSheet;
            m_remark = data.Remark;
            m_userDefined1 = data.UserDefined1;
            m_userDefined2 = data.UserDefined2;
            m_userDefined3 = data.UserDefined3;
            m_userDefined4 = data.UserDefined4;
            m_typeCode = data.TypeCode;
            m_ncFile = data.NcFile;
            m_dxfFile = data.DxfFile;
            // A plain cast with no range check: a stored 9 becomes an unnamed SourceType value of
            // 9 rather than failing.
            m_source = (SourceType)data.Source;
        }

        /// <summary>
        /// Persists a new item under its parent schedule. It must run after the parent has its Id,
        /// because that id becomes this item's MaterialScheduleId.
        /// </summary>
        private void Child_Insert(MaterialSchedule materialSchedule)
        {
            // Overwrites whatever id the item held, so the parent passed in decides which schedule
            // the row belongs to.
            m_materialScheduleId = materialSchedule.Id;
            // Gets the context through the CSLA context manager for the configured connection
            // string. The using block releases this method's hold on the manager when it ends.
            using (var ctx = Csla.Data.EntityFrameworkCore.DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = ctx.DbContext;
                // Builds a fresh entity and copies every backing field into it, mirroring
                // Child_Fetch in reverse.
                var data = new DalEf.MaterialScheduleItem();
                data.MaterialScheduleId = m_materialScheduleId;
                data.Line = m_line;
                data.MemberMark = m_memberMark;
                data.ItemTag = m_itemTag;
                data.Quantity = m_quantity;
                data.Description = m_description;
                data.Length = m_length;
                data.Grade = m_grade;
                data.Treatment = m_treatment;
                data.MemberType = m_memberType;
                data.GrossItemMass = m_grossItemMass;
                data.GrossMass = m_grossMass;
                data.ActualItemMass = m_actualItemMass;
                data.ActualMass = m_actualMass;
                data.GrossItemArea = m_grossItemArea;
                data.GrossArea = m_grossArea;
                data.ActualItemArea = m_actualItemArea;
                data.ActualArea = m_actualArea;
                data.GrossItemFaceArea = m_grossItemFaceArea;
                data.GrossFaceArea = m_grossFaceArea;
                data.ActualItemFaceArea = m_actualItemFaceArea;
                data.ActualFaceArea = m_actualFaceArea;
                data.HoleDiameter = m_holeDiameter;
                data.DetailSheet = m_detailSheet;
                data.Remark = m_remark;
                data.UserDefined1 = m_userDefined1;
                data.UserDefined2 = m_userDefined2;
                data.UserDefined3 = m_userDefined3;
                data.UserDefined4 = m_userDefined4;
                data.TypeCode = m_typeCode;
                data.NcFile = m_ncFile;
                data.DxfFile = m_dxfFile;
                // Stored as the enum's integer value, for example StandardConnection becomes 6,
                // matching the cast back in Child_Fetch.
                data.Source = (int)m_source;
                // Only appends an insert command to the batch processor; the database write
                // happens when that batch is run elsewhere, so a failure shows up there rather
                // than here.
                context.BatchProcessor.AppendInsertCommand(data);
            }
        }

        /// <summary>
        /// Localized singular and plural names for this item type, supplied to the base class.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get
            {
                return StringsBiz.Item;
            }
        }

        protected override string FriendlyNamePlural
        {
            get
            {
                return StringsBiz.Items;
            }
        }
    }

    /// <summary>
    /// Ordered child collection of schedule items, created empty or filled from an array of rows.
    /// </summary>
    [Serializable()]
    public class MaterialScheduleItems : CoreBusinessListBase<MaterialScheduleItems, MaterialScheduleItem>
    {
        /// <summary>
        /// Runs when a bound grid or caller adds a new row. It creates an item, appends it and
        /// returns it so the binding layer can edit it.
        /// </summary>
        protected override object AddNewCore()
        {
            var s = MaterialScheduleItem.NewMaterialScheduleItem(this.Count + 1);
            this.Add(s);
            return s;
        }

        /// <summary>
        /// Linear scan that returns the first item whose Line matches, or null when none does,
        /// including on an empty list.
        /// </summary>
        public MaterialScheduleItem GetMaterialScheduleItem(int line)
        {
            foreach (var item in this)
            {
                if (item.Line == line)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Creates an empty list through the data portal as a child object.
        /// </summary>
        internal static MaterialScheduleItems NewMaterialScheduleItems()
        {
            return DataPortal.CreateChild<MaterialScheduleItems>();
        }

        /// <summary>
        /// Fetches a list from an array of rows through the data portal.
        /// </summary>
        internal static MaterialScheduleItems GetMaterialScheduleItems(DalEf.MaterialScheduleItem[] data)
        {
            // The cast to object makes the whole array travel as one argument to the params
            // object[] parameter. Without it, the array would be taken as the argument list itself
            // and would not match Child_Fetch's single array parameter.
            return DataPortal.FetchChild<MaterialScheduleItems>((object)data);
        }

        /// <summary>
        /// A null array leaves the list empty. Otherwise each row is wrapped in an item, and items
        /// are added in array order.
        /// </summary>
        private void Child_Fetch(DalEf.MaterialScheduleItem[] data)
        {
            if (data == null)
                return;
            // Suspends list-changed notifications while adding, so bound listeners get no per-item
            // events during the bulk load.
            this.RaiseListChangedEvents = false;
            foreach (var item in data)
                this.Add(MaterialScheduleItem.GetMaterialScheduleItem(item));
            // Turned back on after the loop; if an item fetch throws first, notifications stay
            // off.
            this.RaiseListChangedEvents = true;
        }
    }
}
