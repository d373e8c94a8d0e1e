/*
 * Carries one email-box grant row together with its authorisation row and role name, as read in
 * one query.
 */
namespace RalnoVel.TelriRex.Business
{
   internal class DalEfEmailBoxAuthorisation
   {
      public RalnoVel.TelriRex.DalEf.EmailBoxAuthorisation EmailBoxAuthorisation { get; set; }

      public RalnoVel.TelriRex.DalEf.Authorisation Authorisation { get; set; }

      public string RoleName { get; set; }
   }
}
