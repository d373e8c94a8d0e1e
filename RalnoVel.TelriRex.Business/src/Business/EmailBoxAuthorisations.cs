/*
 * Holds an email box's grants, one EmailBoxAuthorisation per role. The list is either created
 * empty or loaded from the rows that EmailBox.DataPortal_Fetch reads.
 */
namespace RalnoVel.TelriRex.Business
{
   using System;
   using Csla;

   [Serializable]
   public class EmailBoxAuthorisations : AuthorisationsBase<EmailBoxAuthorisations, EmailBoxAuthorisation>
   {
      public override EmailBoxAuthorisation AddNew(IRole role)
      {
         // The new grant is saved together with its parent box.
         EmailBoxAuthorisation item = EmailBoxAuthorisation.NewEmailBoxAuthorisation(role);
         Add(item);
         return item;
      }

      #region Factory Methods

      internal static EmailBoxAuthorisations NewEmailBoxAuthorisations()
      {
         return DataPortal.CreateChild<EmailBoxAuthorisations>();
      }

      internal static EmailBoxAuthorisations GetEmailBoxAuthorisations(DalEfEmailBoxAuthorisation[] data)
      {
         // The cast to object keeps the array as a single criteria value, so it matches
         // Child_Fetch(DalEfEmailBoxAuthorisation[]).
         return DataPortal.FetchChild<EmailBoxAuthorisations>((object)data);
      }

      private void Child_Fetch(DalEfEmailBoxAuthorisation[] data)
      {
         // A null array leaves the list empty.
         if (data == null) return;
         // List-changed events are off during the load so bindings see no per-item notifications,
         // and they are switched back on afterwards.
         RaiseListChangedEvents = false;
         foreach (DalEfEmailBoxAuthorisation dataItem in data)
            Add(EmailBoxAuthorisation.GetEmailBoxAuthorisation(dataItem));
         RaiseListChangedEvents = true;
      }

      #endregion
   }
}
