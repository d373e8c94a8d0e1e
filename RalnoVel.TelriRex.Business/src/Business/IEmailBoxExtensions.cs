/*
 * Turns any IEmailBox into path data for its folder, passing its owner, project drive mapping, id
 * and folder fields to PathDataParentHelper.NewPathDataParent.
 */
namespace RalnoVel.TelriRex.Business
{
    public static class IEmailBoxExtensions
    {
        public static IPathDataParent ToPathData(this IEmailBox emailBox)
        {
            return PathDataParentHelper.NewPathDataParent(
                emailBox.OwnerType,
                emailBox.OwnerId,
                emailBox.MapProjectDrive,
                emailBox.ProjectDriveLetter,
                emailBox.Id,
                emailBox.FolderPath,
                emailBox.FolderType,
                emailBox.Folder);
        }
    }
}
