namespace RalnoVel.TelriRex.Business {
    using System.Linq.Expressions;
    using Dravidor.Business;
    using Dravidor.Business.Csla;
    using Dravidor.Cooperative.Business;

    /// <summary>
    /// An interface describing type that makes up the class IOwned
    /// </summary>
    public interface IOwned : IOwnerIdType, IOnOwnerSaved {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        string Owner {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        SortValueItem ProjectNumber {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string ProjectName {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string ProjectInternalName {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string CompanyName {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string ContactName {
            get;
        }

        #endregion // public properties
    }

    /// <summary>
    /// An interface describing type that makes up the class OwnedFolder
    /// </summary>
    public interface IOwnedFolder : IOwned {
        /// <summary>
        /// 
        /// </summary>
        bool MapProjectDrive {
            // When set, paths resolve through ProjectDriveLetter.
            get;
        }

        /// <summary>
        /// Gets the ProjectDrive full path.
        /// </summary>
        string ProjectDriveLetter {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string FolderPath {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        FolderTypeARF FolderType {
            get;
        }

        string Folder {
            get;
        }

        /// <summary>
        /// Resolves paths relative to the owner's folder.
        /// </summary>
        IPathDataParent PathDataParent {
            get;
        }
    }
}
