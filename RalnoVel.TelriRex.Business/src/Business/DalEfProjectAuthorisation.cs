/*
 * Bundles one project's authorisation link row with its authorisation row and role name.
 */
namespace RalnoVel.TelriRex.Business
{
  internal class DalEfProjectAuthorisation
  {
    public DalEf.ProjectAuthorisation ProjectAuthorisation { get; set; }
    public DalEf.Authorisation Authorisation { get; set; }
    public string RoleName { get; set; }
  }
}
