/*
 * Provides a read-only summary of a document collection for lists, built from a
 * DocumentCollectionInfoDto in Child_Fetch. Child_Fetch first fills the owner fields held in the
 * base class, then this type's own fields, and finally builds the owner-type sort key, which reads
 * Owner and Name. After an editable DocumentCollection is saved, OnObjectSaved copies its values
 * across so the summary matches the saved state without a new fetch. The static PropertyInfo
 * fields register each property with a display name, while the values themselves sit in plain
 * auto-properties.
 */
namespace RalnoVel.TelriRex.Business
{
  [System.Serializable]
  public class DocumentCollectionInfo : CtOwnedFolderInfoBase<DocumentCollectionInfo>, IDocumentCollection, Dravidor.Business.IHasId, IOwnedFolder, IOwned, IOwnerIdType, IOnOwnerSaved, IAuthorisationCanCreate, IAuthorisationCanDelete
  {
    #region Backing Store

    // Id is defined in Softbiz CSLA ReadOnlyBaseHasId
    /// <summary>The name of the Document Collection Type.</summary>
    public static readonly Csla.PropertyInfo<string> DocumentCollectionTypeNameProperty = Dravidor.Business.Csla.CoreReadOnlyBase<DocumentCollectionInfo>.RP<string>(p => p.DocumentCollectionTypeName, StringsCtb.DocumentCollectionType);
    /// <summary>
    /// Each RP call pairs a property with its display-name string from StringsCtb or StringsBiz.
    /// </summary>
    public static readonly Csla.PropertyInfo<CommonIcon16> IconProperty = Dravidor.Business.Csla.CoreReadOnlyBase<DocumentCollectionInfo>.RP<CommonIcon16>(p => p.Icon, Dravidor.Business.StringsBiz.Icon);
    public static readonly Csla.PropertyInfo<Dravidor.Business.SortValueItem> NameProperty = Dravidor.Business.Csla.CoreReadOnlyBase<DocumentCollectionInfo>.RP<Dravidor.Business.SortValueItem>(p => p.Name, Dravidor.Business.StringsBiz.Name);
    public static readonly Csla.PropertyInfo<bool> SupersedeOnRevUpProperty = Dravidor.Business.Csla.CoreReadOnlyBase<DocumentCollectionInfo>.RP<bool>(p => p.SupersedeOnRevUp, StringsCtb.SupersedeOnRevUp);
    public static readonly Csla.PropertyInfo<Dravidor.Business.TagsValueItem> TagsProperty = Dravidor.Business.Csla.CoreReadOnlyBase<DocumentCollectionInfo>.RP<Dravidor.Business.TagsValueItem>(p => p.Tags, Dravidor.Business.StringsBiz.Tags);
    public static readonly Csla.PropertyInfo<string> NotesProperty = Dravidor.Business.Csla.CoreReadOnlyBase<DocumentCollectionInfo>.RP<string>(p => p.Notes, Dravidor.Business.StringsBiz.Notes);
    public static readonly Csla.PropertyInfo<int> NumberOfDocumentsProperty = Dravidor.Business.Csla.CoreReadOnlyBase<DocumentCollectionInfo>.RP<int>(p => p.NumberOfDocuments, StringsCtb.NumberOfDocuments);
    /// <summary>Whether this Document Collection is recently accessed or not.</summary>
    public static readonly Csla.PropertyInfo<bool> IsRecentProperty = Dravidor.Business.Csla.CoreReadOnlyBase<DocumentCollectionInfo>.RP<bool>(p => p.IsRecent, Dravidor.Business.StringsBiz.Recent);

    /// <summary>Whether the current user is authorised to create Document Collections in this context.</summary>
    public static readonly Csla.PropertyInfo<bool> CanCreateProperty = Dravidor.Business.Csla.CoreReadOnlyBase<DocumentCollectionInfo>.RP<bool>(p => p.CanCreate);
    /// <summary>Whether the current user is authorised to delete Document Collections in this context.</summary>
    public static readonly Csla.PropertyInfo<bool> CanDeleteProperty = Dravidor.Business.Csla.CoreReadOnlyBase<DocumentCollectionInfo>.RP<bool>(p => p.CanDelete);
    #endregion

    #region Properties

    /// <summary>The Id of the Document Collection Type.</summary>
    public System.Guid DocumentCollectionTypeId { get; private set; }

    /// <summary>The name of the Document Collection Type.</summary>
    public string DocumentCollectionTypeName { get; private set; }

