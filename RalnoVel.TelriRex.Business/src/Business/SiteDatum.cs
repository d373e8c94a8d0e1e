/*
 * Holds one named, numbered 3D datum frame (an origin plus X and Y directions, with Z derived from
 * them) as a CSLA child object inside a model's SiteDatums collection. New instances come from the
 * data portal's child-create overloads: either blank with a create option, or copied field by
 * field from another datum. Existing rows come from Child_Fetch. Saving goes through SetData,
 * which feeds the EF batch processor for insert and update; delete needs only the id. For
 * streaming, the datum writes and reads its own numbered fields, wrapped by
 * SiteDatumStreamWrapper. CompareValues reports field differences, using a tolerance for the
 * geometry.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Csla;
using Csla.Core;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using Csla.Rules.CommonRules;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using Dravidor.Geometry;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A named point on the geometry / object that represents the object's shape. E.g. for a pipe
    /// it would be normal to create datums at the intersection of the X pipe axis with the end planes, so that the
    /// length of the pipe segment could be measured when it was manufactured. 
    /// These datums could also be used for metrology as a set of build points to check the pipe's shape after manufacture.
    /// The datums are named and numbered, the number being padded to a minimum specified number of digits.
    /// </summary>
    [Serializable]
    public class SiteDatum : CtBusinessBase<SiteDatum>, IComponent, IHasCoordinates3D, IStreamable, IOnParentSet, IComponentEntityChanged
    {
        #region IProperties

        /// <summary>
        /// Tolerance passed to IsEqualTo in CompareValues, so the insertion point and direction
        /// vectors are not reported as mismatches over tiny floating-point differences.
        /// </summary>
        private const double DOUBLE_TOLERANCE = 0.0001;

        private Guid m_id;
        /// <summary>
        /// Gets the Id of the Site datum.
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty, m_id); }
            set { SetProperty(IdProperty, ref m_id, value); }
        }
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsCtb.Id);

        private Guid m_projectId;
        /// <summary>
        /// Gets the Id of the Site datum Project.
        /// </summary>
        public Guid ProjectId
        {
            // Read-only: assigned only by SetParentIds from the owning model. It is streamed and
            // compared, but SetData does not write it to the persisted row and Child_Fetch does
            // not read it.
            get { return m_projectId; }
        }
        public static readonly PropertyInfo<Guid> ProjectIdProperty = RP<Guid>(p => p.ProjectId, StringsBiz.Project);

        private Guid m_jobId;
        /// <summary>
        /// Gets the Id of the Site datum Job.
        /// </summary>
        public Guid JobId
        {
            // Same handling as ProjectId: set only through SetParentIds, streamed and compared,
            // but not part of the saved row.
            get { return m_jobId; }
        }
        public static readonly PropertyInfo<Guid> JobIdProperty = RP<Guid>(p => p.JobId, StringsScb.Job);

        private Guid m_modelId;
        /// <summary>
        /// Gets the Id of the Site datum Model.
        /// </summary>
        public Guid ModelId
        {
            get { return GetProperty(ModelIdProperty, m_modelId); }
            set { SetProperty(ModelIdProperty, ref m_modelId, value); }
        }
        public static readonly PropertyInfo<Guid> ModelIdProperty = RP<Guid>(p => p.ModelId, StringsCtb.ModelId);

        /// <summary>
        /// Gets the model.
        /// </summary>
        public Model Model
        {
            // Reached through the parent collection, so it is null until the datum is attached to
            // a SiteDatums.
            get { return SiteDatums?.Model; }
        }

        /// <summary>
        /// Gets the set of SiteDatums to which this SiteDatum belongs.
        /// </summary>
        public SiteDatums SiteDatums
        {
            // The as-cast gives null when there is no parent or the parent is some other type.
            get { return Parent as SiteDatums; }
        }

        private string m_name = String.Empty;
        /// <summary>
        /// The site datum name
        /// </summary>
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);

        private string m_number = String.Empty;
        /// <summary>
        /// The site datum number 
        /// </summary>
        public string Number
        {
            get { return GetProperty(NumberProperty, m_number); }
            set { SetProperty(NumberProperty, ref m_number, value); }
        }

        public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsCtb.Number);

        /// <summary>
        /// Starts at 4. It is copied on clone, persisted and streamed unchanged; nothing in this
        /// class applies it to Number.
        /// </summary>
        private int m_numberPadding = 4;
        /// <summary>
        /// The Number Padding
        /// </summary>
        public int NumberPadding
        {
            get { return GetProperty(NumberPaddingProperty, m_numberPadding); }
            set { SetProperty(NumberPaddingProperty, ref m_numberPadding, value); }
        }

        public static readonly PropertyInfo<int> NumberPaddingProperty = RP<int>(p => p.NumberPadding, StringsCtb.NumberPadding);

        private string m_datumBlock = String.Empty;
        /// <summary>
        /// The nominally sized symbol colour coded for origin that protrudes to indicated the datum location required in this Block .
        /// When not specified the system datum blocks (DA,DB, DC)  are used. user could optionally specify a DatumBlock per datum.
        /// This is primarily useful in Model output 
        /// </summary>
        public string DatumBlock
        {
            get { return GetProperty(DatumBlockProperty, m_datumBlock); }
            set { SetProperty(DatumBlockProperty, ref m_datumBlock, value); }
        }

        public static readonly PropertyInfo<string> DatumBlockProperty = RP<string>(p => p.DatumBlock, StringsCtb.DatumBlock);

        private string m_pointBlock = String.Empty;
        /// <summary>
        /// The (tiny) symbol or (PointText = empty string) circle/marker to be used in output
        /// </summary>
        public string PointBlock
        {
            get { return GetProperty(PointBlockProperty, m_pointBlock); }
            set { SetProperty(PointBlockProperty, ref m_pointBlock, value); }
        }

        public static readonly PropertyInfo<string> PointBlockProperty = RP<string>(p => p.PointBlock, StringsCtb.PointBlock);

        private string m_layer = String.Empty;
        /// <summary>
        /// The Layer Name
        /// </summary>
        public string Layer
        {
            get { return GetProperty(LayerProperty, m_layer); }
            set { SetProperty(LayerProperty, ref m_layer, value); }
        }

        public static readonly PropertyInfo<string> LayerProperty = RP<string>(p => p.Layer, StringsCtb.Layer);

        private Point3D m_insertionPoint = Point3D.Origin;
        /// <summary>
        /// The datum origin
        /// </summary>
        public Point3D InsertionPoint
        {
            get { return GetProperty(InsertionPointProperty, m_insertionPoint); }
            set
            {
                // The existing backing instance is updated with CopyFrom rather than replaced.
                // Because SetProperty is bypassed, the change notifications are raised by hand
                // below.
                if (!m_insertionPoint.Equals(value))
                {
                    m_insertionPoint.CopyFrom(value);
                    PropertyHasChanged(InsertionPointProperty);
                    // InsertionPointString is derived from the point and has no setter of its own,
                    // so bound views must be told here that it changed too.
                    OnPropertyChanged(InsertionPointStringProperty);
                }
            }
        }

        public static readonly PropertyInfo<Point3D> InsertionPointProperty = RP<Point3D>(p => p.InsertionPoint, StringsCtb.InsertionPoint);

        public string InsertionPointString
        {
            get { return m_insertionPoint.ToString(); }
        }

        public static readonly PropertyInfo<string> InsertionPointStringProperty = RP<string>(p => p.InsertionPointString, StringsCtb.InsertionPointDisplay);

        private Vector3D m_xDirection = Vector3D.XAxis;
        /// <summary>
        /// The X Direction towards X axis which should point away from datum towards x+ve type direction
        /// </summary>
        public Vector3D XDirection
        {
            get { return GetProperty(XDirectionProperty, m_xDirection); }
            set
            {
                // Same in-place update and manual notification as InsertionPoint. When the value
                // is unchanged, nothing is marked changed.
                if (!m_xDirection.Equals(value))
                {
                    m_xDirection.CopyFrom(value);
                    PropertyHasChanged(XDirectionProperty);
                }
            }
        }

        public static readonly PropertyInfo<Vector3D> XDirectionProperty = RP<Vector3D>(p => p.XDirection, StringsCtb.XDirection);

        private Vector3D m_yDirection = Vector3D.YAxis;
        /// <summary>
        /// The Y Direction towards Y axis which should point towards y+ve 
        /// </summary>
        public Vector3D YDirection
        {
            get { return GetProperty(YDirectionProperty, m_yDirection); }
            set
            {
                if (!m_yDirection.Equals(value))
                {
                    m_yDirection.CopyFrom(value);
                    PropertyHasChanged(YDirectionProperty);
                }
            }
        }

        public static readonly PropertyInfo<Vector3D> YDirectionProperty = RP<Vector3D>(p => p.YDirection, StringsCtb.YDirection);

        /// <summary>
        /// The Z Direction is equal to Crossproduct(XDirection, YDirection).GetNormal() 
        /// When we set the ZDirection we calculate the YDirection = ZAxis.CrossProduct(XAxis).GetNormal();
        /// </summary>
        public Vector3D ZDirection
        {
            // Z is never stored: it is recomputed as X × Y, normalised. With the defaults
            // X=(1,0,0) and Y=(0,1,0), Z=(0,0,1).
            get { return m_xDirection.CrossProduct(m_yDirection).GetNormal(); }
            set
            {
                // Setting Z keeps X fixed and rebuilds Y as Z × X, normalised, through the
                // YDirection setter. For example, with X=(1,0,0) and Z set to (0,-1,0), Y becomes
                // (0,0,1), and the getter then returns X × Y = (0,-1,0), the value assigned.
                YDirection = value.CrossProduct(m_xDirection).GetNormal();
            }
        }

        public static readonly PropertyInfo<Vector3D> ZDirectionProperty = RP<Vector3D>(p => p.ZDirection, StringsCtb.ZDirection);

        private string m_comments = String.Empty;
        /// <summary>
        /// The SiteDatum comments.
        /// </summary>
        public string Comments
        {
            get { return GetProperty(CommentsProperty, m_comments); }
            set { SetProperty(CommentsProperty, ref m_comments, value); }
        }

        public static readonly PropertyInfo<string> CommentsProperty = RP<string>(p => p.Comments, StringsBiz.Comments);

        /// <summary>
        /// Display names cached once, used as labels for the entries CompareValues adds to its
        /// mismatch list.
        /// </summary>
        private static readonly string MISSING = StringsCtb.Missing;
        private static readonly string ID = IdProperty.FriendlyName;
        private static readonly string PROJECT_ID = ProjectIdProperty.FriendlyName;
        private static readonly string JOB_ID = JobIdProperty.FriendlyName;
        private static readonly string MODEL_ID = ModelIdProperty.FriendlyName;
        private static readonly string NAME = NameProperty.FriendlyName;
        private static readonly string NUMBER = NumberProperty.FriendlyName;
        private static readonly string NUMBERPADDING = NumberPaddingProperty.FriendlyName;
        private static readonly string DATUMBLOCK = DatumBlockProperty.FriendlyName;
        private static readonly string POINTBLOCK = PointBlockProperty.FriendlyName;
        private static readonly string LAYER = LayerProperty.FriendlyName;
        private static readonly string INSERTION_POINT = InsertionPointProperty.FriendlyName;
        private static readonly string X_DIRECTION = XDirectionProperty.FriendlyName;
        private static readonly string Y_DIRECTION = YDirectionProperty.FriendlyName;
        private static readonly string COMMENTS = CommentsProperty.FriendlyName;

        private bool m_isErased = false;
        /// <summary>
        /// When this is set it means that the SiteDatum has already been checked for references and
        /// can safely be deleted without further checks if the user requests it.
        /// </summary>
        public bool IsErased
        {
            get
            {
                // A plain field, not a CSLA-managed property, so changing it neither marks the
                // object dirty nor raises a change notification.
                return m_isErased;
            }
            set
            {
                m_isErased = value;
            }
        }


        /// <summary>
        /// Can't pass protected FriendlyNameSingular to base class poperty as a delegate as the property is accessed before OnCreate is called
        /// which sets the OwnerTypeName. SO...... HAD TO DUPLICATE THESE METHODS. AAAARGH!!!!!!!!
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.SiteDatum; }
        }

        /// <summary>
        /// Can't pass protected FriendlyNamePlural to base class poperty as a delegate as the property is accessed before OnCreate is called
        /// which sets the OwnerTypeName. SO...... HAD TO DUPLICATE THESE METHODS. AAAARGH!!!!!!!!
        /// </summary>
        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.SiteDatums; }
        }
        #endregion


        #region ComponentExtraPropertyDefinitions


        public ComponentType ComponentType
        {
            get { return ComponentType.SiteDatum; }
        }

        public Coordinates3D Coordinates
        {
            // The frame is built from the current origin and axes, with Z computed from X and Y.
            get { return new Coordinates3D(InsertionPoint, XDirection, YDirection, ZDirection); }
            set
            {
                // Only the origin, X and Y are applied. The incoming Z axis is ignored, because Z
                // is always derived from X and Y.
                InsertionPoint = value.Origin;
                XDirection = value.XAxis;
                YDirection = value.YAxis;
            }
        }

        #endregion


        #region Methods


        /// <summary>
        /// Create a new SiteDatum with default values
        /// </summary>
        /// <param name="model"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        internal static SiteDatum NewSiteDatum(Model model, SiteDatumCreateOptions options)
        {
            // The data portal picks the Child_Create overload whose parameters match these
            // argument types, here (Model, SiteDatumCreateOptions).
            var child = DataPortal.CreateChild<SiteDatum>(model, options);
            return child;
        }

        /// <summary>
        /// Create a SiteDatum copied from another SiteDatum - for clone and copy/paste functionality
        /// </summary>
        /// <param name="model"></param>
        /// <param name="copyFrom"></param>
        /// <returns></returns>
        internal static SiteDatum NewSiteDatum(Model model, SiteDatum copyFrom)
        {
            // Resolves to the Child_Create(Model, SiteDatum) copy overload.
            var child = DataPortal.CreateChild<SiteDatum>(model, copyFrom);
            return child;
        }

        /// <summary>
        /// Gets an existing child object
        /// </summary>
        /// <param name="data">The data portal data.</param>
        static internal SiteDatum GetSiteDatum(DalEf.SiteDatum data)
        {
            // Resolves to Child_Fetch(DalEf.SiteDatum), which loads the backing fields from the
            // row.
            SiteDatum child = DataPortal.FetchChild<SiteDatum>(data);
            return child;
        }

        /// <summary>
        /// Records how this datum came to be. OnParentSet reads it, and stream loading can switch
        /// it from this-model to other-model. ClearSiteDatumCreateOptions resets it to None.
        /// </summary>
        internal SiteDatumCreateOptions SiteDatumCreateOptions { get; private set; }

        internal void ClearSiteDatumCreateOptions()
        {
            SiteDatumCreateOptions = SiteDatumCreateOptions.None;
        }

        [RunLocal]
        private void Child_Create(Model model, SiteDatumCreateOptions options)
        {
            // Stored first so that OnParentSet, which runs once the datum is attached to its
            // collection, can see the option.
            SiteDatumCreateOptions = options;
            m_id = Guid.NewGuid();
            SetParentIds(model);
            
            // Runs every rule once, so the new object's broken-rule state reflects its default
            // values.
            BusinessRules.CheckRules();
        }

        [RunLocal]
        private void Child_Create(Model model, SiteDatum copyFrom)
        {
            // Parent ids come from the target model, not from copyFrom, so a copy pasted into
            // another model belongs to that model. The copy also gets its own new Id.
            SetParentIds(model);
            m_id = Guid.NewGuid();
            m_modelId = model.Id;
            m_name = copyFrom.m_name;
            m_number = copyFrom.m_number;
            m_numberPadding = copyFrom.m_numberPadding;
            m_datumBlock = copyFrom.m_datumBlock;
            m_pointBlock = copyFrom.m_pointBlock;
            m_layer = copyFrom.m_layer;
            m_comments = copyFrom.m_comments;
            // The geometry goes through the property setters, which copy into this object's own
            // point and vectors and raise change notifications. The string fields above are
            // assigned directly, with no notification.
            InsertionPoint = copyFrom.m_insertionPoint;
            XDirection = copyFrom.m_xDirection;
            YDirection = copyFrom.m_yDirection;
            BusinessRules.CheckRules();
        }

        private void SetParentIds(Model model)
        {
            m_projectId = model.ProjectId;
            m_jobId = model.JobId;
            m_modelId = model.Id;
        }


        void IOnParentSet.OnParentSet()
        {
            // For New, the option is cleared on this first attach, so it reads None from then on.
            // The copy options are left in place for later stream and copy handling. None needs no
            // action.
            switch (SiteDatumCreateOptions)
            {
                case SiteDatumCreateOptions.New:
                    ClearSiteDatumCreateOptions();   // run once only when a new SD is added to the set 
                    break;
                case SiteDatumCreateOptions.NewCopyFromSiteDatumThisModel:
                case SiteDatumCreateOptions.NewCopyFromSiteDatumOtherModel:
                case SiteDatumCreateOptions.NewCopyFromStreamThisModel:
                case SiteDatumCreateOptions.NewCopyFromStreamOtherModel:
                    break;
            }
        }

        /// <summary>
        /// Called by the server-side DataPortal to retrieve the values from
        /// the database.
        /// </summary>
        /// <param name="data">Data Portal Data</param>
        private void Child_Fetch(DalEf.SiteDatum data)
        {
            // Fetch assigns the backing fields directly, so loading marks nothing as changed and
            // raises no notifications. ProjectId and JobId are not among the columns read.
            m_id = data.Id;
            m_modelId = data.ModelId;
            m_name = data.Name;
            m_number = data.Number;
            m_numberPadding = data.NumberPadding;
            m_datumBlock = data.DatumBlock;
            m_pointBlock = data.PointBlock;
            m_layer = data.Layer;
            m_insertionPoint.X = data.InsertionPointX;
            m_insertionPoint.Y = data.InsertionPointY;
            m_insertionPoint.Z = data.InsertionPointZ;
            m_xDirection.X = data.XDirectionX;
            m_xDirection.Y = data.XDirectionY;
            m_xDirection.Z = data.XDirectionZ;
            m_yDirection.X = data.YDirectionX;
            m_yDirection.Y = data.YDirectionY;
            m_yDirection.Z = data.YDirectionZ;
            m_comments = data.Comments;
        }

        private void Child_Insert()
        {
            // Commands are only appended to the context's batch processor here, not executed.
            // GetManager is keyed on the same connection string in insert, update and delete, so
            // these methods work through a shared DbContextManager for that connection.
            using (DbContextManager<DalEf.EfDbContext> contextManager = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = contextManager.DbContext;
                var data = new DalEf.SiteDatum();
                // A new detached entity is filled from every backing field, so the insert carries
                // the full row.
                SetData(data);
                context.BatchProcessor.AppendInsertCommand(data);
            }
        }

        private void Child_Update()
        {
            using (DbContextManager<DalEf.EfDbContext> contextManager = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = contextManager.DbContext;
                // Only this object's own changes matter; when nothing here changed, no update
                // command is queued.
                if (IsSelfDirty)
                {
                    var data = new DalEf.SiteDatum();
                    // Update also sends every column from a freshly built entity, not just the
                    // fields that changed.
                    SetData(data);

                    context.BatchProcessor.AppendUpdateCommand(data);
                }
            }
        }

        private void SetData(DalEf.SiteDatum data)
        {
            // This changes the object itself, not only the row: after a save, m_comments is
            // trimmed in memory, for example "  note " becomes "note".
            SanitiseValues();
            data.Id = m_id;
            data.ModelId = m_modelId;
            data.Name = m_name;
            data.Number = m_number;
            data.NumberPadding = m_numberPadding;
            data.DatumBlock = m_datumBlock;
            data.PointBlock = m_pointBlock;
            data.Layer = m_layer;
            data.InsertionPointX = m_insertionPoint.X;
            data.InsertionPointY = m_insertionPoint.Y;
            data.InsertionPointZ = m_insertionPoint.Z;
            data.XDirectionX = m_xDirection.X;
            data.XDirectionY = m_xDirection.Y;
            data.XDirectionZ = m_xDirection.Z;
            data.YDirectionX = m_yDirection.X;
            data.YDirectionY = m_yDirection.Y;
            data.YDirectionZ = m_yDirection.Z;
            data.Comments = m_comments;
        }

        private void SanitiseValues()
        {
            m_comments = m_comments.Trim();
        }

        private void Child_DeleteSelf()
        {
            using (var contextManager = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = contextManager.DbContext;
                // Deletion needs only the primary key; no entity is built.
                context.BatchProcessor.AppendDeleteCommand<DalEf.SiteDatum>(m_id);
            }
        }


        #endregion

        #region Streaming


        /// <summary>
        /// Streams through a wrapper, so the bytes hold the wrapper's Id field followed by this
        /// datum as a nested child carrying the fields listed below.
        /// </summary>
        public byte[] GetStreamBytes()
        {
            var writer = new MemoryStreamWriter();
            var wrapper = SiteDatumStreamWrapper.NewSiteDatumStreamWrapper(this);
            wrapper.WriteFields(writer);
            return writer.GetBytes();
        }

        /// <summary>
        /// These ids are the keys written by WriteFields and switched on by LoadField, so both must
        /// keep the same numbers. Comments sits at 60, apart from the consecutive geometry ids.
        /// </summary>
        private enum FieldId
        {
            Id = 1,
            ProjectId = 2,
            JobId = 3,
            ModelId = 4, 
            Name = 5,
            Number = 6,
            NumberPadding = 7, 
            DatumBlock = 8,
            PointBlock = 9,
            Layer = 10,
            InsertionPointX = 11,
            InsertionPointY = 12,
            InsertionPointZ = 13,
            XDirectionX = 14,
            XDirectionY = 15,
            XDirectionZ = 16,
            YDirectionX = 17,
            YDirectionY = 18,
            YDirectionZ = 19,
            Comments = 60
        }

        void IStreamable.WriteFields(IStreamWriter writer)
        {
            // Every field is written, including ProjectId and JobId, which LoadField then ignores
            // on read.
            writer.WriteField((int)FieldId.Id, m_id);
            writer.WriteField((int)FieldId.ProjectId, m_projectId);
            writer.WriteField((int)FieldId.JobId, m_jobId);
            writer.WriteField((int)FieldId.ModelId, m_modelId);
            writer.WriteField((int)FieldId.Name, m_name);
            writer.WriteField((int)FieldId.Number, m_number);
            writer.WriteField((int)FieldId.NumberPadding, m_numberPadding);
            writer.WriteField((int)FieldId.DatumBlock, m_datumBlock);
            writer.WriteField((int)FieldId.PointBlock, m_pointBlock);
            writer.WriteField((int)FieldId.Layer, m_layer);
            writer.WriteField((int)FieldId.InsertionPointX, m_insertionPoint.X);
            writer.WriteField((int)FieldId.InsertionPointY, m_insertionPoint.Y);
            writer.WriteField((int)FieldId.InsertionPointZ, m_insertionPoint.Z);
            writer.WriteField((int)FieldId.XDirectionX, m_xDirection.X);
            writer.WriteField((int)FieldId.XDirectionY, m_xDirection.Y);
            writer.WriteField((int)FieldId.XDirectionZ, m_xDirection.Z);
            writer.WriteField((int)FieldId.YDirectionX, m_yDirection.X);
            writer.WriteField((int)FieldId.YDirectionY, m_yDirection.Y);
            writer.WriteField((int)FieldId.YDirectionZ, m_yDirection.Z);
            writer.WriteField((int)FieldId.Comments, m_comments);
        }

        object IStreamable.BeginReadValues()
        {
            // Reading needs no per-read state, so the readController passed to the other read
            // methods is null.
            return null;
        }

        void IStreamable.LoadField(object readController, int fieldId, object value)
        {
            // ProjectId and JobId have no case, so the ids SetParentIds took from the target model
            // survive loading. Unknown field ids are ignored.
            switch ((FieldId)fieldId)
            {
                case FieldId.Id : this.LoadField(ref m_id, value); break;
                case FieldId.ModelId: 
                    // The stream's ModelId is never stored; it is only compared with the id of the
                    // model this datum was created in. If it differs and the option is
                    // NewCopyFromStreamThisModel, the option becomes NewCopyFromStreamOtherModel.
                    // Any other option is left unchanged.
                    var modelId = (Guid)value; 
                    if(modelId != m_modelId)
                    {
                        // = from a different model
                        if (SiteDatumCreateOptions == SiteDatumCreateOptions.NewCopyFromStreamThisModel) SiteDatumCreateOptions = SiteDatumCreateOptions.NewCopyFromStreamOtherModel;   // so we can create the correct type of object when we run SD.Create
                    }
                    break;
                case FieldId.Name: this.LoadField(ref m_name, value); break;
                case FieldId.Number : this.LoadField(ref m_number, value); break;
                case FieldId.NumberPadding : this.LoadField(ref m_numberPadding, value); break;
                case FieldId.DatumBlock : this.LoadField(ref m_datumBlock, value); break;
                case FieldId.PointBlock: this.LoadField(ref m_pointBlock, value); break;
                case FieldId.Layer : this.LoadField(ref m_layer, value); break;
                case FieldId.InsertionPointX: m_insertionPoint.LoadX(this, (double)value); break;
                case FieldId.InsertionPointY: m_insertionPoint.LoadY(this, (double)value); break;
                case FieldId.InsertionPointZ: m_insertionPoint.LoadZ(this, (double)value); break;
                case FieldId.XDirectionX: m_xDirection.LoadX(this, (double)value); break;
                case FieldId.XDirectionY: m_xDirection.LoadY(this, (double)value); break;
                case FieldId.XDirectionZ: m_xDirection.LoadZ(this, (double)value); break;
                case FieldId.YDirectionX: m_yDirection.LoadX(this, (double)value); break;
                case FieldId.YDirectionY: m_yDirection.LoadY(this, (double)value); break;
                case FieldId.YDirectionZ: m_yDirection.LoadZ(this, (double)value); break;
                case FieldId.Comments: this.LoadField(ref m_comments, value); break;
            }
        }

        IStreamable IStreamable.GetChild(object readController, int childId)
        {
            return null;
        }

        private IStreamable GetChild(ReadController readController, int childId)
        {
            return null;
        }


        void IStreamable.EndReadValues(object readController) { }

        void IStreamable.MarkDirty()
        {
            // Forwards the stream's dirty request to CSLA's own MarkDirty.
            MarkDirty();
        }

        internal void GenerateNewIds()
        {
            // Requires the datum to be in a SiteDatums that has a Model; otherwise model is null
            // and SetParentIds throws. Id goes through its setter, so the change is tracked.
            var model = Model;
            Id = Guid.NewGuid();
            SetParentIds(model);
        }

        #endregion


        #region IComponentEntityChanged

        public void ComponentEntityChanged(ComponentChangeInfo changeInfo)
        {
            // Goes through the Coordinates setter, so only the new origin, X axis and Y axis are
            // applied.
            Coordinates = changeInfo.NewCoordinates;
        }

        #endregion


        #region CompareValues

        public MismatchItems CompareValues(SiteDatum compareTo)
        {
            // Each check passes compareTo's value before this object's value. Ids, names, numbers
            // and strings are compared by value. The point and vectors use the tolerance and are
            // reported with their ToString forms. A null compareTo throws.
            var mismatches = new MismatchItems();

            mismatches.CompareValues(ID, compareTo.m_id, m_id);
            mismatches.CompareValues(PROJECT_ID, compareTo.m_projectId, m_projectId);
            mismatches.CompareValues(JOB_ID, compareTo.m_jobId, m_jobId);
            mismatches.CompareValues(MODEL_ID, compareTo.m_modelId, m_modelId);
            mismatches.CompareValues(NAME, compareTo.m_name, m_name);
            mismatches.CompareValues(NUMBER, compareTo.m_number, m_number);
            mismatches.CompareValues(NUMBERPADDING, compareTo.m_numberPadding, m_numberPadding);
            mismatches.CompareValues(DATUMBLOCK, compareTo.m_datumBlock, m_datumBlock);
            mismatches.CompareValues(POINTBLOCK, compareTo.m_pointBlock, m_pointBlock);
            mismatches.CompareValues(LAYER, compareTo.m_layer, m_layer);
            if (!m_insertionPoint.IsEqualTo(compareTo.m_insertionPoint, DOUBLE_TOLERANCE))
                mismatches.Add(INSERTION_POINT, compareTo.m_insertionPoint.ToString(), m_insertionPoint.ToString());
            if (!m_xDirection.IsEqualTo(compareTo.m_xDirection, DOUBLE_TOLERANCE))
                mismatches.Add(X_DIRECTION, compareTo.m_xDirection.ToString(), m_xDirection.ToString());
            if (!m_yDirection.IsEqualTo(compareTo.m_yDirection, DOUBLE_TOLERANCE))
                mismatches.Add(Y_DIRECTION, compareTo.m_yDirection.ToString(), m_yDirection.ToString());
            mismatches.CompareValues(COMMENTS, compareTo.m_comments, m_comments);
            return mismatches;
        }

        #endregion
    }

    public static class SiteDatumCreateOptionsExtensions
    {
        /// <summary>
        /// True only for the two stream-copy options; SiteDatumStreamWrapper.EndReadValues uses it
        /// to decide whether a loaded datum needs new ids.
        /// </summary>
        public static bool IsNewCopyFromStream(this SiteDatumCreateOptions value)
        {
            return value == SiteDatumCreateOptions.NewCopyFromStreamThisModel ||
                value == SiteDatumCreateOptions.NewCopyFromStreamOtherModel;
        }

        /// <summary>
        /// True only for the two copy-from-datum options, whether the source was this model or
        /// another.
        /// </summary>
        public static bool IsNewCopyFromSiteDatum(this SiteDatumCreateOptions value)
        {
            return value == SiteDatumCreateOptions.NewCopyFromSiteDatumThisModel  ||
                   value == SiteDatumCreateOptions.NewCopyFromSiteDatumOtherModel;
        }

    }
}
