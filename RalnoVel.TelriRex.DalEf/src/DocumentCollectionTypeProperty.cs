/*
 * Attaches entries to a DocumentCollectionType through DocumentCollectionTypeId, with many rows
 * per type, each holding a byte Type and an int SortOrder.
 */
using System;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentCollectionTypeProperty")]
    public class DocumentCollectionTypeProperty : LastChangedBase
    {
        #region === Class Properties =========================================================================

        [ForeignKey("DocumentCollectionType")]
        public Guid DocumentCollectionTypeId { get; set; }
        public virtual DocumentCollectionType DocumentCollectionType { get; set; }

        /// <summary>
        /// Type is a byte, so it holds 0 to 255 and is 0 on a new instance until set.
        /// </summary>
        public byte Type { get; set; }

        public int SortOrder { get; set; }

        #endregion
    }
}
