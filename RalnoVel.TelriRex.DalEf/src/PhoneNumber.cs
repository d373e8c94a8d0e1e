namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Phone Number' with columns: Id, Description, Country Code, Area Code, Number, Extension, Sort Order, Last Changed Date, Last Changed User </summary>
    [System.Serializable]
    [Table("PhoneNumber")]
    public class PhoneNumber
    :
        IdLastChangedBase
    {


        #region Scalar Properties

        [NotNull]
        [StringLength(255)]
        public string Description { get; set; }

        /// <summary>
        /// Country, area and extension are each capped at 6 characters; parts not in use are empty
        /// strings, never null.
        /// </summary>
        [NotNull]
        [StringLength(6)]
        public string CountryCode { get; set; }

        [NotNull]
        [StringLength(6)]
        public string AreaCode { get; set; }

        /// <summary>
        /// Kept as text so leading zeros and separators survive.
        /// </summary>
        [NotNull]
        [StringLength(30)]
        public string Number { get; set; }

        [NotNull]
        [StringLength(6)]
        public string Extension { get; set; }

        /// <summary>
        /// Ties in SortOrder leave display order undefined.
        /// </summary>
        public int SortOrder { get; set; }
        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
