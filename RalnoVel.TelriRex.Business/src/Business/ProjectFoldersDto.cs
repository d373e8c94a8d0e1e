/*
 * Extends the shared project folders transfer object with a server folder type, server folder and
 * job drive letter.
 */
using System;
using Dravidor.Business;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
  [Serializable]
  public class ProjectFoldersDto : CoProjectFoldersDto
  {

    public FolderTypeAF ServerFolderType { get; set; }

    public string ServerFolder { get; set; }

    public string JobDriveLetter { get; set; }

  }
}
