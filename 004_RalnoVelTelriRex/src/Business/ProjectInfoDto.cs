using System;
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
  }
}
