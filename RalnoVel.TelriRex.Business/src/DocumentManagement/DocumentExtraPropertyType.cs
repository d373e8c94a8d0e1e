namespace RalnoVel.TelriRex.DocumentManagement
  {
  /// <summary>
  /// Determines which property or value on a Document / Revision
  /// or related object will be put into the extra property.
  /// </summary>
  public enum DocumentExtraPropertyType
    {
    /// <summary>
    /// The negative values pick built-in revision and project values, while None means no extra
    /// property is filled.
    /// </summary>
    None = 0,

    /// <summary>
    /// Document.FileName
    /// </summary>
    RevisionFileName = -1,

    /// <summary>
    /// DocumentRevision.FilePath
    /// </summary>
    RevisionFilePath = -2,

    /// <summary>
    /// DocumentRevision.Code
    /// </summary>
    RevisionCode = -3,

    /// <summary>
    /// DocumentRevision.RevisionDate
    /// </summary>
    RevisionDate = -4,

    /// <summary>
    /// DocumentRevision.DocumentStatus
    /// </summary>
    RevisionStatus = -5,

    /// <summary>
    /// The description of the revision.
    /// </summary>
    RevisionDescription = -6,

    /// <summary>
    /// The notes of the revision.
    /// </summary>
    RevisionNotes = -7,

    /// <summary>
    /// The -100 range is for owner and project values, apart from the revision values.
    /// </summary>
    OwnerName = -100,
    ProjectNumber = -110,
    ProjectAlternativeNumber = -111,
    ProjectInternalName = -112,
    ProjectClient = -113,
    }
  }
