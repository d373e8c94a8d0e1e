/*
 * Represents one drawing type of a project as a child business object that holds a name, a border
 * file editor, three plot setting ids and a lazily created list of per-site plot settings.
 * Child_Fetch copies a DalEf entity into the fields, builds the border editor, and then expands
 * short stored border keys into Border's standard paths. Insert and update build a fresh entity
 * through SetData, which turns those paths back into keys, save it, read LastChanged back, and
 * then save the border editor and site plot settings. When a plot setting is needed, a
 * site-specific entry matching the current site wins over the default id. When the border editor
 * changes and Name is blank, the name is filled in from the border file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;

using Csla;
using Csla.Core;
using Csla.Data.EntityFrameworkCore;

using System.Linq;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// Choices of <see cref="DrawingType" />s that editting file may be of.
	/// </summary>
	[Serializable]
	public class DrawingType : SortOrderBusinessBase<DrawingType>, IOwnerFolder
	{
		#region Core Properties
		/// <summary>
		/// Data-access methods assign these backing fields directly instead of going through
		/// SetProperty.
		/// </summary>
		private Guid m_id;
		private Guid m_projectId;
		private string m_name = string.Empty;
		/// <summary>
		/// Guid.Empty means no plot setting: the plot setting getters and
		/// TryGetDefaultOrSitePlotSetting check IsNotEmpty before any lookup.
		/// </summary>
		private Guid m_defaultPlotSettingId = Guid.Empty;
		private Guid m_dwfPlotSettingId = Guid.Empty;
		private Guid m_pdfPlotSettingId = Guid.Empty;
		/// <summary>
		/// Read back from the entity after every save and written into the entity before
		/// AttachAsModified, so each update carries the value from the last fetch or save.
		/// </summary>
		private DateTime m_lastChanged;

		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
		[DataObjectField(true, true)]
		public Guid Id
		{
			get { return GetProperty(IdProperty, m_id); }
		}

		public static readonly PropertyInfo<Guid> ProjectIdProperty = RP<Guid>(p => p.ProjectId, StringsCtb.ProjectId);
		public Guid ProjectId
		{
			get { return GetProperty(ProjectIdProperty, m_projectId); }
		}

		public Project Project
		{
			// Null unless the parent list implements IDrawingTypes, and in that case OwnerFolder
			// is null too.
			get { return Parent is IDrawingTypes ? ((IDrawingTypes)Parent).Project : null; }
		}

		public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
		[Required]
		[StringLength(50)]
		public string Name
		{
			get { return GetProperty(NameProperty, m_name); }
			set { SetProperty(NameProperty, ref m_name, value); }
		}

		public static readonly PropertyInfo<BorderFileNameEditor> BorderFileNameProperty =
			RegisterProperty<BorderFileNameEditor>(p => p.BorderFileName, StringsCtb.BorderFileName, RelationshipTypes.LazyLoad);

		public FolderTypeAPF BorderFileNameType
		{
			get { return BorderFileName.FolderTypeAPF; }
		}
		public BorderFileNameEditor BorderFileName
		{
			get
			{
				// On first access an empty editor with an absolute folder type is created, so
				// BorderFileName is never null; Child_Fetch replaces it through the private
				// setter. IsSelfDirty and OnChildChanged read this getter, so they can create the
				// editor as a side effect.
				if (!FieldManager.FieldExists(BorderFileNameProperty))
				{
					LoadProperty(BorderFileNameProperty, BorderFileNameEditor.NewBorderFileNameEditor(
						BorderFileNameProperty.FriendlyName, true, FolderTypeAPF.Absolute));
				}
				return GetProperty(BorderFileNameProperty);
			}
			private set { LoadProperty(BorderFileNameProperty, value); }
		}
		string IOwnerFolder.OwnerFolder
		{
			get { return Project?.FolderPath; }
		}
		void IOwnerFolder.SetDefaultFolder(string propertyName)
		{
			// There is no default
		}

		#endregion
		#region Border file name

		public static readonly PropertyInfo<bool> IsBorderFileNameAbsoluteProperty = RP<bool>(p => p.IsBorderFileNameAbsolute);
		public bool IsBorderFileNameAbsolute
		{
			// Has no backing field: it is worked out from the editor's folder type on every read.
			get { return BorderFileNameType.IsAbsolute(); }
		}
		public static readonly PropertyInfo<bool> IsBorderFileNameNotAbsoluteProperty = RP<bool>(p => p.IsBorderFileNameNotAbsolute);
		public bool IsBorderFileNameNotAbsolute
		{
			get { return !BorderFileNameType.IsAbsolute(); }
		}

		public static readonly PropertyInfo<string> BorderFilePathProperty = RP<string>(p => p.BorderFilePath, StringsCtb.BorderFileName);
		public string BorderFilePath
		{
			// For an absolute type the raw FileName is the path; for any other type the editor
			// resolves the path itself.
			get {
				if (IsBorderFileNameAbsolute) return BorderFileName.FileName;
				else return BorderFileName.GetFilePathAPF();
			}
		}
		/// <summary>
		/// Used after fetch as the inverse of SetStandardBorderFileName, and only for absolute
		/// types; for example a stored "A2Standard" is loaded as Border.A2StandardBorderPath, while
		/// any other name stays unchanged.
		/// </summary>
		private void LoadStandardBorderFileName()
		{
			if (IsBorderFileNameAbsolute)
			{
				string borderFileName = BorderFilePath;
				if (borderFileName == "A1Standard")
					BorderFileName.LoadFileName(Border.A1StandardBorderPath);
				else if (borderFileName == "A1Side")
					BorderFileName.LoadFileName(Border.A1SideBorderPath);
				else if (borderFileName == "A2Standard")
					BorderFileName.LoadFileName(Border.A2StandardBorderPath);
				else if (borderFileName == "A3Standard")
					BorderFileName.LoadFileName(Border.A3StandardBorderPath);
			}
		}

		#endregion
		#region PlotSetting

		public static readonly PropertyInfo<Guid> DefaultPlotSettingIdProperty = RP<Guid>(p => p.DefaultPlotSettingId, StringsCtb.DefaultSitePhysicalPlotter);
		public Guid DefaultPlotSettingId
		{
			get { return GetProperty(DefaultPlotSettingIdProperty, m_defaultPlotSettingId); }
			set { SetProperty(DefaultPlotSettingIdProperty, ref m_defaultPlotSettingId, value); }
		}

		/// <summary>
		/// _null_ may be returned for default.
		/// </summary>
		public PlotSetting TryGetDefaultOrSitePlotSetting()
		{
			// Any exception is passed to DumpExtensions.Dump and swallowed, so callers get null
			// both on failure and when nothing is configured.
			try
			{
				String siteName = Dravidor.Cooperative.Business.CurrentSiteConfiguration.Instance.Name;
				// On the default site the per-site entries are skipped; otherwise the first entry
				// whose SiteName matches case-insensitively wins, even if its plot setting id is
				// empty.
				if (siteName != SiteConfigurationBase.NAME_DEFAULT)
				{
					foreach (DrawingTypeSitePlotSetting ele in SitePlotSettings)
					{
						if (ele.SiteName.Equals(siteName, StringComparison.CurrentCultureIgnoreCase))
						{
							PlotSetting ps = PlotSetting.GetPlotSetting(ele.PlotSettingId);
							return ps;
						}
					}
				}
				// Reads the field directly and not the property, and is reached only when no site
				// entry matched.
				if (m_defaultPlotSettingId.IsNotEmpty()) // Corresponds to default plotter multi site
				{
					PlotSetting ps = PlotSetting.GetPlotSetting(m_defaultPlotSettingId);
					return ps;
				}
			}
			catch (Exception ex)
			{
				DumpExtensions.Dump(ex);
			}
			return null;
		}

		public static readonly PropertyInfo<Guid> DwfPlotSettingIdProperty = RP<Guid>(p => p.DwfPlotSettingId, StringsCtb.DwfPlotSetting);
		public Guid DwfPlotSettingId
		{
			get { return GetProperty(DwfPlotSettingIdProperty, m_dwfPlotSettingId); }
			set { SetProperty(DwfPlotSettingIdProperty, ref m_dwfPlotSettingId, value); }
		}
		public PlotSetting DwfPlotSetting
		{
			// Looked up again on every read, with no caching.
			get { return m_dwfPlotSettingId.IsNotEmpty() ? PlotSetting.GetPlotSetting(m_dwfPlotSettingId) : null; }
		}

		public static readonly PropertyInfo<Guid> PdfPlotSettingIdProperty = RP<Guid>(p => p.PdfPlotSettingId, StringsCtb.PdfPlotSetting);
		public Guid PdfPlotSettingId
		{
			get { return GetProperty(PdfPlotSettingIdProperty, m_pdfPlotSettingId); }
			set { SetProperty(PdfPlotSettingIdProperty, ref m_pdfPlotSettingId, value); }
		}
		public PlotSetting PdfPlotSetting
		{
			get { return m_pdfPlotSettingId.IsNotEmpty() ? PlotSetting.GetPlotSetting(m_pdfPlotSettingId) : null; }
		}

		#endregion

		public override string ToString()
		{
			return m_name;
		}
		/// <summary>
		/// Only a change in the border editor counts here, and a non-blank Name is never
		/// overwritten. The new name is set through the Name property, so rules run and the object
		/// becomes dirty.
		/// </summary>
		protected override void OnChildChanged(ChildChangedEventArgs e)
		{
			base.OnChildChanged(e);
			if (e.ChildObject == BorderFileName)
			{
				if (m_name.Trim() == string.Empty)
					Name = Border.ExtractName(BorderFileName.FileName);
			}
		}
		/// <summary>
		/// SetData writes the border type and name into this object's own row, so a change made
		/// only in the border editor must still make Child_Update save the row.
		/// </summary>
		public override bool IsSelfDirty { get { return base.IsSelfDirty || BorderFileName.IsDirty; } }

		#region Children

		public static readonly PropertyInfo<DrawingTypeSitePlotSettings> SitePlotSettingsProperty = RegisterProperty<DrawingTypeSitePlotSettings>(p => p.SitePlotSettings, StringsCtb.SitePlotSettings, RelationshipTypes.LazyLoad);

		public DrawingTypeSitePlotSettings SitePlotSettings
		{
			// Creates an empty child list on first read when none was fetched.
			get { return LazyGetProperty(SitePlotSettingsProperty, () => DataPortal.CreateChild<DrawingTypeSitePlotSettings>()); }
			private set { LoadProperty(SitePlotSettingsProperty, value); }
		}

		#endregion

		/// <summary>
		/// A serializable snapshot with only the id and name.
		/// </summary>
		public DrawingTypeData ToDrawingTypeData()
		{
			return new DrawingTypeData(m_id, m_name);
		}

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();

			// Adds a uniqueness rule on Name to the base rules; the Required and StringLength(50)
			// attributes also apply to Name.
			BusinessRules.AddRule(new UniqueValueRule<string>(NameProperty));
		}

		public void ValidateBorderFileName()
		{
			// Checks only the border editor's own rules.
			BorderFileName.CheckRules();
		}

		#region Factory Methods

		internal static DrawingType NewDrawingType()
		{
			return DataPortal.CreateChild<DrawingType>();
		}
		internal static DrawingType NewDrawingType(DrawingType copyFrom)
		{
			return DataPortal.CreateChild<DrawingType>(copyFrom);
		}
		internal static DrawingType GetDrawingType(DalEfDrawingType data)
		{
			return DataPortal.FetchChild<DrawingType>(data);
		}

		[RunLocal]
		protected override void Child_Create()
		{
			// Rules are checked at once, so a new drawing type with an empty Name starts out
			// invalid under Required.
			m_id = Guid.NewGuid();
			BusinessRules.CheckRules();
		}
		[RunLocal]
		private void Child_Create(DrawingType copyFrom)
		{
			// The copy gets a new Id so it becomes a separate row. ProjectId and LastChanged are
			// not copied; the project id is set later by Child_Insert(project). Site plot settings
			// are copied into new child entries, not shared.
			m_id = Guid.NewGuid();
			m_name = copyFrom.Name;
			m_sortOrder = copyFrom.SortOrder;
			BorderFileName.FolderType = copyFrom.BorderFileName.FolderType;
			BorderFileName.SiteFolderName = copyFrom.BorderFileName.SiteFolderName;
			BorderFileName.FileName = copyFrom.BorderFileName.FileName;
			m_defaultPlotSettingId = copyFrom.DefaultPlotSettingId;
			m_dwfPlotSettingId = copyFrom.DwfPlotSettingId;
			m_pdfPlotSettingId = copyFrom.PdfPlotSettingId;
			foreach (DrawingTypeSitePlotSetting siteDef in copyFrom.SitePlotSettings)
			{
				DrawingTypeSitePlotSetting dtsps = SitePlotSettings.AddNew();
				dtsps.SiteName = siteDef.SiteName;
				dtsps.PlotSettingId = siteDef.PlotSettingId;
			}
		}
		private void Child_Fetch(DalEfDrawingType data)
		{
			// LoadStandardBorderFileName must run last, because it reads the BorderFileName editor
			// built here from the stored type byte and name.
			RalnoVel.TelriRex.DalEf.DrawingType drawingType = data.DrawingType;
			m_id = drawingType.Id;
			m_projectId = drawingType.ProjectId.ToValue();
			m_name = drawingType.Name;
			m_sortOrder = drawingType.SortOrder;
			m_defaultPlotSettingId = drawingType.DefaultPlotSettingId.ToValue();
			m_dwfPlotSettingId = drawingType.DwfPlotSettingId.ToValue();
			m_pdfPlotSettingId = drawingType.PdfPlotSettingId.ToValue();
			m_lastChanged = drawingType.LastChanged;
			BorderFileName = BorderFileNameEditor.GetBorderFileNameEditor(BorderFileNameProperty.FriendlyName, true, (FolderTypeAPF)drawingType.BorderFileNameType, drawingType.BorderFileName);
			SitePlotSettings = DrawingTypeSitePlotSettings.GetDrawingTypeSitePlotSettings(data.SitePlotSettings.ToArray());
			LoadStandardBorderFileName();
		}
		/// <summary>
		/// A null project keeps the current m_projectId, which is Guid.Empty for new or copied
		/// objects.
		/// </summary>
		private void Child_Insert(Project project)
		{
			if (project != null)
				m_projectId = project.Id;
			Child_Insert();
		}
		private void Child_Insert()
		{
			// Inserts a fresh entity, saves it, then reads LastChanged back from it. The children
			// are saved inside the same context manager scope, and only after this row is saved.
			using (var ctxMgr = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var ctx = ctxMgr.DbContext;

				var data = new RalnoVel.TelriRex.DalEf.DrawingType();
				SetData(data);

				ctx.DrawingTypes.Add(data);
				ctx.SaveChanges();
				m_lastChanged = data.LastChanged;

				UpdateChildren();
			}
		}
		private void Child_Update(Project project)
		{
			Child_Update();
		}
		/// <summary>
		/// Builds a detached entity with every field and attaches it as modified, so the whole row
		/// is written. The row is skipped when not self-dirty, but the children are always updated.
		/// </summary>
		private void Child_Update()
		{
			using (var ctxMgr = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				if (IsSelfDirty)
				{
					var ctx = ctxMgr.DbContext;

					var data = new RalnoVel.TelriRex.DalEf.DrawingType();
					SetData(data);
					data.LastChanged = m_lastChanged;
					ctx.AttachAsModified(data);
					ctx.SaveChanges();
					m_lastChanged = data.LastChanged;
				}
				UpdateChildren();
			}
		}
		/// <summary>
		/// The ids are stored as nullable values; the border is stored as the folder type byte plus
		/// the combined site folder and file name, which SetStandardBorderFileName may then replace
		/// with a short key.
		/// </summary>
		private void SetData(RalnoVel.TelriRex.DalEf.DrawingType data)
		{
			data.Id = m_id;
			data.ProjectId = m_projectId.ToNullable();
			data.Name = m_name;
			data.SortOrder = m_sortOrder;

			data.DefaultPlotSettingId = m_defaultPlotSettingId.ToNullable();
			data.DwfPlotSettingId = m_dwfPlotSettingId.ToNullable();
			data.PdfPlotSettingId = m_pdfPlotSettingId.ToNullable();

			data.BorderFileNameType = BorderFileName.FolderTypeByte;
			data.BorderFileName = BorderFileName.SiteFolderNameSLASHFileName;
			SetStandardBorderFileName(data);
		}
		/// <summary>
		/// Uses exact, case-sensitive equality; for example an absolute path equal to
		/// Border.A1SideBorderPath is stored as "A1Side", while any other path or a non-absolute
		/// type keeps the value set in SetData.
		/// </summary>
		private void SetStandardBorderFileName(RalnoVel.TelriRex.DalEf.DrawingType data)
		{
			if (!IsBorderFileNameAbsolute)
				return;

			string borderFileName = BorderFilePath;
			if (borderFileName == Border.A1StandardBorderPath)
			{
				data.BorderFileName = "A1Standard";
			}
			else if (borderFileName == Border.A1SideBorderPath)
			{
				data.BorderFileName = "A1Side";
			}
			else if (borderFileName == Border.A2StandardBorderPath)
			{
				data.BorderFileName = "A2Standard";
			}
			else if (borderFileName == Border.A3StandardBorderPath)
			{
				data.BorderFileName = "A3Standard";
			}
		}
		/// <summary>
		/// Only children that have been loaded or created are saved, so lazy children never touched
		/// stay unsaved; the site plot settings are given this object as their parent.
		/// </summary>
		private void UpdateChildren()
		{
			if (FieldManager.FieldExists(BorderFileNameProperty))
				DataPortal.UpdateChild(ReadProperty(BorderFileNameProperty));
			if (FieldManager.FieldExists(SitePlotSettingsProperty))
				DataPortal.UpdateChild(ReadProperty(SitePlotSettingsProperty), this);
		}
		/// <summary>
		/// Deletes this row by primary key only; no children are deleted here.
		/// </summary>
		private void Child_DeleteSelf()
		{
			using (var ctxMgr = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var ctx = ctxMgr.DbContext;
				ctx.DeleteByPK<RalnoVel.TelriRex.DalEf.DrawingType>(m_id);
			}
		}

		#endregion

		#region Validation Rules

		#endregion
		#region Immutable

		#endregion
		#region FriendlyNames

		/// <summary>
		/// Names used when this object is described in messages, singular and plural.
		/// </summary>
		protected override String FriendlyNameSingular { get { return StringsCtb.DrawingType; } }
		protected override String FriendlyNamePlural { get { return StringsCtb.DrawingTypes; } }
		#endregion
	}
	/// <summary>
	/// Used for passing database values back to BO.
	/// </summary>
	internal class DalEfDrawingType
	{
		/// <summary>
		/// The entity together with its site plot setting rows; the list starts empty, and
		/// Child_Fetch passes its contents to DrawingTypeSitePlotSettings.
		/// </summary>
		public RalnoVel.TelriRex.DalEf.DrawingType DrawingType { get; private set; }
		public List<RalnoVel.TelriRex.DalEf.DrawingTypeSitePlotSetting> SitePlotSettings { get; private set; }
		public DalEfDrawingType(RalnoVel.TelriRex.DalEf.DrawingType drawingType)
		{
			DrawingType = drawingType;
			SitePlotSettings = new List<RalnoVel.TelriRex.DalEf.DrawingTypeSitePlotSetting>();
		}
	}
	/// <summary>
	/// Its setters are private and the constructor is internal, so outside code can read but not
	/// build or change it.
	/// </summary>
	[Serializable]
	public class DrawingTypeData
	{
		public Guid Id { get; private set; }
		public String Name { get; private set; }

		internal DrawingTypeData(Guid id, String name)
		{
			Id = id;
			Name = name;
		}
	}
}
