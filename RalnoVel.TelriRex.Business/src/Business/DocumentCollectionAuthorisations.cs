/*
 * Holds the list of role authorisations for one document collection. AddNew creates a child for a
 * role and appends it. GetDocumentCollectionAuthorisations rebuilds the list from fetched row
 * bundles, and the data portal routes that call to Child_Fetch.
 */
namespace RalnoVel.TelriRex.Business
{
  [System.Serializable]
  public class DocumentCollectionAuthorisations : AuthorisationsBase<DocumentCollectionAuthorisations, DocumentCollectionAuthorisation>
  {
    #region Parent Overrides

    public override DocumentCollectionAuthorisation AddNew(IRole role)
    {
      DocumentCollectionAuthorisation documentCollectionAuthorisation = DocumentCollectionAuthorisation.NewDocumentCollectionAuthorisation(role);
      this.Add(documentCollectionAuthorisation);
      return documentCollectionAuthorisation;
    }

    #endregion

    #region Child Startup

    internal static DocumentCollectionAuthorisations NewDocumentCollectionAuthorisations()
    {
      return Csla.DataPortal.CreateChild<DocumentCollectionAuthorisations>();
    }

    internal static DocumentCollectionAuthorisations GetDocumentCollectionAuthorisations(DalEfDocumentCollectionAuthorisation[] data)
    {
      // FetchChild takes params object[]. If the array were passed directly, its elements would
      // become separate criteria, so a 3-item array would give 3 arguments. Wrapping it as a
      // single object keeps it as one argument.
      object[] list = data; // Cast to object  overcomes overloading ambiguity.
      return Csla.DataPortal.FetchChild<DocumentCollectionAuthorisations>((object)list);
    }

    private void Child_Fetch(DalEfDocumentCollectionAuthorisation[] data)
    {
      // A null array leaves the list empty rather than throwing.
      if (data == null) // Happens when deserialising an empty list from the dto.
        return;

      // List-changed events are paused so the Adds below do not raise one notification each. They
      // are restored once all rows are added.
      this.RaiseListChangedEvents = false;
      foreach (DalEfDocumentCollectionAuthorisation childData in data)
        this.Add(DocumentCollectionAuthorisation.GetDocumentCollectionAuthorisation(childData));
      this.RaiseListChangedEvents = true;
    }

    #endregion
  }
}
