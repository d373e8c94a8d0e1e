namespace RalnoVel.TelriRex.Business {
    using System;
    using System.Linq.Expressions;
    using RalnoVel.TelriRex.Business;
    using Dravidor.Business;
    using Dravidor.Business.Csla;
    using Dravidor.Cooperative.Business;

    /// <summary>
    /// An interface for objects that resolve folder and file paths for their children
    /// </summary>
    public interface IPathDataParent {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        Guid ParentId {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string ParentFolderPath {
            get;
        }

        #endregion // public properties

        #region public methods

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="relativePath"></param>
        /// <returns></returns>
        bool TryScanForRelativePath(string fileName, out string relativePath);

        /// <summary>
        /// Fills in the parent folder path in the path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        string GetFolderPath(string path);

        /// <summary>
        /// Fills in the parent folder path in the path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        string GetFilePath(string path);

        #endregion
    }
}
