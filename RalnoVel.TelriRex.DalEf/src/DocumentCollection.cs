/*
 * Defines a document collection: an owner, a name, a folder and a superseded folder (each with a
 * type byte), a supersede-on-revision-up switch, tags and notes. It must reference a
 * DocumentCollectionType and may reference a Project, a Company and a Contact. Child collections
 * list its Documents and its authorisation links.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentCollection")]
    public class DocumentCollection : IdLastChangedBase
    {
        #region DocumentCollectionType (1:1..m)
        public Guid DocumentCollectionTypeId { get; set; }

        public virtual DocumentCollectionType DocumentCollectionType { get; set; }
        #endregion

        #region Project (1:1..m)
        /// <summary>
        /// A nullable Guid makes the link optional. CompanyId and ContactId are nullable in the
        /// same way, and nothing in this class requires any of the three to be set.
        /// </summary>
        [ForeignKey("Project")]
        public Guid? ProjectId { get; set; }

        public virtual Project Project { get; set; }
        #endregion

        #region Company (1:1..m)
        [ForeignKey("Company")]
        public Guid? CompanyId { get; set; }

        public virtual Company Company { get; set; }
        #endregion

        #region Contact (1:1..m)
        /// <summary>
        /// Contact.DocumentCollections is the collection side of this link.
        /// </summary>
        [ForeignKey("Contact")]
        public Guid? ContactId { get; set; }

        public virtual Contact Contact { get; set; }
        #endregion

        #region Data

        [NotNull, StringLength(50)]
        public string Owner { get; set; }

        [NotNull, StringLength(50)]
        public string Name { get; set; }

        public byte FolderType { get; set; }

        [NotNull, StringLength(255)]
        public string Folder { get; set; }

        public byte SupersededFolderType { get; set; }

        [NotNull, StringLength(255)]
        public string SupersededFolder { get; set; }

        public bool SupersedeOnRevUp { get; set; }

        [NotNull]
        public string Tags { get; set; }

        [NotNull]
        public string Notes { get; set; }

        #endregion

        #region IModelEntityChildCollection ---------------------------

        public virtual ICollection<DocumentCollectionAuthorisation> DocumentCollectionAuthorisations { get; set; }

        public virtual ICollection<Document> Documents { get; set; }

        #endregion
    }
}
