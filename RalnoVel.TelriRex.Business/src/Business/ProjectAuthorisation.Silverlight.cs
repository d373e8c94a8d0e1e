/*
 * Project-scoped role authorisation, kept as a CSLA child of a project. It is created from a role,
 * or fetched from a DalEfProjectAuthorisation bundle; the fetch keeps the project id and hands the
 * authorisation row and role name to the base Fetch. Insert writes the base authorisation and then
 * a ProjectAuthorisation link row, while update runs only the base Update.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Transactions;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Csla;
using Csla.Core;
using RalnoVel.TelriRex.DalEf;
using Csla.Data.EntityFrameworkCore;





namespace RalnoVel.TelriRex.Business
{
  [Serializable]
  public class ProjectAuthorisation : AuthorisationBase<ProjectAuthorisation>, IAuthorisation
  {
    private Guid m_projectId;

    #region Data Access

    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
    }

    #region Root Data Access

    internal static ProjectAuthorisation NewProjectAuthorisation(IRole role)
    {
      return DataPortal.CreateChild<ProjectAuthorisation>(role);
    }

    internal static ProjectAuthorisation GetProjectAuthorisation(DalEfProjectAuthorisation data)
    {
      return DataPortal.FetchChild<ProjectAuthorisation>(data);
    }

    private void Child_Fetch(DalEfProjectAuthorisation data)
    {
      m_projectId = data.ProjectAuthorisation.ProjectId;

      Fetch(data.Authorisation, data.RoleName);
    }

    /// <summary>
    /// The base Insert runs first on the same context. The link row then reads Id from this object
    /// and pairs it with the parent project's Id, and the link is saved with SaveChanges before the
    /// context manager is disposed.
    /// </summary>
    private void Child_Insert(Project project)
    {
      m_projectId = project.Id;

      using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        var ctx = dbContextManager.DbContext;

        Insert(ctx);

        var dataProjectAuthorisation = new DalEf.ProjectAuthorisation
        {
          ProjectId = m_projectId,
          AuthorisationId = Id,
        };

        ctx.ProjectAuthorisations.Add(dataProjectAuthorisation);
        ctx.SaveChanges();
      }
    }

    private void Child_Update(Project project)
    {
      using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        var ctx = dbContextManager.DbContext;

        Update(ctx);
      }
    }

    #endregion Root Data Access

    #endregion Data Access

  }
}
