/*
 * Row for one property of a DocumentClass: a byte type, a required flag and an int sort order,
 * linked to its class by a required Guid foreign key that is named to its navigation with
 * ForeignKey.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentClassProperty")]
    public class DocumentClassProperty : LastChangedBase
    {
        #region DocumentClass (1:1..m)
        [ForeignKey("DocumentClass")]
        public Guid DocumentClassId { get; set; }

        public virtual DocumentClass DocumentClass { get; set; }
        #endregion

        #region Data
        public byte Type { get; set; }

        public bool IsRequired { get; set; }

        public int SortOrder { get; set; }

        #endregion
    }
}
