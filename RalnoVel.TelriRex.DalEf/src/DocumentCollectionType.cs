/*
 * Maps one row of the DocumentCollectionType table to an Entity Framework entity whose key and
 * last-changed data come from IdLastChangedBase. DocumentCollectionTypeClass and
 * DocumentCollectionTypeProperty rows each carry a DocumentCollectionTypeId that points back here,
 * and the three virtual collections below are the inverse navigations of those links.
 */
using System;
using System.Collections.Generic;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentCollectionType")]
    public class DocumentCollectionType : IdLastChangedBase
    {
        #region === Class Properties =========================================================================

        [NotNull]
        [StringLength(50)]
        public string Name { get; set; }

        [NotNull]
        [StringLength(255)]
        public string Description { get; set; }

        public int Icon { get; set; }

        [NotNull]
        [StringLength(255)]
        public string Folder { get; set; }

        /// <summary>
        /// Taxonomy has no StringLength, so unlike the other text columns of this entity its length
        /// is left to the provider's default.
        /// </summary>
        [NotNull]
        public string Taxonomy { get; set; }

        public virtual ICollection<DocumentCollection> DocumentCollections { get; set; }

        public virtual ICollection<DocumentCollectionTypeClass> DocumentCollectionTypeClasses { get; set; }

        public virtual ICollection<DocumentCollectionTypeProperty> DocumentCollectionTypeProperties { get; set; }

        #endregion
    }
}
