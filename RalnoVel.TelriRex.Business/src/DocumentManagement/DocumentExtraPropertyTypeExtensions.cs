using RalnoVel.TelriRex.Business;
using Csla.Core;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
  public static class DocumentExtraPropertyTypeExtensions
  {
    /// <summary>
    /// Returns null for any enum value that has no case below, so callers must allow for a missing
    /// descriptor.
    /// </summary>
    public static IPropertyInfo GetPropertyInfo(this DocumentExtraPropertyType value)
    {
      switch (value)
      {
        case DocumentExtraPropertyType.OwnerName:
          return Document.OwnerNameProperty;
        case DocumentExtraPropertyType.ProjectNumber:
          return Document.ProjectNumberProperty;
        case DocumentExtraPropertyType.ProjectAlternativeNumber:
          return Document.ProjectAlternativeNumberProperty;
        case DocumentExtraPropertyType.ProjectInternalName:
          return Document.ProjectInternalNameProperty;
        case DocumentExtraPropertyType.ProjectClient:
          return Document.ProjectClientProperty;
        case DocumentExtraPropertyType.RevisionFileName:
          return Document.RevisionFileNameProperty;
        case DocumentExtraPropertyType.RevisionFilePath:
          return Document.RevisionFilePathProperty;
        case DocumentExtraPropertyType.RevisionCode:
          return Document.RevisionCodeProperty;
        case DocumentExtraPropertyType.RevisionDate:
          return Document.RevisionDateProperty;
        case DocumentExtraPropertyType.RevisionStatus:
          return Document.RevisionStatusProperty;
        case DocumentExtraPropertyType.RevisionDescription:
          return Document.RevisionDescriptionProperty;
        case DocumentExtraPropertyType.RevisionNotes:
          return Document.RevisionNotesProperty;
      }
      return null;
    }

    public static string GetFriendlyName(this DocumentExtraPropertyType value)
    {
      var pi = GetPropertyInfo(value);
      return pi == null ? string.Empty : pi.FriendlyName;
    }
    public static string GetFieldName(this DocumentExtraPropertyType value)
    {
      return value.ToString();
    }

    /// <summary>
    /// Example: "revisiondate.3" gives RevisionDate with instance 3, "RevisionDate.x" gives
    /// RevisionDate with a null instance, and an unknown first part gives null. The name must not
    /// be null because Split is called on it.
    /// </summary>
    public static DocumentExtraPropertyType? ToDocumentExtraPropertyType(string name, out int? instance)
    {
      instance = null;
      // Only the first two segments are read; anything after a second dot is ignored.
      string[] arr = name.Split('.');
      string fieldName = arr[0];
      foreach (DocumentExtraPropertyType cpt in System.Enum.GetValues(typeof(DocumentExtraPropertyType)))
      {
        string n = cpt.GetFieldName();
        if (string.Compare(fieldName, n, true) == 0)
        {
          if (arr.Length > 1)
          {
            int i;
            if (int.TryParse(arr[1], out i))
              instance = i;
          }
          return cpt;
        }
      }
      return null;
    }

    /// <summary>
    /// Only RevisionDate is reported as DateTime; every other value, including unmapped ones, falls
    /// through to String.
    /// </summary>
    public static DataTypeEnum GetDataType(this DocumentExtraPropertyType value)
    {
      switch (value)
      {
        case DocumentExtraPropertyType.RevisionDate:
          return DataTypeEnum.DateTime;
      }
      return DataTypeEnum.String;
    }
  }
}
