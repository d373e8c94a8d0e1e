/*
 * Owner contracts. IOwnerIdType names an owner by type and Guid. IOnOwnerSaved receives save
 * notices either as a general IHasId or as a Project, Company or Contact, each returning a bool.
 * IOnParentSet carries a single parent-set notice.
 */
namespace RalnoVel.TelriRex.Business {
    using System;

    using Dravidor.Business;
    using Dravidor.Business.Csla;

    #region IOwnerIdType

    /// <summary>
    /// 
    /// </summary>
    public interface IOwnerIdType {

        #region public properties

        /// <summary>
        /// 
        /// </summary>
        OwnerType OwnerType {
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        Guid OwnerId {
            // Read it together with OwnerType; the Guid alone does not say which kind of owner it
            // identifies.
            get;
        }

        #endregion // public properties
    }

    #endregion // IOwnerIdType

    #region IOnOwnerSaved

    /// <summary>
    /// 
    /// </summary>
    public interface IOnOwnerSaved {

        #region public methods

        /// <summary>
        /// 
        /// </summary>
        /// <param name="iHasId"></param>
        /// <returns></returns>
        bool OnOwnerSaved(IHasId iHasId);
        /// <summary>
        /// 
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        bool OnProjectSaved( Project project);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        bool OnCompanySaved(Company company);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="contact"></param>
        /// <returns></returns>
        bool OnContactSaved(Contact contact);

        #endregion
    }

    #endregion // IOnOwnerSaved

    #region IOnParentSet

	/// <summary>
	/// Declared without an access modifier, so it is internal: only code in this assembly can see
	/// it.
	/// </summary>
	interface IOnParentSet {

		#region internal methods

		void OnParentSet();
	
		#endregion // internal methods
    }

    #endregion // IOnParentSet
}
