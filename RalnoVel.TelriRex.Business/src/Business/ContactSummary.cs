/*
 * ContactSummary is a read-only, serializable snapshot of a contact: its names, job details,
 * folder, tags and notes, archive flag, email addresses and phone numbers. It is built either from
 * rows read by a stored procedure or from an existing IContactBase object, and both constructors
 * fill the same properties and finish with SetCategoryProperties. GetContactSummaryAsync sends a
 * private CSLA command through the data portal. On the server the command runs dbo.ContactGet for
 * the id, wraps the reader in DalEfContactData and hands it to the data-access constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ContactSummary : CategoryBase, IContactInfo, IHasId, IHasCategory
    {
        /// <summary>
        /// All setters are private and only the constructors assign them, so an instance does not
        /// change after it is built.
        /// </summary>
        public Guid Id { get; private set; }
        public string Surname { get; private set; }
        public string FirstName { get; private set; }
        public string Department { get; private set; }
        public string JobTitle { get; private set; }
        public FolderTypeAF FolderType { get; private set; }
        public string Folder { get; private set; }
        public string FolderPath { get; private set; }
        public TagsValueItem Tags { get; private set; }
        public string Notes { get; private set; }
        public bool IsArchived { get; private set; }
        public EmailAddressSummary[] EmailAddresses { get; private set; }
        public PhoneNumberSummary[] PhoneNumbers { get; private set; }

        /// <summary>
        /// Both display names are formatted by static helpers on ContactBase&lt;Contact&gt;, which
        /// receive this summary as the contact to format.
        /// </summary>
        public string SurnameFirstName => ContactBase<Contact>.FormatSurnameFirstName(this);
        public string FirstNameSurname => ContactBase<Contact>.FormatFirstNameSurname(this);

        #region Constructors
        // Asynchronous factory method for retrieving a ContactSummary from the database
        public static async System.Threading.Tasks.Task<ContactSummary> GetContactSummaryAsync(Guid id)
        {
            // The returned value is whatever the command stored in Result while it ran on the data
            // portal.
            return await CommandGetContactSummary.ExecuteAsync(id);
        }

        // Constructor for data-access
        internal ContactSummary(DalEfContactData dalEfContactData)
        {
            // DalEfContactData.Contact is dereferenced straight away, so it must not be null.
            var contact = dalEfContactData.Contact;
            Id = contact.Id;
            Surname = contact.Surname;
            FirstName = contact.FirstName;
            Department = contact.Department;
            JobTitle = contact.JobTitle;
            FolderType = (FolderTypeAF)contact.FolderType;
            Folder = contact.Folder;
            // FolderType is assigned on the line before because GetPath is called on it to turn
            // the folder name into a path.
            FolderPath = FolderType.GetPath(Folder);
            IsArchived = contact.IsArchived;

            // When there is no note row, Tags and Notes are set to empty values rather than left
            // null.
            if (dalEfContactData.ContactNote != null)
            {
                Tags = (TagsValueItem)dalEfContactData.ContactNote.Tags;
                Notes = dalEfContactData.ContactNote.Notes;
            }
            else
            {
                Tags = (TagsValueItem)string.Empty;
                Notes = string.Empty;
            }

            var emailAddresses = new List<EmailAddressSummary>();
            // Each child is fetched through the data portal in the enumeration order of the Values
            // collection.
            foreach (var emailAddress in dalEfContactData.EmailAddresses.Values)
            {
                var emailAddressSummary = DataPortal.Fetch<EmailAddressSummary>(emailAddress);
                emailAddresses.Add(emailAddressSummary);
            }
            // With no addresses this gives an empty array, not null; the same holds for
            // PhoneNumbers.
            EmailAddresses = emailAddresses.ToArray();

            var phoneNumbers = new List<PhoneNumberSummary>();
            foreach (var phoneNumber in dalEfContactData.PhoneNumbers.Values)
            {
                var phoneNumberSummary = DataPortal.Fetch<PhoneNumberSummary>(phoneNumber);
                phoneNumbers.Add(phoneNumberSummary);
            }
            PhoneNumbers = phoneNumbers.ToArray();

            // This comes last so that Surname and FirstName are already set when they are passed
            // in with the category.
            SetCategoryProperties(contact.Category, Surname, FirstName);
        }

        // Constructor for use where ContactBase object may exist
        public ContactSummary(IContactBase contact)
        {
            Id = contact.Id;
            Surname = contact.Surname;
            FirstName = contact.FirstName;
            Department = contact.Department;
            JobTitle = contact.JobTitle;
            // Here the folder details come from the contact's Folder object, and FolderPath is
            // copied from the contact rather than computed.
            FolderType = contact.Folder.FolderTypeAF;
            Folder = contact.Folder.SiteFolderNameSLASHFolder;
            FolderPath = contact.FolderPath;
            // TagsNotes is dereferenced with no null fallback, unlike the data-access constructor.
            Tags = (TagsValueItem)contact.TagsNotes.Tags;
            Notes = contact.TagsNotes.Notes;
            IsArchived = contact.IsArchived;

            var emailAddresses = new List<EmailAddressSummary>();
            foreach (var emailAddress in contact.EmailAddresses)
            {
                var emailAddressSummary = DataPortal.Fetch<EmailAddressSummary>(emailAddress);
                emailAddresses.Add(emailAddressSummary);
            }
            EmailAddresses = emailAddresses.ToArray();

            var phoneNumbers = new List<PhoneNumberSummary>();
            foreach (var phoneNumber in contact.PhoneNumbers)
            {
                var phoneNumberSummary = DataPortal.Fetch<PhoneNumberSummary>(phoneNumber);
                phoneNumbers.Add(phoneNumberSummary);
            }
            PhoneNumbers = phoneNumbers.ToArray();

            SetCategoryProperties(contact.Category, Surname, FirstName);
        }
        #endregion

        #region Commands
        // CommandGetContactSummary
        [Serializable]
        private class CommandGetContactSummary : CslaCommandBase<CommandGetContactSummary>
        {
            #region Properties

            /// <summary>
            /// Id is set on the client before execution; Result is filled by DataPortal_Execute.
            /// </summary>
            public Guid Id { get; private set; }

            public ContactSummary Result { get; private set; }

            #endregion

            #region Creation

            public static async System.Threading.Tasks.Task<ContactSummary> ExecuteAsync(Guid id)
            {
                var cmd = new CommandGetContactSummary(id);
                // The data portal returns the executed command, so cmd is reassigned before Result
                // is read.
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }

            private void Create(Guid id)
            {
                Id = id;
            }

            #endregion

            private CommandGetContactSummary(Guid id)
            {
                Create(id);
            }

            /// <summary>
            /// CSLA's data portal uses this public parameterless constructor to create the command.
            /// </summary>
            public CommandGetContactSummary() { }

            #region Server code

            protected override void DataPortal_Execute()
            {
                using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    var cmd = ctx.Database.GetDbConnection().CreateCommand();
                    // The procedure is named in the text with its @Id placeholder, which the
                    // parameter added below binds by name.
                    cmd.CommandText = "dbo.ContactGet @Id";
                    var idParameter = cmd.CreateParameter();
                    idParameter.ParameterName = "@Id";
                    idParameter.Value = Id;
                    cmd.Parameters.Add(idParameter);
                    try
                    {
                        // The connection belongs to the EF context and is opened here by hand. The
                        // finally block closes it even if reading or building the summary throws.
                        ctx.Database.GetDbConnection().Open();
                        var dr = cmd.ExecuteReader();
                        // DalEfContactData reads the contact, note, email and phone data from the
                        // open reader before the connection is closed.
                        var dalEfContactData = new DalEfContactData(dr);
                        Result = new ContactSummary(dalEfContactData);
                    }
                    finally
                    {
                        ctx.Database.GetDbConnection().Close();
                    }
                }
            }

            #endregion
        }
        #endregion
    }
}
