using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
#if !SILVERLIGHT
  [Serializable]
#endif

  #region ProjectInfoProperties

  partial class ProjectInfo
  {
    public static readonly PropertyInfo<SortValueItem> NumberProperty =
      RP<SortValueItem>(p => p.Number, StringsBiz.Number);

    public static readonly PropertyInfo<string> NameProperty =
      RP<string>(p => p.Name, StringsBiz.Name);

    public static readonly PropertyInfo<string> InternalNameProperty =
      RP<string>(p => p.InternalName, StringsScb.InternalName);

    public static readonly PropertyInfo<string> NameOrInternalNameProperty =
      RP<string>(p => p.NameOrInternalName, StringsScb.NameSlashInternalName);

    public static readonly PropertyInfo<FolderTypeAF> FolderTypeProperty =
      RP<FolderTypeAF>(p => p.FolderType, StringsScb.FolderType);

    public static readonly PropertyInfo<string> FolderProperty =
      RP<string>(p => p.Folder, StringsBiz.Folder);

    public static readonly PropertyInfo<string> FolderPathProperty =
      RP<string>(p => p.FolderPath, StringsBiz.Folder);

    public static readonly PropertyInfo<bool> MapProjectDriveProperty =
      RP<bool>(p => p.MapProjectDrive, StringsCtb.MapProjectDrive);

    public static readonly PropertyInfo<string> ProjectDriveLetterProperty =
      RP<string>(p => p.ProjectDriveLetter, StringsCtb.ProjectDriveLetter);

    public static readonly PropertyInfo<string> ProjectDriveProperty =
      RP<string>(p => p.ProjectDrive, StringsCtb.ProjectDrive);

    public static readonly PropertyInfo<bool> IsArchivedProperty =
      RP<bool>(p => p.IsArchived, StringsBiz.Archived);

    public static readonly PropertyInfo<bool> IsRecentProperty =
      RP<bool>(p => p.IsRecent, StringsBiz.Recent);

    public static readonly PropertyInfo<TagsValueItem> SitesProperty =
      RP<TagsValueItem>(p => p.Sites, StringsCtb.Sites);

    public static readonly PropertyInfo<bool> IsCurrentSiteProperty =
      RP<bool>(p => p.IsCurrentSite, StringsCtb.CurrentSite);

    public static readonly PropertyInfo<bool> CanDeleteProperty =
      RP<bool>(p => p.CanDelete);
  }

  #endregion ProjectInfoProperties

  public partial class ProjectInfo : SelectableReadOnlyBase<ProjectInfo>, IHasProjectId, IProjectDriveInfo, IProjectInfo, IHasId, IAuthorisationCanDelete
  {
    #region properties

    public SortValueItem Number { get; private set; }
    public string Name { get; private set; }
    public string InternalName { get; private set; }
    public FolderTypeAF FolderType { get; private set; }
    public string Folder { get; private set; }
    public string FolderPath { get; private set; }
    public bool MapProjectDrive { get; private set; }
    public string ProjectDriveLetter { get; private set; }
    public string ProjectDrive { get; private set; }
    public bool IsArchived { get; private set; }
    public TagsValueItem Sites { get; private set; }
    public bool CanDelete { get; private set; }

    Guid IHasProjectId.ProjectId
    {
      get { return Id; }
    }

    public string NameOrInternalName
    {
      get { return (!string.IsNullOrEmpty(InternalName)) ? InternalName : Name; }
    }

    string IProjectInfo.Number
    {
      get { return Number.ToString(); }
    }

    public string NumberAndName
    {
      get { return ProjectBase.GetNumberAndName(IsNew, Number.Value, Name, InternalName); }
    }

    public bool IsRecent
    {
      get { return SettingsRecentProject.TryHasId(Id); }
    }

    public bool IsCurrentSite
    {
      get { return Sites.Tags == string.Empty ? false : Sites.Contains(CurrentSiteConfiguration.Instance.Name); }
    }

    #endregion properties

    public ProjectInfo()
    {
      Number = new SortValueItem(string.Empty);
      Name = ProjectBase.NewProjectName;
      InternalName = string.Empty;
    }

    #region methods

    public override string ToString()
    {
      return NumberAndName;
    }

    #region Equality     

    public override bool Equals(object obj)
    {
      if (obj == null) return false;

      var projectInfo = obj as ProjectInfo;
      if (projectInfo == null) return false;

      return Equals(projectInfo);
    }

    public bool Equals(ProjectInfo projectInfo)
    {
      return projectInfo != null && Id == projectInfo.Id;
    }

    public override int GetHashCode()
    {
      object idValue = GetIdValue();
      if ((idValue == null)) throw new ArgumentException("GetIdValue must not return null");
      return idValue.GetHashCode();
    }

    #endregion

    #endregion methods

    public bool IsNew
    {
      get { return Id.IsEmpty(); }
    }

    public void OnObjectSaved<T>(T instance) where T : ProjectBase<T>
    {
      Id = instance.Id;
      Number = new SortValueItem(instance.Number);
      Name = instance.Name;
      InternalName = instance.InternalName;
      FolderType = instance.Folder.FolderTypeAF;
      Folder = instance.Folder.SiteFolderNameSLASHFolder;
      FolderPath = instance.FolderPath;
      IsArchived = instance.IsArchived;

      var project = instance as Project;
      if (project != null)
      {
        MapProjectDrive = project.MapProjectDrive;
        ProjectDriveLetter = project.ProjectDriveLetter;
        ProjectDrive = project.ProjectDrive;
        Sites = (TagsValueItem)project.Sites.Select(s => s.Name).ToArray();
      }

      var canDelete = instance as IAuthorisationCanDelete;
      if (canDelete != null)
        CanDelete = canDelete.CanDelete;
    }

    #region Data Access

    protected override string FriendlyNameSingular
    {
      get { return StringsBiz.Project; }
    }

    protected override string FriendlyNamePlural
    {
      get { return StringsBiz.Projects; }
    }

    private void DataPortal_Fetch(ProjectInfoDto dto)
    {
      Fetch(dto);
    }

    private void Child_Fetch(ProjectInfoDto dto)
    {
      Fetch(dto);
    }

    private void Fetch(ProjectInfoDto dto)
    {
      Id = dto.Id;
      Number = (SortValueItem)dto.Number;
      Name = dto.Name;
      InternalName = dto.InternalName;
      FolderType = dto.FolderType;
      Folder = dto.Folder;
      FolderPath = dto.FolderType.GetPath(Folder);
      MapProjectDrive = dto.MapProjectDrive;
      ProjectDriveLetter = dto.ProjectDriveLetter;
      ProjectDrive = PathHelper.FormatMappedDrive(dto.MapProjectDrive, dto.ProjectDriveLetter);
      IsArchived = dto.IsArchived;
      Sites = (TagsValueItem)dto.SiteNames;
      CanDelete = dto.CanDelete;
    }

    #endregion Data Access
  }
}
