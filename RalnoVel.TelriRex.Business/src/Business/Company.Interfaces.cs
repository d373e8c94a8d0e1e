/*
 * Read-only company contracts. ICompanyName carries only an id and a name. ICompanyInfo extends it
 * with a category, folder type, folder name and path, tags and notes.
 */
namespace RalnoVel.TelriRex.Business {
    using System.Linq.Expressions;
    using Dravidor.Business;
    using Dravidor.Business.Csla;
    using Dravidor.Cooperative.Business;

    #region ICompanyInfo

    /// <summary>
    /// 
    /// </summary>
    public interface ICompanyInfo : ICompanyName, IHasId, IHasCategory {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        FolderTypeAF FolderType { get; }

        /// <summary>
        /// 
        /// </summary>
        string Folder { get; }

        /// <summary>
        /// 
        /// </summary>
        string FolderPath { get; }

        /// <summary>
        /// 
        /// </summary>
        Dravidor.Business.TagsValueItem Tags { get; }

        /// <summary>
        /// 
        /// </summary>
        string Notes { get; }

        #endregion // public properties
    }

    /// <summary>
    /// 
    /// </summary>
    public interface ICompanyName : IHasId {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        string Name {
            // Only a getter is declared, so code holding ICompanyName or ICompanyInfo can read the
            // name but cannot change it through these contracts.
            get;
        }

        #endregion // public properties
    }

    #endregion // ICompanyInfo
}
