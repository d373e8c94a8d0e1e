using System;
using System.Linq;
using Csla;
using Dravidor.Business;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
#if !SILVERLIGHT

  [Serializable]
#endif

  public class ProjectInfoDto
  {
    public Guid Id { get; set; }
    public string Number { get; set;}
    public string Name { get; set; }
    public string InternalName { get; set; }
    public FolderTypeAF FolderType { get; set; }
    public string Folder { get; set; }
    public string FolderPath { get; set; }
    public bool MapProjectDrive { get; set; }
    public string ProjectDriveLetter { get; set; }
    public string ProjectDrive { get; set; }
    public bool IsArchived { get; set; }
    public string[] SiteNames { get; set; }
    public bool CanDelete { get; set; }

    /// <summary>
    /// The given projects' rows with their drive settings (a project without its own row keeps no
    /// drive), site names and delete rights of the current operator, in the order given.
    /// </summary>
    internal static ProjectInfoDto[] Load(DalEf.EfDbContext ctx, IQueryable<Dravidor.Cooperative.DalEf.ProjectBase> projects)
    {
      var rows = (from b in projects
                  join p in ctx.Projects on b.Id equals p.Id into ps
                  from p in ps.DefaultIfEmpty()
                  select new
                  {
                    b.Id, b.Number, b.Name, b.InternalName, b.FolderType, b.Folder, b.IsArchived,
                    MapProjectDrive = (bool?)p.MapProjectDrive,
                    ProjectDriveLetter = p.ProjectDriveLetter
                  }).ToArray();
      var sites = (from s in ctx.ProjectSites
                   join b in projects on s.ProjectId equals b.Id
                   select new { s.ProjectId, s.SiteConfiguration.SiteConfigurationBase.Name }).ToArray()
                  .ToLookup(s => s.ProjectId, s => s.Name);
      var authorisations = new RecordAuthorisationsDictionary(
        (from a in ctx.ProjectAuthorisations
         join b in projects on a.ProjectId equals b.Id
         select new RecordAuthorisation
         {
           RecordId = a.ProjectId,
           RoleId = a.Authorisation.RoleId,
           CanView = a.Authorisation.CanView,
           CanCreate = a.Authorisation.CanCreate,
           CanDelete = a.Authorisation.CanDelete
         }).ToArray());

      return rows.Select(r =>
      {
        var folderType = (FolderTypeAF)r.FolderType;
        bool mapProjectDrive = r.MapProjectDrive ?? false;
        string projectDriveLetter = r.ProjectDriveLetter ?? string.Empty;
        return new ProjectInfoDto
        {
          Id = r.Id,
          Number = r.Number,
          Name = r.Name,
          InternalName = r.InternalName,
          FolderType = folderType,
          Folder = r.Folder,
          FolderPath = folderType.GetPath(r.Folder),
          MapProjectDrive = mapProjectDrive,
          ProjectDriveLetter = projectDriveLetter,
          ProjectDrive = PathHelper.FormatMappedDrive(mapProjectDrive, projectDriveLetter),
          IsArchived = r.IsArchived,
          SiteNames = sites[r.Id].OrderBy(n => n).ToArray(),
          CanDelete = authorisations.CanDelete(r.Id)
        };
      }).ToArray();
    }
  }
}
