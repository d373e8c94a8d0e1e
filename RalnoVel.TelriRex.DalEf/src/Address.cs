using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    /// <summary>
    /// Address class.
    /// <para>
    /// </para>
    /// </summary>       
    [Serializable()]
    [Table("Address")]
    public class Address : IdLastChangedBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>        
        public Address()
        {
        }

        /// <summary>
        /// Description.
        /// </summary>    
        [NotNull, StringLength(255)]
        public string Description { get; set; }

        /// <summary>
        /// Line1.
        /// </summary>    
        [NotNull, StringLength(255)]
        public string Line1 { get; set; }

        /// <summary>
        /// Line2.
        /// </summary>    
        [NotNull, StringLength(255)]
        public string Line2 { get; set; }

        /// <summary>
        /// Line3.
        /// </summary>    
        [NotNull, StringLength(255)]
        public string Line3 { get; set; }

        /// <summary>
        /// Locality.
        /// </summary>    
        [NotNull, StringLength(50)]
        public string Locality { get; set; }

        /// <summary>
        /// State.
        /// </summary>    
        [NotNull, StringLength(50)]
        public string State { get; set; }

        /// <summary>
        /// PostCode.
        /// </summary>    
        [NotNull, StringLength(6)]
        public string PostCode { get; set; }

        /// <summary>
        /// CountryCode.
        /// </summary>    
        [NotNull, StringLength(2)]
        public string CountryCode { get; set; }

        /// <summary>
        /// Country.
        /// </summary>       
        public virtual Country Country { get; set; }

        /// <summary>
        /// SortOrder.
        /// </summary>    
        public int SortOrder { get; set; }
    }
}
