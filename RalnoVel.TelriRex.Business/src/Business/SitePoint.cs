/*
 * Holds one numbered, oriented point of a model that refers to a site datum, as an editable child
 * object. It is created fresh or as a copy through the data portal, loaded from a database row,
 * and saved by appending insert, update or delete commands to a shared batch. The create options
 * recorded at creation decide whether the point is auto-numbered once its parent is set, and
 * whether a stream load switches it to another-model copy. It writes and reads itself field by
 * field under stable numeric tags. It can also list its differences from another point, using a
 * tolerance for the geometry.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Linq;
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data;
using Dravidor.Geometry;
using Dravidor.SqlClient.Csla;
using SitePointEf = RalnoVel.TelriRex.DalEf.SitePoint;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// SitePoint (editable child object).<br/>
	/// This is a generated <see cref="SitePoint"/> business object.
	/// </summary>
	/// <remarks>
	/// This class contains one or more private fields used to store the
	/// state of the object. Each private field is accompanied
	/// by one or more public properties used to expose the data.
	/// </remarks>
	[Serializable]
	public class SitePoint : CtBusinessBase<SitePoint>, IComponent, IHasCoordinates3D, IStreamable, IOnParentSet, IComponentEntityChanged
	{
		#region Fields

		/// <summary>
		/// A value of -1 means the point has no number yet; SetNumber treats anything below 1 as
		/// needing an auto number.
		/// </summary>
		private int m_number = -1;
		/// <summary>
		/// The geometry setters and the stream loaders change these objects' components in place
		/// rather than replacing the fields.
		/// </summary>
		private Point3D m_insertionPoint = Point3D.Origin;
		private Vector3D m_xDirection = Vector3D.XAxis;
		private Vector3D m_yDirection = Vector3D.YAxis;
		private string m_comments = string.Empty;

		// Add private field declarations for properties inherited from IComponent, here.
		private bool m_isErased = false;

		#endregion

		#region Standard Properties

		public Guid Id {
			get { return GetProperty(IdProperty, m_id); }
			set { SetProperty(IdProperty, ref m_id, value); }
		}
		private Guid m_id;

		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsCtb.Id);

		#region Parent Ids

		/// <summary>
		/// ProjectId and JobId are read-only, and only SetParentIds assigns them, from the owning
		/// model.
		/// </summary>
		public Guid ProjectId => m_projectId;
		private Guid m_projectId;

		public static readonly PropertyInfo<Guid> ProjectIdProperty = RP<Guid>(p => p.ProjectId, StringsBiz.Project);

		public Guid JobId => m_jobId;
		private Guid m_jobId;

		public static readonly PropertyInfo<Guid> JobIdProperty = RP<Guid>(p => p.JobId, StringsScb.Job);

		public Guid ModelId {
			get => GetProperty(ModelIdProperty, m_modelId);
			set => SetProperty(ModelIdProperty, ref m_modelId, value);
		}
		private Guid m_modelId;

		public static readonly PropertyInfo<Guid> ModelIdProperty = RP<Guid>(p => p.ModelId, StringsCtb.ModelId);

		#endregion

		#region Parent objects

		/// <summary>
		/// The model is reached through the parent SitePoints list, so it is null while the point
		/// is not in such a list. SiteDatum, SetNumber and FullNumber then fall back or do nothing.
		/// </summary>
		public Model Model => SitePoints?.Model;

		/// <summary>
		/// This is the SitePoints parent.
		/// </summary>
		public SitePoints SitePoints => Parent as SitePoints;

		#endregion

		public Guid SiteDatumId {
			get => GetProperty(SiteDatumIdProperty, m_siteDatumId);
			set => SetProperty(SiteDatumIdProperty, ref m_siteDatumId, value);
		}
		private Guid m_siteDatumId;

		public static readonly PropertyInfo<Guid> SiteDatumIdProperty = RP<Guid>(p => p.SiteDatumId, StringsCtb.SiteDatumId);

		/// <summary>
		/// Found by looking up SiteDatumId in the model's datums, so it is null without a model.
		/// </summary>
		public SiteDatum SiteDatum => Model?.SiteDatums.GetSiteDatum(SiteDatumId);

		public int Number {
			get => GetProperty(NumberProperty, m_number);
			set => SetProperty(NumberProperty, ref m_number, value);
		}

		public static readonly PropertyInfo<int> NumberProperty = RP<int>(p => p.Number, StringsCtb.Number);

		#region Set Auto Number

		/// <summary>
		/// Takes the model's next child number only when the current number is below 1 or forceNew
		/// is set. It goes through Number so the change is tracked, and it does nothing when there
		/// is no model.
		/// </summary>
		internal virtual void SetNumber(bool forceNew)
		{
			var model = Model;
			if (model == null)
				return;

			if (m_number < 1 || forceNew)
				Number = model.GetNextChildNumber();
		}

		#endregion

		#region FullNumber

		/// <summary>
		/// Joins the datum's Number prefix to this Number, zero-padded to the datum's
		/// NumberPadding, with a minimum of 1. For example, a datum "SD" with padding 3 and Number
		/// 7 gives "SD007", and with no datum Number 7 gives "0007".
		/// </summary>
		public string FullNumber
		{
			get
			{
				string prefix = "";
				string format = "0000";

				var siteDatum = SiteDatum;
				if (siteDatum != null)
				{
					int numberPadding = siteDatum.NumberPadding;
					if (numberPadding < 1) numberPadding = 1;

					format = new string('0', numberPadding);
					prefix = siteDatum.Number;
				}

				// The doubled braces escape in the interpolated string, so a padding of 3 yields
				// the format "{0}{1:000}".
				string fullNumberFormat = $"{{0}}{{1:{format}}}";
				return string.Format(fullNumberFormat, prefix, Number);
			}
		}

		public static readonly PropertyInfo<string> FullNumberProperty = RegisterProperty<string>(p => p.FullNumber, StringsCtb.FullNumber);

		#endregion

		public Point3D InsertionPoint
		{
			get => GetProperty(InsertionPointProperty, m_insertionPoint);
			// Returns early when the value is equal, so no change is raised. Otherwise it copies
			// the components into the existing point and also signals the derived
			// InsertionPointString.
			set
			{
				if (m_insertionPoint.Equals(value))
					return;

				m_insertionPoint.CopyFrom(value);
				PropertyHasChanged(InsertionPointProperty);
				OnPropertyChanged(InsertionPointStringProperty);
			}
		}

		public static readonly PropertyInfo<Point3D> InsertionPointProperty = RP<Point3D>(p => p.InsertionPoint, StringsCtb.InsertionPoint);

		public string InsertionPointString => m_insertionPoint.ToString();

		public static readonly PropertyInfo<string> InsertionPointStringProperty = RP<string>(p => p.InsertionPointString, StringsCtb.InsertionPoint);

		#region XYZ Direction
		
		/// <summary>
		/// Follows the same pattern as InsertionPoint: it skips equal values and copies components
		/// in place.
		/// </summary>
		public Vector3D XDirection
		{
			get => GetProperty(XDirectionProperty, m_xDirection);
			set
			{
				if (m_xDirection.Equals(value))
					return;

				m_xDirection.CopyFrom(value);
				PropertyHasChanged(XDirectionProperty);
			}
		}

		public static readonly PropertyInfo<Vector3D> XDirectionProperty = RP<Vector3D>(p => p.XDirection, StringsCtb.XDirection);

		public Vector3D YDirection
		{
			get => GetProperty(YDirectionProperty, m_yDirection);
			set
			{
				if (m_yDirection.Equals(value))
					return;

				m_yDirection.CopyFrom(value);
				PropertyHasChanged(YDirectionProperty);
			}
		}

		public static readonly PropertyInfo<Vector3D> YDirectionProperty = RP<Vector3D>(p => p.YDirection, StringsCtb.YDirection);

		/// <summary>
		/// As well as being a standard property, there
		/// is a set method which will force YDirection 
		/// to be calculated in the XY plane.
		/// </summary>
		public Vector3D ZDirection
		{
			// Z is never stored; it is computed as X × Y. The setter keeps X and sets Y to Z × X
			// normalised. For example, with X=(1,0,0), setting Z=(0,0,1) gives Y=(0,1,0).
			get => m_xDirection.CrossProduct(m_yDirection);
			set => YDirection = value.CrossProduct(m_xDirection).GetNormal();
		}

		public static readonly PropertyInfo<Vector3D> ZDirectionProperty = RP<Vector3D>(p => p.ZDirection, StringsCtb.ZDirection);

		#endregion

		public string Comments {
			get => GetProperty(CommentsProperty, m_comments);
			set => SetProperty(CommentsProperty, ref m_comments, value);
		}

		public static readonly PropertyInfo<string> CommentsProperty = RP<string>(p => p.Comments, StringsBiz.Comments);

		#region IEntity Members

		/// <summary>
		/// This is a plain field with no change notification, and neither SetData nor the stream
		/// writes it.
		/// </summary>
		public bool IsErased { get => m_isErased; set => m_isErased = value; }

		public ComponentType ComponentType => ComponentType.SitePoint;
		
		/// <summary>
		/// The setter assigns origin, X and then Y; the Z axis of the value is ignored because Z is
		/// derived from X and Y.
		/// </summary>
		public Coordinates3D Coordinates
		{
			get => new Coordinates3D(InsertionPoint, XDirection, YDirection, ZDirection);
			set
			{
				InsertionPoint = value.Origin;
				XDirection = value.XAxis;
				YDirection = value.YAxis;
			}
		}
		#endregion

		#endregion

		#region Business Rules

		/// <summary>
		/// Add business rules to be checked here.<br/>
		/// </summary>
		protected override void AddBusinessRules()
		{
			// Adds a GuidRequiredRule on SiteDatumId, which ties the point's validity to having a
			// site datum set.
			base.AddBusinessRules();

			// Add TextLengthRule and GuidRequiredRule objects to BusinessRules here.
			BusinessRules.AddRule(new GuidRequiredRule(SiteDatumIdProperty));
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// DataPortal.CreateChild calls the Child_Create overload whose parameter types match the
		/// arguments.
		/// </summary>
		internal static SitePoint NewSitePoint(Model model, SitePointCreateOptions options)
		{
			return DataPortal.CreateChild<SitePoint>(model, options);
		}

		internal static SitePoint NewSitePoint(Model model, SitePoint copyFrom)
		{
			return DataPortal.CreateChild<SitePoint>(model, copyFrom);
		}

		/// <summary>
		/// The data portal routes this to Child_Fetch with the database row.
		/// </summary>
		internal static SitePoint GetSitePoint(SitePointEf data)
		{
			return DataPortal.FetchChild<SitePoint>(data);
		}

		#endregion

		#region SitePointCreateOptions
		/// <summary>
		/// Kept after creation so that OnParentSet and the stream LoadField can read it.
		/// </summary>
		internal SitePointCreateOptions SitePointCreateOptions { get; private set; }

		internal void ClearSitePointCreateOptions() {
			this.SitePointCreateOptions = SitePointCreateOptions.None;
		}
		#endregion

		#region Factory Helpers

		[RunLocal]
		private void Child_Create(Model model, SitePointCreateOptions options) {
			this.SitePointCreateOptions = options;

			m_id = Guid.NewGuid();
			this.SetParentIds(model);
			BusinessRules.CheckRules();
		}

		[RunLocal]
		private void Child_Create(Model model, SitePoint copyFrom)
		{
			this.SetParentIds(model);

			m_id = Guid.NewGuid();
			m_modelId = model.Id;
			m_siteDatumId = copyFrom.m_siteDatumId;
			m_number = copyFrom.m_number;
			InsertionPoint = copyFrom.m_insertionPoint;
			XDirection = copyFrom.m_xDirection;
			YDirection = copyFrom.m_yDirection;
			m_comments = copyFrom.m_comments;
			BusinessRules.CheckRules();
		}

		private void SetParentIds(Model model) {
			m_projectId = model.ProjectId;
			m_jobId = model.JobId;
			m_modelId = model.Id;
		}

		/// <summary>
		/// A New option is cleared once the parent is set. Stream copies then return early and keep
		/// their loaded number, while any other point gets a number only if it has none yet.
		/// </summary>
		void IOnParentSet.OnParentSet()
		{
			switch (SitePointCreateOptions) {
				case SitePointCreateOptions.New:
					this.ClearSitePointCreateOptions();
					break;
			}
			// Reads the options again, after the first switch may have cleared them.
			switch (SitePointCreateOptions) {
				case SitePointCreateOptions.NewCopyFromStreamThisModel:
				case SitePointCreateOptions.NewCopyFromStreamOtherModel:
					return;
			}
			SetNumber(false);
		}

		#endregion

		#region Data Access

		/// <summary>
		/// Assigns the fields directly rather than through the property setters, so loading raises
		/// no change notifications and runs no rules.
		/// </summary>
		private void Child_Fetch(SitePointEf data)
		{
			m_id = data.Id;
			m_modelId = data.ModelId;
			m_siteDatumId = data.SiteDatumId;
			m_number = data.Number;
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

		/// <summary>
		/// Builds a row from the fields and appends an insert command to the batch processor
		/// instead of saving at once. GetManager hands back the open context for the same
		/// connection string when one exists.
		/// </summary>
		private void Child_Insert()
		{
			using (var contextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var batchProcessor = contextManager.DbContext.BatchProcessor;

				var data = new SitePointEf();
				SetData(data);

				batchProcessor.AppendInsertCommand(data);
			}
		}

		private void Child_Update()
		{
			using (var contextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var batchProcessor = contextManager.DbContext.BatchProcessor;
				// Writes a full row only when this object's own fields have changed.
				if (IsSelfDirty)
				{
					var data = new SitePointEf();
					SetData(data);

					batchProcessor.AppendUpdateCommand(data);
				}
			}
		}

		/// <summary>
		/// Trims Comments on the object itself before copying, so the in-memory value matches what
		/// is saved.
		/// </summary>
		private void SetData(SitePointEf data)
		{
			SanitiseValues();
			data.Id = m_id;
			data.ModelId = m_modelId;
			data.SiteDatumId = m_siteDatumId;
			data.Number = m_number;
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

		/// <summary>
		/// Deletion needs only the Id.
		/// </summary>
		private void Child_DeleteSelf()
		{
			using (var contextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var batchProcessor = contextManager.DbContext.BatchProcessor;
				batchProcessor.AppendDeleteCommand<SitePointEf>(m_id);
			}
		}
		#endregion

		#region IStreamable Members

		/// <summary>
		/// Wraps the point so the bytes hold the wrapper's Id followed by the point as a child,
		/// which is the layout SitePointStreamWrapper reads back.
		/// </summary>
		public byte[] GetStreamBytes() {
			var writer = new MemoryStreamWriter();
			var wrapper = SitePointStreamWrapper.NewSitePointStreamWrapper(this);
			wrapper.WriteFields(writer);
			return writer.GetBytes();
		}

		/// <summary>
		/// Each value is written under its FieldId tag, and LoadField switches on the same tags.
		/// </summary>
		void IStreamable.WriteFields(IStreamWriter writer) {
			writer.WriteField((int)FieldId.Id, m_id);
			writer.WriteField((int)FieldId.ProjectId, m_projectId);
			writer.WriteField((int)FieldId.JobId, m_jobId);
			writer.WriteField((int)FieldId.ModelId, m_modelId);

			writer.WriteField((int)FieldId.SiteDatumId, m_siteDatumId);
			writer.WriteField((int)FieldId.Number, m_number);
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
			return null;
		}

		/// <summary>
		/// ModelId is never overwritten from the stream. When the streamed model id differs from
		/// this point's model and the point is a this-model stream copy, it becomes an other-model
		/// copy. ProjectId, JobId and unknown tags are ignored.
		/// </summary>
		void IStreamable.LoadField(object readController, int fieldId, object value) {
			switch ((FieldId)fieldId) {
				case FieldId.Id:
					this.LoadField(ref m_id, value);
					break;
				case FieldId.ModelId:
					// This compares against the m_modelId that Child_Create already set from the
					// target model.
					var modelId = (Guid)value;
					if (modelId != m_modelId) {
						if (this.SitePointCreateOptions == SitePointCreateOptions.NewCopyFromStreamThisModel)
							this.SitePointCreateOptions = SitePointCreateOptions.NewCopyFromStreamOtherModel;
					}
					break;
				case FieldId.SiteDatumId:
					this.LoadField(ref m_siteDatumId, value);
					break;
				case FieldId.Number:
					this.LoadField(ref m_number, value);
					break;
				case FieldId.InsertionPointX:
					m_insertionPoint.LoadX(this, (double)value);
					break;
				case FieldId.InsertionPointY:
					m_insertionPoint.LoadY(this, (double)value);
					break;
				case FieldId.InsertionPointZ:
					m_insertionPoint.LoadZ(this, (double)value);
					break;
				case FieldId.XDirectionX:
					m_xDirection.LoadX(this, (double)value);
					break;
				case FieldId.XDirectionY:
					m_xDirection.LoadY(this, (double)value);
					break;
				case FieldId.XDirectionZ:
					m_xDirection.LoadZ(this, (double)value);
					break;
				case FieldId.YDirectionX:
					m_yDirection.LoadX(this, (double)value);
					break;
				case FieldId.YDirectionY:
					m_yDirection.LoadY(this, (double)value);
					break;
				case FieldId.YDirectionZ:
					m_yDirection.LoadZ(this, (double)value);
					break;
				case FieldId.Comments:
					this.LoadField(ref m_comments, value);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// A point has no child records to read.
		/// </summary>
		IStreamable IStreamable.GetChild(object readController, int childId) {
			return null;
		}

		void IStreamable.EndReadValues(object readController)
		{
		}

		/// <summary>
		/// Forwards to the business base's MarkDirty.
		/// </summary>
		void IStreamable.MarkDirty()
		{
			MarkDirty();
		}
		#endregion

		#region GenerateNewIds
		/// <summary>
		/// Gives a stream copy its own Id and re-reads the parent ids from the current model, which
		/// must exist because SetParentIds dereferences it.
		/// </summary>
		internal void GenerateNewIds() {
			var model = this.Model;
			Id = Guid.NewGuid();
			SetParentIds(model);
		}
		#endregion

		#region IComponentEntityChanged Members

		/// <summary>
		/// Applies the new frame through Coordinates, so any changed axes raise property changes.
		/// </summary>
		public void ComponentEntityChanged(ComponentChangeInfo changeInfo) {
			this.Coordinates = changeInfo.NewCoordinates;
		}

		#endregion

		#region CompareValues

		#region Mismatch Constants

		/// <summary>
		/// Used only for the point and direction comparisons; ids, number and comments are compared
		/// exactly.
		/// </summary>
		private const double DOUBLE_TOLERANCE = 0.0001d;

		private static readonly string MISSING = StringsCtb.Missing;

		private static readonly string ID = IdProperty.FriendlyName;
		private static readonly string PROJECT_ID = ProjectIdProperty.FriendlyName;
		private static readonly string JOB_ID = JobIdProperty.FriendlyName;
		
		private static readonly string MODEL_ID = ModelIdProperty.FriendlyName;
		private static readonly string SITEDATUM_ID = SiteDatumIdProperty.FriendlyName;
		private static readonly string NUMBER = NumberProperty.FriendlyName;
		private static readonly string INSERTION_POINT = InsertionPointProperty.FriendlyName;
		private static readonly string X_DIRECTION = XDirectionProperty.FriendlyName;
		private static readonly string Y_DIRECTION = YDirectionProperty.FriendlyName;
		private static readonly string COMMENTS = CommentsProperty.FriendlyName;

		#endregion

		/// <summary>
		/// Passes the other point's value first and this point's second for each item. The geometry
		/// is compared within DOUBLE_TOLERANCE and reported as strings.
		/// </summary>
		public MismatchItems CompareValues(SitePoint compareTo)
		{
			MismatchItems mis = new MismatchItems();
			mis.CompareValues(ID, compareTo.m_id, m_id);
			mis.CompareValues(PROJECT_ID, compareTo.m_projectId, m_projectId);
			mis.CompareValues(JOB_ID, compareTo.m_jobId, m_jobId);
			mis.CompareValues(MODEL_ID, compareTo.m_modelId, m_modelId);

			mis.CompareValues(SITEDATUM_ID, compareTo.m_siteDatumId, m_siteDatumId);
			mis.CompareValues(NUMBER, compareTo.m_number, m_number);
			if (!m_insertionPoint.IsEqualTo(compareTo.m_insertionPoint, DOUBLE_TOLERANCE))
				mis.Add(INSERTION_POINT, compareTo.m_insertionPoint.ToString(), m_insertionPoint.ToString());
			if (!m_xDirection.IsEqualTo(compareTo.m_xDirection, DOUBLE_TOLERANCE))
				mis.Add(X_DIRECTION, compareTo.m_xDirection.ToString(), m_xDirection.ToString());
			if (!m_yDirection.IsEqualTo(compareTo.m_yDirection, DOUBLE_TOLERANCE))
				mis.Add(Y_DIRECTION, compareTo.m_yDirection.ToString(), m_yDirection.ToString());
			mis.CompareValues(COMMENTS, compareTo.m_comments, m_comments);

			return mis;
		}
		#endregion

		#region ItemName

		protected override string FriendlyNameSingular => StringsCtb.SitePoint;

		protected override string FriendlyNamePlural => StringsCtb.SitePoints;
		#endregion

		#region FieldId enum
		/// <summary>
		/// These tag values are written into the stream and matched on read, so writer and reader
		/// depend on them staying the same.
		/// </summary>
		private enum FieldId
		{
			Id = 1,
			ProjectId = 2,
			JobId = 3,
			ModelId = 4,
			SiteDatumId = 5,
			Number = 6,
			InsertionPointX = 7,
			InsertionPointY = 8,
			InsertionPointZ = 9,
			XDirectionX = 10,
			XDirectionY = 11,
			XDirectionZ = 12,
			YDirectionX = 13,
			YDirectionY = 14,
			YDirectionZ = 15,
			Comments = 60
		}
		#endregion
	}
}
