namespace RalnoVel.TelriRex.DocumentManagement
  {
  /// <summary>
  /// An index of a tab on the document properties form, not a set of flags.
  /// </summary>
  public enum DocumentPropertyTab
    {
    // Values do not specify as 2^n since this is not a flag, it is an index to the tab

    Document = 0 /* default for previous uses of the Document Properties form*/,
    TagsAndNotes    = 1,
    Operator        = 2
    }
  }
