/*
 * Editable child collection of DocumentRevision objects under a Document, ordered by an explicit
 * sort order kept by SortOrderListBase. New revisions are placed at NextSortOrder, so they go
 * last. The current revision is the last item in sort order, while GetLatestDocumentRevision
 * separately finds the newest by date. AutoSortOrder places revisions by their codes. Child_Fetch
 * loads stored revisions and renumbers them if any stored sort order is negative.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Threading;
using Dravidor.Business.Csla;
using Dravidor.Business.Dal;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
  [Serializable()]
  public class DocumentRevisions : SortOrderListBase<DocumentRevisions, DocumentRevision>
  {
    /// <summary>
    /// Null when the parent is missing or is not a Document.
    /// </summary>
    internal Document Document
    {
      get
      {
        return Parent as Document;
      }
    }

    /// <summary>
    /// Used when a new item is added through data binding; the new revision goes to the end of the
    /// sort order.
    /// </summary>
    protected override object AddNewCore()
    {
      DocumentRevision documentRevision = DocumentRevision.NewDocumentRevision();
      documentRevision.SortOrder = NextSortOrder;
      base.Add(documentRevision);
      return documentRevision;
    }

    internal DocumentRevision AddNew(Guid id)
    {
      DocumentRevision documentRevision = DocumentRevision.NewDocumentRevision(id);
      documentRevision.SortOrder = NextSortOrder;
      base.Add(documentRevision);
      return documentRevision;
    }

    public DocumentRevision GetDocumentRevision(Guid id)
    {
      foreach (DocumentRevision documentRevision in this)
      {
        if (documentRevision.Id == id)
          return documentRevision;
      }
      return null;
    }

    /// <summary>
    /// The comparison is strict, so on equal dates the earlier item in list order is kept; an empty
    /// list gives null.
    /// </summary>
    public DocumentRevision GetLatestDocumentRevision()
    {
      DocumentRevision latest = null;
      foreach (DocumentRevision c in this)
      {
        if (latest == null || c.Date > latest.Date)
          latest = c;
      }
      return latest;
    }

    /// <summary>
    /// Chosen by sort position, not by date.
    /// </summary>
    internal DocumentRevision GetCurrentRevision()
    {
      return base.GetLastSortedItem();
    }


    /// <summary>
    /// Places each revision in turn, then renumbers the sort order so it runs without gaps.
    /// </summary>
    public void AutoSortOrder(bool lettersBeforeNumbers)
    {
      foreach (DocumentRevision documentRevision in this)
        AutoSortOrder(documentRevision, lettersBeforeNumbers);
      NormaliseSortOrder();
    }

    /// <summary>
    /// An insertion step: the revision is moved to the end and then moved up past items it should
    /// come before, stopping at the first item of the same kind that it sorts after. Example: in
    /// order A, C, B, placing B compares it with C first (B &lt; C, so it moves up), then with A (B
    /// is not less than A, so the loop stops), giving A, B, C. sortedItems is read once before any
    /// move. Codes of mixed kinds that match no branch are passed over without moving.
    /// </summary>
    public void AutoSortOrder(DocumentRevision documentRevision, bool lettersBeforeNumbers)
    {
      if (!Contains(documentRevision))
        return;

      MoveToLast(documentRevision);
      var sortedItems = GetSortedItems();

      var sortValue = new SortValueItem(documentRevision.Code);
      var startsWithLetter = documentRevision.CodeBeginsWithLetter;
      var startsWithNumber = documentRevision.CodeBeginsWithNumber;

      for (int i = sortedItems.Count - 1; i >= 0; i--)
      {
        DocumentRevision c = sortedItems[i];
        if (c == documentRevision)
          continue;
        SortValueItem cSort = new SortValueItem(c.Code);

        bool c_startsWithLetter = c.CodeBeginsWithLetter;
        bool c_startsWithNumber = c.CodeBeginsWithNumber;
        // For an equal code, an older revision moves above a newer one.
        if (sortValue.Value == c.Code && documentRevision.Date < c.Date)
        {
          MoveUp(documentRevision);
          continue;
        }

        // && binds tighter than ||: a letter code moves above a number code when
        // lettersBeforeNumbers is true, and a number code moves above a letter code when it is
        // false.
        if (startsWithLetter && c_startsWithNumber && lettersBeforeNumbers || startsWithNumber && c_startsWithLetter && !lettersBeforeNumbers)
          MoveUp(documentRevision);
        else if (startsWithLetter && c_startsWithLetter)
        {
          if (sortValue.CompareTo(cSort) < 0)
            MoveUp(documentRevision);
          else
            break;
        }
        else if (startsWithNumber && c_startsWithNumber)
        {
          if (sortValue.CompareTo(cSort) < 0)
            MoveUp(documentRevision);
          else
            break;
        }
      }
    }

    /// <summary>
    /// Joins each revision's broken rules on separate lines; the result is empty when every
    /// revision is valid.
    /// </summary>
    public string BrokenRules
    {
      get
      {
        var sb = new System.Text.StringBuilder();
        foreach (DocumentRevision r in this)
        {
          string brokenRules = r.BrokenRulesCollection.ToString();
          if (brokenRules != string.Empty)
            sb.AppendLine(brokenRules);
        }
        return sb.ToString();
      }
    }

    #region Factory Methods

    internal static DocumentRevisions NewDocumentRevisions()
    {
      return DataPortal.CreateChild<DocumentRevisions>();
    }

    internal static DocumentRevisions GetDocumentRevisions(DalEfDocumentRevisions data)
    {
      return DataPortal.FetchChild<DocumentRevisions>(data);
    }

    #endregion

    #region Data Access
    static System.StringComparer s_stringComparer = System.StringComparer.CurrentCultureIgnoreCase;


    private DocumentRevisions()
    { 
    }

    #region Server-Side Code

    /// <summary>
    /// Null data leaves the list empty. List-change events are turned off while loading and turned
    /// back on afterwards. A single negative stored sort order triggers one renumbering after every
    /// item has been added.
    /// </summary>
    private void Child_Fetch(DalEfDocumentRevisions data)
    {
      if (data == null)
        return;
      RaiseListChangedEvents = false;
      bool reorderRequired = false;
      foreach (var i in data)
      {
        if (i.SortOrder < 0)
          reorderRequired = true;
        DocumentRevision documentRevision = DocumentRevision.GetDocumentRevision(i);
        this.Add(documentRevision);
      }
      if (reorderRequired)
        NormaliseSortOrder();
      RaiseListChangedEvents = true;
    }
    #endregion
    #endregion
  }
}