    /// <summary>
    /// These setters are private, so only Child_Fetch and OnObjectSaved can change the values.
    /// </summary>
    public CommonIcon16 Icon { get; private set; }
    public Dravidor.Business.SortValueItem Name { get; private set; }
    public bool SupersedeOnRevUp { get; private set; }
    public Dravidor.Business.TagsValueItem Tags { get; private set; }
    public string Notes { get; private set; }
    public int NumberOfDocuments { get; private set; }
    public bool CanCreate { get; private set; }
    public bool CanDelete { get; private set; }

    /// <summary>Whether this Document Collection is recently accessed or not.</summary>
    public bool IsRecent => SettingsRecentDocumentCollection.TryHasId(Id);

    #endregion

    #region Override

    /// <summary>
    /// Builds a sort key from the owner-type display plus Owner and Name, so rows sort by owner
    /// type, then owner, then name. When Name is null, only Owner is used after the owner type.
    /// </summary>
    protected override void SetOwnerTypeSort()
    {
      if (this.Name != null)
      {
        this.OwnerTypeSort = new Dravidor.Business.MultiValueSortItem(this.OwnerTypeDisplay, new System.IComparable[] { this.Owner, this.Name });
        return;
      }

      this.OwnerTypeSort = new Dravidor.Business.MultiValueSortItem(this.OwnerTypeDisplay, new System.IComparable[] { this.Owner });
    }
    #endregion

    #region IDocumentCollection Implementation
    /// <summary>
    /// The interface exposes the plain string inside the SortValueItem rather than the sort
    /// wrapper.
    /// </summary>
    string IDocumentCollection.Name => this.Name.Value;
    #endregion

    #region ToString Override

    /// <summary>
    /// With owner "Acme" and name "Drawings", the result is "Acme Drawings". With an empty owner,
    /// the result is just "Drawings".
    /// </summary>
    public override string ToString()
    {
      string owner = Owner;
      return (owner != string.Empty) ? owner + " " + Name : Name.ToString();
    }

    #endregion

    #region Save

    /// <summary>
    /// Copies the saved editable object's values into this summary. DocumentCollectionTypeName and
    /// NumberOfDocuments are not taken from it, so they keep their earlier values. The name is
    /// wrapped in a new SortValueItem, and Tags is cast to TagsValueItem.
    /// </summary>
    public void OnObjectSaved(DocumentCollection documentCollection)
    {
      Id = documentCollection.Id;
      DocumentCollectionTypeId = documentCollection.DocumentCollectionTypeId;
      Icon = documentCollection.Icon;
      Name = new Dravidor.Business.SortValueItem(documentCollection.Name);
      SupersedeOnRevUp = documentCollection.SupersedeOnRevUp;
      Tags = (Dravidor.Business.TagsValueItem)documentCollection.Tags;
      Notes = documentCollection.Notes;
      CanCreate = documentCollection.CanCreate;
      CanDelete = documentCollection.CanDelete;

      OnOwnedFolderBaseSaved(documentCollection);
    }

    #endregion

    #region Child Startup

    private void Child_Fetch(DocumentCollectionInfoDto dto)
    {
      // The base fields, including Owner, are filled first because the sort key built at the end
      // reads them.
      this.FetchDto(dto);

      Id = dto.Id;
      DocumentCollectionTypeId = dto.DocumentCollectionTypeId;
      DocumentCollectionTypeName = dto.DocumentCollectionTypeName;
      Icon = dto.Icon;
      // The DTO carries Name and Tags as strings, and these assignments rely on implicit
      // conversions to SortValueItem and TagsValueItem.
      Name = dto.Name;
      SupersedeOnRevUp = dto.SupersedeOnRevUp;
      Tags = dto.Tags;
      Notes = dto.Notes;
      NumberOfDocuments = dto.NumberOfDocuments;
      CanCreate = dto.CanCreate;
      CanDelete = dto.CanDelete;

      // This runs last because the sort key needs both Owner and Name already set.
      SetOwnerTypeSort();
    }
    #endregion

    #region Friendly Names

    /// <summary>Gives a friendly name for this type of item.</summary>
    protected override string FriendlyNameSingular => StringsCtb.DocumentCollection;

    /// <summary>Gives a friendly name for this type of items.</summary>
    protected override string FriendlyNamePlural => StringsCtb.DocumentCollections;
    #endregion
  }
}
