/*
 * Join entity that links one Contact to one PhoneNumber through two required Guid foreign keys;
 * each key names its navigation with ForeignKey, and the row stores no other data.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("ContactPhoneNumber")]
    public class ContactPhoneNumber
    {
        #region Contact (One:None)

        [ForeignKey("Contact")]
        public Guid ContactId { get; set; }

        public virtual Contact Contact { get; set; }

        #endregion

        #region PhoneNumber (One:None)

        [ForeignKey("PhoneNumber")]
        public Guid PhoneNumberId { get; set; }

        public virtual PhoneNumber PhoneNumber { get; set; }

        #endregion
    }
}
