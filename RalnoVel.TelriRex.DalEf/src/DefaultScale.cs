/*
 * Entity that holds one decimal Factor per row; its other members come from IdLastChangedBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DefaultScale")]
    public class DefaultScale : IdLastChangedBase
    {
        #region Data

        public decimal Factor { get; set; }
        #endregion
    }
}
