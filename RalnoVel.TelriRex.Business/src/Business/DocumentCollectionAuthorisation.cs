/*
 * Represents one role's authorisation on a document collection, held as a CSLA child object in the
 * collection's authorisation list. Callers create it from a role through
 * NewDocumentCollectionAuthorisation, or rebuild it from stored rows through
 * GetDocumentCollectionAuthorisation, which the data portal routes to Child_Fetch. When the parent
 * collection saves, Child_Insert writes the authorisation and then a link row that ties it to the
 * collection. Child_Update saves only the authorisation. Both open their EF context through a
 * DbContextManager keyed by the same connection string.
 */
namespace RalnoVel.TelriRex.Business
{
  [System.Serializable]
  public class DocumentCollectionAuthorisation : AuthorisationBase<DocumentCollectionAuthorisation>, IAuthorisation, Dravidor.Business.IHasId
  {
    private System.Guid m_documentCollectionId;

    #region Business Rules

    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
    }

    #endregion

    #region Child Startup

    internal static DocumentCollectionAuthorisation NewDocumentCollectionAuthorisation(IRole role)
    {
      return Csla.DataPortal.CreateChild<DocumentCollectionAuthorisation>(role);
    }

    internal static DocumentCollectionAuthorisation GetDocumentCollectionAuthorisation(DalEfDocumentCollectionAuthorisation data)
    {
      return Csla.DataPortal.FetchChild<DocumentCollectionAuthorisation>(data);
    }

    private void Child_Fetch(DalEfDocumentCollectionAuthorisation data)
    {
      // The collection Id comes from the link row, while the authorisation row and role name go to
      // the shared Fetch.
      this.m_documentCollectionId = data.DocumentCollectionAuthorisation.DocumentCollectionId;

      Fetch(data.Authorisation, data.RoleName);
    }

    #endregion

    #region Create

    /// <summary>
    /// The parent collection's Id is read at insert time, so the collection must already hold its
    /// Id when its children are inserted, because the link row below stores it.
    /// </summary>
    private void Child_Insert(DocumentCollection documentCollection)
    {
      // Need to do this for the benefit of the .NETFramework CSLA framework.
      this.m_documentCollectionId = documentCollection.Id;

      // CSLA's DbContextManager shares one context between nested calls that use the same
      // connection string, so this insert can join work the parent already has open.
      using (var ctxManager = Csla.Data.EntityFrameworkCore.DbContextManager<DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
      {
        var ctx = (DalEf.EfDbContext)ctxManager.DbContext;

        // Insert(ctx) runs before the link row is built, and the link row reads this.Id only after
        // that call. The link row also needs m_documentCollectionId, which was set above.
        Insert(ctx);

        // Create the link object.
        DalEf.DocumentCollectionAuthorisation documentCollectionAuthorisation = new DalEf.DocumentCollectionAuthorisation();
        documentCollectionAuthorisation.DocumentCollectionId = this.m_documentCollectionId;
        documentCollectionAuthorisation.AuthorisationId = this.Id;
        ctx.DocumentCollectionAuthorisations.Add(documentCollectionAuthorisation);
        ctx.SaveChanges();
      }
    }
    #endregion

    #region Update

    /// <summary>
    /// Only the authorisation itself is updated here. The link row written by Child_Insert is left
    /// as it is.
    /// </summary>
    private void Child_Update(DocumentCollection documentCollection)
    {
      using (var ctxManager = Csla.Data.EntityFrameworkCore.DbContextManager<DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
        Update(ctxManager.DbContext);
    }

    #endregion
  }

  /// <summary>A class to handle the Document Collection Authorisation child objects.</summary>
  internal class DalEfDocumentCollectionAuthorisation
  {
    /// <summary>Information about the object itself.</summary>
    public DalEf.DocumentCollectionAuthorisation DocumentCollectionAuthorisation { get; set; }

    /// <summary>Information needed to create an authorisation.</summary>
    public DalEf.Authorisation Authorisation { get; set; }

    /// <summary>The name of the role to include in the authorisation.</summary>
    public string RoleName { get; set; }
  }
}
