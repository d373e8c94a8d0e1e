/*
 * Holds the editable child list of related files belonging to a DrawingRevision parent.
 * Child_Fetch fills it from data-layer rows, and AddNewCore creates and appends new items. Lookups
 * find an item by id or by file name. Name lookup reads PathData from the parent revision's
 * drawing, so it needs the list to be attached to a DrawingRevision.
 */
using System;
using Csla;
using Csla.Data;
using Dravidor.Business.Csla;
using Dravidor.Geometry;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DrawingRevisionRelatedFiles : CoreBusinessListBase<DrawingRevisionRelatedFiles, DrawingRevisionRelatedFile>
    {
        #region Business Methods

        /// <summary>
        /// Returns null when the list has no parent or its parent is not a DrawingRevision.
        /// </summary>
        internal DrawingRevision DrawingRevision
        {
            get { return this.Parent as DrawingRevision; }
        }

        protected override object AddNewCore()
        {
            var item = DrawingRevisionRelatedFile.NewDrawingRevisionRelatedFile();
            Add(item);
            return item;
        }

        /// <summary>
        /// Uses a linear scan and returns the first item with a matching id, or null if none
        /// matches.
        /// </summary>
        public DrawingRevisionRelatedFile GetDrawingRevisionRelatedFile(Guid id)
        {
            foreach (var item in this)
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// For each item, the name is first compared, ignoring case under the current culture, with
        /// the item's full path and its file name. If neither matches, ScanForRelativePath tries to
        /// reduce the name to a path relative to the project or job folder, and that result is
        /// compared the same way. The first match is returned, or null if none matches. Any
        /// exception from the scan is swallowed, so that item is simply skipped.
        /// </summary>
        public DrawingRevisionRelatedFile GetByFileNameIgnoreCase(string fileName)
        {
            // This dereferences DrawingRevision and its Drawing, so calling this without a
            // DrawingRevision parent throws.
            var pathData = DrawingRevision.Drawing.PathData;
            foreach (var item in this)
            {
                if (item.FilePath.Equals(fileName, StringComparison.CurrentCultureIgnoreCase))
                    return item;
                if (item.FileName.Equals(fileName, StringComparison.CurrentCultureIgnoreCase))
                    return item;

                try
                {
                    // These defaults only satisfy the out parameters; p is used only when found is
                    // true.
                    FolderTypeAPJ ft = default(FolderTypeAPJ);
                    string p = fileName;
                    bool found = FolderTypeAPJExtensions.ScanForRelativePath(
                        fileName,
                        pathData.ProjectDrive, pathData.ProjectFolderPath,
                        pathData.JobDrive, pathData.JobFolderPath,
                        out ft,
                        out p);

                    if (found)
                    {
                        if (item.FilePath.Equals(p, StringComparison.CurrentCultureIgnoreCase))
                            return item;

                        if (item.FileName.Equals(p, StringComparison.CurrentCultureIgnoreCase))
                            return item;
                    }
                }
                catch
                { }
            }
            return null;
        }

        /// <summary>
        /// Returns true exactly when GetByFileNameIgnoreCase finds an item, using the same matching
        /// rules.
        /// </summary>
        public bool ContainsIgnoreCase(string fileName)
        {
            var item = GetByFileNameIgnoreCase(fileName);
            return item != null;
        }

        #endregion

        #region Factory Methods

        internal static DrawingRevisionRelatedFiles NewDrawingRevisionRelatedFiles()
        {
            return DataPortal.CreateChild<DrawingRevisionRelatedFiles>();
        }

        internal static DrawingRevisionRelatedFiles GetDrawingRevisionRelatedFiles(DalLinqDrawingRevisionRelatedFiles data)
        {
            return DataPortal.FetchChild<DrawingRevisionRelatedFiles>(data);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Null data leaves the list empty. List-change events are switched off during the bulk
        /// add, so bound views get no notification per row, and are switched back on afterwards.
        /// </summary>
        private void Child_Fetch(DalLinqDrawingRevisionRelatedFiles data)
        {
            if (data == null)
                return;
            this.RaiseListChangedEvents = false;
            foreach (DalEfDrawingRevisionRelatedFile sbc in data)
                Add(DrawingRevisionRelatedFile.GetDrawingRevisionRelatedFile(sbc));
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
