/*
 * Two contact contracts: an editable one and a read-only one. IContactBase is a business object
 * with settable surname, first name, department, job title and archived flag. It exposes editors
 * for the folder and tags/notes, collections of email addresses, phone numbers and companies, and
 * a CreateFolder operation. IContactInfo exposes getters only: the name parts, two combined name
 * orderings, and folder type, folder name, folder path, tags and notes as plain values.
 */
namespace RalnoVel.TelriRex.Business {
    using System.Linq.Expressions;
    using Csla;
    using Dravidor.Business;
    using Dravidor.Business.Csla;
    using Dravidor.Cooperative.Business;

    #region IContactBase

    /// <summary>
    /// 
    /// </summary>
    public interface IContactBase : IBusinessBase, IHasId, IHasCategory {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        string Surname { get; set; }

        /// <summary>
        /// 
        /// </summary>
        string FirstName { get; set; }

        /// <summary>
        /// 
        /// </summary>
        string Department { get; set; }

        /// <summary>
        /// 
        /// </summary>
        string JobTitle { get; set; }

        /// <summary>
        /// 
        /// </summary>
        FolderEditor Folder { get; }

        /// <summary>
        /// 
        /// </summary>
        string FolderPath { get; }

        /// <summary>
        /// 
        /// </summary>
        ContactNote TagsNotes { get; }

        /// <summary>
        /// 
        /// </summary>
        bool IsArchived { get; set; }

        /// <summary>
        /// 
        /// </summary>
        ContactEmailAddresses EmailAddresses { get; }

        /// <summary>
        /// 
        /// </summary>
        ContactPhoneNumbers PhoneNumbers { get; }

        /// <summary>
        /// 
        /// </summary>
        ContactCompanies Companies { get; }

        #endregion // public properties

        #region public methods

        /// <summary>
        /// 
        /// </summary>
        void CreateFolder();

        #endregion // public methods
    }

    #endregion // IContactBase

    #region IContactInfo

    /// <summary>
    /// 
    /// </summary>
    public interface IContactInfo : IHasId, IHasCategory {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        string Surname { get; }

        /// <summary>
        /// 
        /// </summary>
        string FirstName { get; }

        /// <summary>
        /// 
        /// </summary>
        string SurnameFirstName {
            // Only a getter is declared; how Surname and FirstName are joined in this order,
            // including the separator and empty parts, is left to the implementing type.
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        string FirstNameSurname {
            // Same two name parts as SurnameFirstName but first name first; both orderings come
            // from the implementer rather than from callers.
            get;
        }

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

    #endregion // IContactInfo
}
