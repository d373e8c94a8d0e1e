/*
 * An editable child list of excluded contacts, whose parent is expected to be a Project. Items are
 * unique by company and contact pair: AddNew hands back an existing match instead of adding a
 * second one. Fetching builds one child per DTO, with list change events muted during the bulk
 * load. Queries such as GetContactIds work on the items in memory, including unsaved ones.
 */
using Csla;
using RalnoVel.TelriRex.DalEf;
using Csla.Data.EntityFrameworkCore;
using Csla.Serialization;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;
using System.Linq;


namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// ProjectExcludedContacts (editable child list).
    /// </summary>
    /// <remarks>
    /// This class is a collection of <see cref="ProjectExcludedContact"/> objects.
    /// </remarks>
    [Serializable]
    public class ProjectExcludedContacts : BusinessBindingListBase<ProjectExcludedContacts, ProjectExcludedContact>
    {
        #region Business Methods
        /// <summary>
        /// Returns null when the list has no parent or its parent is not a Project.
        /// </summary>
        public Project Project { get { return Parent as Project; } }

        public ProjectExcludedContact AddNew(ProjectExcludedContactDto dto)
        {
            // Duplicates are judged on both ids: with (A, X) already present, AddNew for (A, X)
            // returns that item, while (B, X) adds a new one.
            var contact = GetProjectExcludedContact(dto.CompanyId, dto.ContactId);
            if (contact != null)
                return contact;

            contact = ProjectExcludedContact.NewProjectExcludedContact(dto);
            Add(contact);
            return contact;
        }

        public ProjectExcludedContact GetProjectExcludedContact(Guid companyId, Guid contactId)
        {
            foreach (var item in this)
            {
                if (item.CompanyId == companyId && item.ContactId == contactId)
                    return item;
            }
            return null;
        }

        public bool HasProjectExcludedContact(Guid companyId, Guid contactId)
        {
            return (GetProjectExcludedContact(companyId, contactId) != null);
        }

        /// <summary>
        /// Matching uses the contact id alone, whatever the company. Only the first match found
        /// from the end is removed, so a contact listed under two companies loses only its later
        /// entry. For a previously saved item, CSLA moves it to the deleted list so that it is
        /// deleted on save.
        /// </summary>
        public void RemoveContact(Guid contactId)
        {
            //iterate backwards so that we can remove an item inside one of these loops
            for (int currentIndex = this.Count - 1; currentIndex >= 0 ; currentIndex--)
            {
                ProjectExcludedContact item = this[currentIndex];
                if (item.ContactId == contactId)
                {
                    RemoveAt(currentIndex);
                    return;
                }
            }
        }

        public Guid[] GetContactIds()
        {
            // Reflects the in-memory list, including unsaved changes; duplicates appear when one
            // contact is listed under several companies.
            return this.Select(x => x.ContactId).ToArray();
        }
        #endregion //Business Methods
        #region Factory Methods

        internal static ProjectExcludedContacts NewProjectExcludedContacts()
        {
            return DataPortal.CreateChild<ProjectExcludedContacts>();
        }

        internal static ProjectExcludedContacts GetProjectExcludedContacts(ProjectExcludedContactDto[] data)
        {
            // The array is passed as a single object so that FetchChild's params argument does not
            // expand it into one argument per DTO.
            object parameters = data;
            return DataPortal.FetchChild<ProjectExcludedContacts>((object)parameters);
        }

        private void Child_Fetch(ProjectExcludedContactDto[] data)
        {
            // A null array leaves the list empty.
            if (data == null)
                return;

            // List change events are switched off while items are added in bulk and switched back
            // on afterwards.
            RaiseListChangedEvents = false;
            foreach (var dto in data)
            {
                var projectExcludedContact = DataPortal.FetchChild<ProjectExcludedContact>(dto);
                Add(projectExcludedContact);
            }
            RaiseListChangedEvents = true;
        }
        #endregion //Factory Methods
    }
}
