/*
 * Describes a document template as a standalone DocumentTemplate row, with its own Id from
 * IdLastChangedBase and no links to other entities. Category, Name, FileName and Type are flagged
 * NotNull.
 */
using System;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentTemplate")]
    public class DocumentTemplate : IdLastChangedBase
    {
        #region === Class Properties =========================================================================

        /// <summary>
        /// ApplicationType and FolderType are numeric codes that this entity does not interpret;
        /// because FolderType is a byte, it ranges from 0 to 255.
        /// </summary>
        public int ApplicationType { get; set; }

        [NotNull]
        [StringLength(255)]
        public string Category { get; set; }

        [NotNull]
        [StringLength(50)]
        public string Name { get; set; }

        public byte FolderType { get; set; }

        [NotNull]
        [StringLength(255)]
        public string FileName { get; set; }

        [NotNull]
        [StringLength(50)]
        public string Type { get; set; }

        public string Tags { get; set; }

        public string Notes { get; set; }

        #endregion
    }
}
