/*
 * Project drive settings: whether to map a drive, its letter and its drive string.
 */
namespace RalnoVel.TelriRex.Business
{
    public partial interface IProjectDriveInfo : Dravidor.Cooperative.Business.IProjectInfo, Dravidor.Business.IHasId
    {
        bool MapProjectDrive { get; }
        string ProjectDriveLetter { get; }
        string ProjectDrive { get; }
    }
}
