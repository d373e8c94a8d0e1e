/*
 * Represents one role's grant on an email box, as a child of EmailBoxAuthorisations. A fetch fills
 * it from the joined row that carries the link, the authorisation and the role name. An insert
 * writes the authorisation through the base class and then a link row tying it to the parent box,
 * while an update changes only the authorisation.
 */
namespace RalnoVel.TelriRex.Business
{
   using System;
   using Csla;
   using Csla.Data.EntityFrameworkCore;
   using DalEfAuthorisation = RalnoVel.TelriRex.DalEf.Authorisation;
   using Dravidor.Cooperative.Business;
   using RalnoVel.TelriRex.DalEf;

   [Serializable]
   public class EmailBoxAuthorisation : AuthorisationBase<EmailBoxAuthorisation>
   {
      #region Business Properties

      /// <summary>
      /// Id of the owning box, taken from the link row on fetch or from the parent box on insert.
      /// </summary>
      private Guid m_emailBoxId;

      #endregion
      #region Business Rules

      protected override void AddBusinessRules()
      {
         base.AddBusinessRules();
      }
      #endregion

      #region Factory Methods

      internal static EmailBoxAuthorisation NewEmailBoxAuthorisation(IRole role)
      {
         return DataPortal.CreateChild<EmailBoxAuthorisation>(role);
      }

      internal static EmailBoxAuthorisation GetEmailBoxAuthorisation(DalEfEmailBoxAuthorisation data)
      {
         return DataPortal.FetchChild<EmailBoxAuthorisation>(data);
      }

      private void Child_Fetch(DalEfEmailBoxAuthorisation data)
      {
         m_emailBoxId = data.EmailBoxAuthorisation.EmailBoxId;
         Fetch(data.Authorisation, data.RoleName);
      }

      private void Child_Insert(EmailBox emailBox)
      {
         m_emailBoxId = emailBox.Id;
         // Uses the same connection string as the parent's save and runs inside the parent's
         // transaction scope.
         using (var ctx = DbContextManager<EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
         {
            EfDbContext efDbContext = ctx.DbContext;
            // Insert runs before the link row is built, because the link stores Id as its
            // AuthorisationId.
            Insert(efDbContext);
            RalnoVel.TelriRex.DalEf.EmailBoxAuthorisation efDalEmailBoxAuthorisation = new RalnoVel.TelriRex.DalEf.EmailBoxAuthorisation();
            efDalEmailBoxAuthorisation.EmailBoxId = m_emailBoxId;
            efDalEmailBoxAuthorisation.AuthorisationId = Id;
            efDbContext.EmailBoxAuthorisations.Add(efDalEmailBoxAuthorisation);
            efDbContext.SaveChanges();
         }
      }

      private void Child_Update(EmailBox emailBox)
      {
         using (var ctx = DbContextManager<EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
         {
            // Only the authorisation is updated; the link row to the box stays as inserted.
            Update(ctx.DbContext);
         }
      }
      #endregion
   }
}
