/*
 * Join entity that links one Contact to one EmailAddress through two required Guid foreign keys;
 * each key names its navigation with ForeignKey, and the row stores no other data.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("ContactEmailAddress")]
    public class ContactEmailAddress
    {
        #region Contact (One:None)

        [ForeignKey("Contact")]
        public Guid ContactId { get; set; }

        public virtual Contact Contact { get; set; }

        #endregion

        #region EmailAddress (One:None)

        [ForeignKey("EmailAddress")]
        public Guid EmailAddressId { get; set; }

        public virtual EmailAddress EmailAddress { get; set; }

        #endregion
    }
}
