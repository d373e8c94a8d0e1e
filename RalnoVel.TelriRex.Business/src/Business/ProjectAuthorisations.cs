/*
 * Holds one project's role authorisations. The list is created empty, loaded from
 * DalEfProjectAuthorisation bundles through the data portal, or extended by AddNew, which creates
 * a child for a role and adds it.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
  [Serializable]
  public class ProjectAuthorisations : AuthorisationsBase<ProjectAuthorisations, ProjectAuthorisation>
  {
    public override ProjectAuthorisation AddNew(IRole role)
    {
      var authorisation = ProjectAuthorisation.NewProjectAuthorisation(role);
      Add(authorisation);
      return authorisation;
    }

    #region Data Access

    internal static ProjectAuthorisations NewProjectAuthorisations()
    {
      return DataPortal.CreateChild<ProjectAuthorisations>();
    }

    internal static ProjectAuthorisations GetProjectAuthorisations(DalEfProjectAuthorisation[] data)
    {
      // The object cast passes the array as one argument instead of letting params expand it into
      // separate ones.
      return DataPortal.FetchChild<ProjectAuthorisations>((object)data);
    }

    private void Child_Fetch(DalEfProjectAuthorisation[] data)
    {
      // A null array leaves the list empty.
      if (data == null) return;

      RaiseListChangedEvents = false;
      foreach (var item in data)
        Add(ProjectAuthorisation.GetProjectAuthorisation(item));
      RaiseListChangedEvents = true;
    }

    #endregion Data Access
  }
}
