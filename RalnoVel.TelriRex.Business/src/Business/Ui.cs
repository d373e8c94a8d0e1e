namespace RalnoVel.TelriRex.Business {
    #region Enums

    #region DocumentDataDisplayStyle

    /// <summary>
    /// FirstRowOnly is 0, so an unset style shows the data on the first row only.
    /// </summary>
    public enum DocumentDataDisplayStyle {
        FirstRowOnly = 0,
        EveryRow = 1,
    }

    #endregion // DocumentDataDisplayStyle

    #region DrawingDataDisplayStyle

    public enum DrawingDataDisplayStyle {
        FirstRowOnly = 0,
        EveryRow = 1,
    }

    #endregion // DrawingDataDisplayStyle

    #region DocumentRevisionsToShow

    /// <summary>
    /// The values are implicit from 0, so reordering them changes the meaning of any stored
    /// setting.
    /// </summary>
    public enum DocumentRevisionsToShow {
        CurrentRevisionOnly,
        AllRevisions,
    }

    #endregion // DocumentRevisionsToShow

    #region DrawingRevisionsToShow

    /// <summary>
    /// The values are implicit from 0, so new options may only go on the end.
    /// </summary>
    public enum DrawingRevisionsToShow {
        CurrentRevisionOnly,
        AllRevisions,
        AllPublicRevisions,
        CurrentNonPublicRevisionOnly,
        LatestPublicRevisionOnly,
    }

    #endregion // DrawingRevisionsToShow

    #region EmailImportMode

    /// <summary>
    /// The values are explicit because they are stored settings.
    /// </summary>
    public enum EmailImportMode {
        /// <summary>
        /// Leaves the email in the same place as Outlook
        /// </summary>
        LeaveInOriginalLocation = 0,
        /// <summary>
        /// Moves the email to the same location as the telrirex email box folder
        /// </summary>
        MoveToEmailBoxFolder = 1,
        /// <summary>
        /// Copies the email to the same location as the telrirex email box folder
        /// </summary>
        CopyToEmailBoxFolder = 2,
    }

    #endregion // EmailImportMode

    #region EmailFilerMode

    /// <summary>
    /// Only Default, SkipAndDeleteDuplicates, SkipAndKeepDuplicates and FileDuplicates decide what
    /// happens to a duplicate MessageId. Cancel stops the whole queue.
    /// </summary>
    public enum EmailFilerMode {
        /// <summary>
        /// Default = Ignore Email Items with the same MessageId
        /// </summary>
        Default = 0,
        /// <summary>
        /// Cancel all remaining jobs that are in the queue
        /// </summary>
        Cancel = 1,
        /// <summary>
        /// Skip email items that contain the same MessageId and delete the duplicate email item
        /// </summary>
        SkipAndDeleteDuplicates = 2,
        /// <summary>
        /// Skip email items that contain the same MessageId and leave the duplicate email in the email box
        /// </summary>
        SkipAndKeepDuplicates = 3,
        /// <summary>
        /// Email items that contain the same MessageId will be filed
        /// </summary>
        FileDuplicates = 4,
    }

    #endregion // EmailFilerMode

    #region FileNameDisplayStyle

    /// <summary>
    /// FileNameOnly is 0, so an unset style shows the file name only.
    /// </summary>
    public enum FileNameDisplayStyle {
        FileNameOnly = 0,
        RelativePath = 1,
        FullPath = 2,
    }

    #endregion
    #endregion // Enums
}
