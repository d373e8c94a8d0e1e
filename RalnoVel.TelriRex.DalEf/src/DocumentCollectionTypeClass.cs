/*
 * Links a DocumentCollectionType to a DocumentClass, one row per pair, and gives each link an int
 * SortOrder that defaults to 0.
 */
using System;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentCollectionTypeClass")]
    public class DocumentCollectionTypeClass : LastChangedBase
    {
        #region === Class Properties =========================================================================

        [ForeignKey("DocumentCollectionType")]
        public Guid DocumentCollectionTypeId { get; set; }
        public virtual DocumentCollectionType DocumentCollectionType { get; set; }

        /// <summary>
        /// There is no ForeignKey attribute here, so Entity Framework pairs DocumentClassId with
        /// the DocumentClass navigation by its naming convention.
        /// </summary>
        public Guid DocumentClassId { get; set; }
        public virtual DocumentClass DocumentClass { get; set; }

        public int SortOrder { get; set; }

        #endregion
    }
}
