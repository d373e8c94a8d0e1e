/*
 * Country lookup keyed by a two-character Code string rather than a Guid, with a name of up to 100
 * characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("Country")]
    public class Country
    {
        #region Data

        [Key, StringLength(2)]
        public string Code { get; set; }

        [NotNull, StringLength(100)]
        public string Name { get; set; }

        #endregion
    }
}
