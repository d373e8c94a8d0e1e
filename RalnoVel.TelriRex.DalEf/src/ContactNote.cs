/*
 * Holds tags and notes for a contact as a one-to-one with a shared primary key: Id is both this
 * row's key and the foreign key to Contact, so each contact has at most one note.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("ContactNote")]
    public class ContactNote : LastChangedBase
    {
        #region Contact (One:One Primary Key)

        [Key]
        [ForeignKey("Contact")]
        public Guid Id { get; set; }

        public virtual Contact Contact { get; set; }

        #endregion

        [NotNull]
        public string Tags { get; set; }

        [NotNull]
        public string Notes { get; set; }
    }
}
