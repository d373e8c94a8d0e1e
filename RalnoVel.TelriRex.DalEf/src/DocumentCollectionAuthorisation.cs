/*
 * Join entity that links a DocumentCollection to an Authorisation through two required Guid
 * foreign keys, each tied to its navigation with ForeignKey;
 * DocumentCollection.DocumentCollectionAuthorisations is the collection side.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.DalEf
{
    [Serializable]
    [Table("DocumentCollectionAuthorisation")]
    public class DocumentCollectionAuthorisation
    {
        #region DocumentCollection (1:1..M)

        [ForeignKey("DocumentCollection")]
        public Guid DocumentCollectionId { get; set; }

        public virtual DocumentCollection DocumentCollection { get; set; }

        #endregion

        #region Authorisation (1:1)

        [ForeignKey("Authorisation")]
        public Guid AuthorisationId { get; set; }

        public virtual Authorisation Authorisation { get; set; }

        #endregion
    }
}
