/*
 * Selectable read-only list of DocumentRevisionInfo items for one owner, optionally narrowed to
 * one document collection, fetched through the Csla DataPortal with a private Criteria object. The
 * four factory methods differ only in whether they are synchronous or asynchronous and whether
 * they pass a collection id; the owner-only overloads send a null collection id. Lookup and
 * counting walk the whole list in order. The private DalEfRevision and DalEfDocument classes hold
 * revision and document fields that line up with the parameters of DocumentRevisionInfo's
 * constructor.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Dravidor.Business.Dal;
using Dravidor.Business;
using Csla.Threading;
using Dravidor.Business.Csla;
using System.Threading.Tasks;
using Csla.Serialization;
using System.ComponentModel;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using System.ComponentModel.Composition;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
  [Serializable()]
  public class DocumentRevisionList : SelectableReadOnlyListBase<DocumentRevisionList, DocumentRevisionInfo>
  {
    #region Business Methods

    public Guid OwnerId { get; private set; }
    public Guid? DocumentCollectionId { get; private set; }

    /// <summary>
    /// Linear search that returns the first item with a matching id, or null if there is none.
    /// </summary>
    public DocumentRevisionInfo GetDocumentRevisionInfo(Guid id)
    {
      foreach (DocumentRevisionInfo documentRevisionInfo in this)
      {
        if (documentRevisionInfo.Id == id)
          return documentRevisionInfo;
      }
      return null;
    }

    /// <summary>
    /// Recounted on every read; an item counts once even if both its file and its PDF are selected.
    /// </summary>
    public int SelectedOrPdfSelectedCount
    {
      get
      {
        int count = 0;
        foreach (DocumentRevisionInfo documentRevisionInfo in this)
        {
          if (documentRevisionInfo.SelectedOrPdfSelected)
            count++;
        }
        return count;
      }
    }

    #region Data Access

    /// <summary>
    /// Carries the owner id and the optional collection id through the DataPortal, so it must stay
    /// serializable.
    /// </summary>
    [Serializable()]
    private class Criteria : CriteriaBase<Criteria>
    {
      public Guid OwnerId { get; private set; }
      public Guid? DocumentCollectionId { get; private set; }
      public Criteria(Guid ownerId, Guid? documentCollectionId)
      {
        OwnerId = ownerId;
        DocumentCollectionId = documentCollectionId;
      }
    }

    public static DocumentRevisionList GetList(Guid ownerId)
    {
      return DataPortal.Fetch<DocumentRevisionList>(new Criteria(ownerId, null));
    }

    public static async Task<DocumentRevisionList> GetListAsync(Guid ownerId)
    {
      return await DataPortal.FetchAsync<DocumentRevisionList>(new Criteria(ownerId, null));
    }

    public static DocumentRevisionList GetList(Guid ownerId, Guid documentCollectionId)
    {
      return DataPortal.Fetch<DocumentRevisionList>(new Criteria(ownerId, documentCollectionId));
    }

    public static async Task<DocumentRevisionList> GetListAsync(Guid ownerId, Guid documentCollectionId)
    {
      return await DataPortal.FetchAsync<DocumentRevisionList>(new Criteria(ownerId, documentCollectionId));
    }

    /// <summary>
    /// The private constructor leaves the factory methods as the only way to create a list;
    /// AllowEdit is switched on for this otherwise read-only list.
    /// </summary>
    private DocumentRevisionList()
    {
      AllowEdit = true;
    }

    private class DalEfRevision
    {
      public System.Guid DocumentId { get; set; }
      public System.Guid RevisionId { get; set; }
      public string Code { get; set; }
      public string Description { get; set; }
      public DateTime Date { get; set; }
      public string Status { get; set; }
      public string Notes { get; set; }
      public string FileName { get; set; }
      public int SortOrder { get; set; }
      public bool HasBeenIssued { get; set; }
    }

    private class DalEfDocument
    {
      public System.Guid Id { get; set; }
      public FolderTypeAR DocumentCollectionFolderType { get; set; }
      public string DocumentCollectionFolder { get; set; }
      public FolderTypeAF ProjectFolderType { get; set; }
      public string ProjectFolder { get; set; }
      /// <summary>
      /// Empty when no project folder is stored; otherwise the path is resolved through
      /// ProjectFolderType.
      /// </summary>
      public string ProjectFolderPath { get { return string.IsNullOrEmpty(ProjectFolder) ? string.Empty : ProjectFolderType.GetPath(ProjectFolder); } }
      public string CompanyFolder { get; set; }
      public string ContactFolder { get; set; }
      public string Category { get; set; }
      public string Number { get; set; }
      public string AlternativeNumber { get; set; }
      public string Title1 { get; set; }
      public string Title2 { get; set; }
      public string Title3 { get; set; }
      public string Title4 { get; set; }
      public DateTime? DateArchived { get; set; }
      public string Tags { get; set; }
      public string Notes { get; set; }

    }
    #endregion
    #endregion
  }
}
