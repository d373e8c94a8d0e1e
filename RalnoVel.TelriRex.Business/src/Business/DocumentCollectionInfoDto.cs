/*
 * Carries a document collection summary across the CSLA data portal, where
 * DocumentCollectionInfo.Child_Fetch reads it, on top of the base DTO's owner fields.
 */
namespace RalnoVel.TelriRex.Business
{
  /// <summary>A document collection info dto used to transfer data across CSLA.</summary>
  [System.Serializable]
  public class DocumentCollectionInfoDto : CtOwnedFolderInfoBaseDto
  {
    public System.Guid Id { get; set; }
    public System.Guid DocumentCollectionTypeId { get; set; }
    public string DocumentCollectionTypeName { get; set; }
    public CommonIcon16 Icon { get; set; }
    /// <summary>
    /// Name is a plain string here and becomes a SortValueItem in DocumentCollectionInfo.
    /// </summary>
    public string Name { get; set; }
    public bool SupersedeOnRevUp { get; set; }
    /// <summary>
    /// Tags is a plain string here and becomes a TagsValueItem when fetched.
    /// </summary>
    public string Tags { get; set; }
    public string Notes { get; set; }
    public int NumberOfDocuments { get; set; }
    public bool CanCreate { get; set; }
    public bool CanDelete { get; set; }
  }
}
