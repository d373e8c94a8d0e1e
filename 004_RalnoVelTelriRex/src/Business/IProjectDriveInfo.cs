using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
  /// <summary>
  /// Shared drive and folder members, so ProjectConfig and ProjectInfo can be used the same way for
  /// drive mapping.
  /// </summary>
  interface IProjectDriveInfo
  {
    string Folder { get; }
    string FolderPath { get; }
    bool MapProjectDrive { get; }
    string ProjectDriveLetter { get; }
    string ProjectDrive { get; }
  }
}
