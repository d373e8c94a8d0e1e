using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    /// <summary>
    /// Authorisation class.
    /// <para>
    /// </para>
    /// </summary>       
    [Serializable()]
    [Table("Authorisation")]
    public class Authorisation : IdLastChangedBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>        
        public Authorisation()
        {
        }

        /// <summary>
        /// RoleId.
        /// </summary>    
        public Guid RoleId { get; set; }

        /// <summary>
        /// Role.
        /// </summary>       
        public virtual Role Role { get; set; }

        /// <summary>
        /// CanView.
        /// </summary>    
        public bool CanView { get; set; }

        /// <summary>
        /// CanCreate.
        /// </summary>    
        public bool CanCreate { get; set; }

        /// <summary>
        /// CanEdit.
        /// </summary>    
        public bool CanEdit { get; set; }

        /// <summary>
        /// CanDelete.
        /// </summary>    
        public bool CanDelete { get; set; }
    }
}
