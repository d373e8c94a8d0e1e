/*
 * Adds an extension that turns a document collection into path data by passing its owner, drive,
 * id and folder fields to PathDataParentHelper.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Geometry;

namespace RalnoVel.TelriRex.Business
{
    public static class IDocumentCollectionExtensions
    {
        public static IPathDataParent ToPathData(this IDocumentCollection documentCollection)
        {
            // A null collection throws NullReferenceException here, since nothing is checked
            // first.
            var map                         = PathDataParentHelper.NewPathDataParent(documentCollection.OwnerType, documentCollection.OwnerId, documentCollection.MapProjectDrive,
                                                    documentCollection.ProjectDriveLetter, documentCollection.Id, documentCollection.FolderPath, documentCollection.FolderType, documentCollection.Folder);
            return map;
        }
    }
}
