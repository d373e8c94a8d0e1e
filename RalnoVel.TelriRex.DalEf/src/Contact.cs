/*
 * Declares the Contact entity on the Contact table. It holds name parts, department, job title, a
 * folder with its type byte and an archive flag, plus navigations to an operator, a note and its
 * email, phone, company and document-collection links.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("Contact")]
    public class Contact : IdLastChangedBase
    {
        public virtual Operator Operator { get; set; }

        /// <summary>
        /// This is the principal side of the shared-key one-to-one with ContactNote, whose Id
        /// equals this contact's Id.
        /// </summary>
        public virtual ContactNote ContactNote { get; set; }

        [NotNull, StringLength(255)]
        public string Category { get; set; }

        [NotNull, StringLength(20)]
        public string Title { get; set; }

        [NotNull, StringLength(30)]
        public string Surname { get; set; }

        [NotNull, StringLength(30)]
        public string FirstName { get; set; }

        [NotNull, StringLength(20)]
        public string Suffix { get; set; }

        [NotNull, StringLength(50)]
        public string Department { get; set; }

        [NotNull, StringLength(50)]
        public string JobTitle { get; set; }

        public byte FolderType { get; set; }

        [NotNull, StringLength(255)]
        public string Folder { get; set; }

        public bool IsArchived { get; set; }

        /// <summary>
        /// The email and phone collections hold join rows rather than the addresses and numbers
        /// themselves.
        /// </summary>
        public virtual ICollection<ContactEmailAddress> ContactEmailAddresses { get; set; }

        public virtual ICollection<DocumentCollection> DocumentCollections { get; set; }

        public virtual ICollection<ContactPhoneNumber> ContactPhoneNumbers { get; set; }

        public virtual ICollection<CompanyContact> CompanyContacts { get; set; }
    }
}
