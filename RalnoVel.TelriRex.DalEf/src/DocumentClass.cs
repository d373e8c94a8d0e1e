/*
 * Defines a document class: a row with a name, description, naming formats, revision-code
 * settings, revision statuses, numbering options and tags. Documents refer to it through
 * DocumentClassId, and DocumentClassProperties holds the property definitions that belong to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentClass")]
    public class DocumentClass : IdLastChangedBase
    {
        #region Data

        [NotNull, StringLength(50)]
        public string Name { get; set; }

        [NotNull, StringLength(255)]
        public string Description { get; set; }

        [NotNull, StringLength(255)]
        public string FileNameFormat { get; set; }

        [NotNull, StringLength(255)]
        public string PdfNameFormat { get; set; }

        [NotNull, StringLength(5)]
        public string RevisionCodePrefix { get; set; }

        [NotNull, StringLength(5)]
        public string RevisionCodeSuffix { get; set; }

        public long RevisionCodeFlags { get; set; }

        /// <summary>
        /// NotNull with no StringLength, so the whole value sits in one text column with no length
        /// limit, as do NumberFormat and Tags.
        /// </summary>
        [NotNull]
        public string RevisionStatuses { get; set; }

        public bool AutoFollowLastNumber { get; set; }

        public bool AutoFollowLastAlternativeNumber { get; set; }

        [NotNull]
        public string NumberFormat { get; set; }

        [NotNull]
        public string Tags { get; set; }

        #endregion

        #region IModelEntityChildCollection ---------------------------

        public virtual ICollection<Document> Documents { get; set; }

        public virtual ICollection<DocumentClassProperty> DocumentClassProperties { get; set; }

        #endregion
    }
}
