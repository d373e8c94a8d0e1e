namespace Dravidor.Windows
{
    /// <summary>
    /// The strings of Dravidor.Windows (StringsWin.resx).
    /// </summary>
    public class StringsWin
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal StringsWin() { }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("Dravidor.Windows.StringsWin", typeof(StringsWin).Assembly);

        public static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        /// <summary>Cancel</summary>
        public static string Cancel => ResourceManager.GetString("Cancel", resourceCulture);

        /// <summary>Check for updates</summary>
        public static string CheckForUpdatesCaption => ResourceManager.GetString("CheckForUpdatesCaption", resourceCulture);

        /// <summary>Clear filter from</summary>
        public static string ClearFilterFrom => ResourceManager.GetString("ClearFilterFrom", resourceCulture);

        /// <summary>Clear highlighted items</summary>
        public static string ClearHighlightedItem => ResourceManager.GetString("ClearHighlightedItem", resourceCulture);

        /// <summary>Click for more options</summary>
        public static string ClickForMoreOptions => ResourceManager.GetString("ClickForMoreOptions", resourceCulture);

        /// <summary>Close</summary>
        public static string Close => ResourceManager.GetString("Close", resourceCulture);

        /// <summary>Close web browser preview</summary>
        public static string CloseWebBrowserPreview => ResourceManager.GetString("CloseWebBrowserPreview", resourceCulture);

        /// <summary>Collapse all</summary>
        public static string CollapseAll => ResourceManager.GetString("CollapseAll", resourceCulture);

        /// <summary>Confirm delete</summary>
        public static string ConfirmDeleteCaption => ResourceManager.GetString("ConfirmDeleteCaption", resourceCulture);

        /// <summary>Delete {0}?</summary>
        public static string ConfirmDeleteX => ResourceManager.GetString("ConfirmDeleteX", resourceCulture);

        /// <summary>Delete the {0} selected items?</summary>
        public static string ConfirmDeleteXItems => ResourceManager.GetString("ConfirmDeleteXItems", resourceCulture);

        /// <summary>Delete the {0} "{1}"?</summary>
        public static string ConfirmDeleteXY => ResourceManager.GetString("ConfirmDeleteXY", resourceCulture);

        /// <summary>Choose No to {0} only "{1}".</summary>
        public static string ConfirmMultipleItemsSingleX => ResourceManager.GetString("ConfirmMultipleItemsSingleX", resourceCulture);

        /// <summary>{0} all {1} selected {2}?</summary>
        public static string ConfirmMultipleItemsX => ResourceManager.GetString("ConfirmMultipleItemsX", resourceCulture);

        /// <summary>Connecting</summary>
        public static string Connecting => ResourceManager.GetString("Connecting", resourceCulture);

        /// <summary>Connection failed</summary>
        public static string ConnectionFailedCaption => ResourceManager.GetString("ConnectionFailedCaption", resourceCulture);

        /// <summary>The connection could not be made.</summary>
        public static string ConnectionFailedText => ResourceManager.GetString("ConnectionFailedText", resourceCulture);

        /// <summary>Connection successful</summary>
        public static string ConnectionSuccessfulCaption => ResourceManager.GetString("ConnectionSuccessfulCaption", resourceCulture);

        /// <summary>The connection was made successfully.</summary>
        public static string ConnectionSuccessfulText => ResourceManager.GetString("ConnectionSuccessfulText", resourceCulture);

        /// <summary>Copy {0} to selected items</summary>
        public static string Copy0ToSelectedItems => ResourceManager.GetString("Copy0ToSelectedItems", resourceCulture);

        /// <summary>The {0} could not be created.</summary>
        public static string CreateFailedX => ResourceManager.GetString("CreateFailedX", resourceCulture);

        /// <summary>CSV files (*.csv)|*.csv|All files (*.*)|*.*</summary>
        public static string CsvFilter => ResourceManager.GetString("CsvFilter", resourceCulture);

        /// <summary>Date filters</summary>
        public static string DateFilters => ResourceManager.GetString("DateFilters", resourceCulture);

        /// <summary>The {0} could not be deleted.</summary>
        public static string DeleteFailedX => ResourceManager.GetString("DeleteFailedX", resourceCulture);

        /// <summary>Do this for all items</summary>
        public static string DoThisForAllItems => ResourceManager.GetString("DoThisForAllItems", resourceCulture);

        /// <summary>Downloading a new version of {0}</summary>
        public static string DownloadingANewVersionOfX => ResourceManager.GetString("DownloadingANewVersionOfX", resourceCulture);

        /// <summary>Downloading new version</summary>
        public static string DownloadingNewVersion => ResourceManager.GetString("DownloadingNewVersion", resourceCulture);

        /// <summary>Expand all</summary>
        public static string ExpandAll => ResourceManager.GetString("ExpandAll", resourceCulture);

        /// <summary>The file "{0}" could not be found.</summary>
        public static string File0CouldNotBeFound => ResourceManager.GetString("File0CouldNotBeFound", resourceCulture);

        /// <summary>File not found</summary>
        public static string FileNotFoundCaption => ResourceManager.GetString("FileNotFoundCaption", resourceCulture);

        /// <summary>File type icon</summary>
        public static string FileTypeIcon => ResourceManager.GetString("FileTypeIcon", resourceCulture);

        /// <summary>Finish</summary>
        public static string Finish => ResourceManager.GetString("Finish", resourceCulture);

        /// <summary>Frozen</summary>
        public static string Frozen => ResourceManager.GetString("Frozen", resourceCulture);

        /// <summary>Hide details</summary>
        public static string HideDetails => ResourceManager.GetString("HideDetails", resourceCulture);

        /// <summary>Highlight all items</summary>
        public static string HighlightAllItems => ResourceManager.GetString("HighlightAllItems", resourceCulture);

        /// <summary>1 item displayed</summary>
        public static string ItemDisplayed1 => ResourceManager.GetString("ItemDisplayed1", resourceCulture);

        /// <summary>1 item selected</summary>
        public static string ItemSelected1 => ResourceManager.GetString("ItemSelected1", resourceCulture);

        /// <summary>{0} items displayed</summary>
        public static string ItemsDisplayedX => ResourceManager.GetString("ItemsDisplayedX", resourceCulture);

        /// <summary>{0} items selected</summary>
        public static string ItemsSelectedX => ResourceManager.GetString("ItemsSelectedX", resourceCulture);

        /// <summary>The {0} could not be loaded.</summary>
        public static string LoadFailedX => ResourceManager.GetString("LoadFailedX", resourceCulture);

        /// <summary>Loading</summary>
        public static string Loading => ResourceManager.GetString("Loading", resourceCulture);

        /// <summary>Move down</summary>
        public static string MoveDown => ResourceManager.GetString("MoveDown", resourceCulture);

        /// <summary>Move up</summary>
        public static string MoveUp => ResourceManager.GetString("MoveUp", resourceCulture);

        /// <summary>Next</summary>
        public static string Next => ResourceManager.GetString("Next", resourceCulture);

        /// <summary>No date</summary>
        public static string NoDate => ResourceManager.GetString("NoDate", resourceCulture);

        /// <summary>No preview available</summary>
        public static string NoPreviewAvailable => ResourceManager.GetString("NoPreviewAvailable", resourceCulture);

        /// <summary>node</summary>
        public static string Node => ResourceManager.GetString("Node", resourceCulture);

        /// <summary>Open</summary>
        public static string Open => ResourceManager.GetString("Open", resourceCulture);

        /// <summary>Open file location</summary>
        public static string OpenFileLocation => ResourceManager.GetString("OpenFileLocation", resourceCulture);

        /// <summary>The preview could not be generated.</summary>
        public static string PreviewCouldNotBeGenerated => ResourceManager.GetString("PreviewCouldNotBeGenerated", resourceCulture);

        /// <summary>Preview with web browser</summary>
        public static string PreviewWithWebBrowser => ResourceManager.GetString("PreviewWithWebBrowser", resourceCulture);

        /// <summary>Print</summary>
        public static string Print => ResourceManager.GetString("Print", resourceCulture);

        /// <summary>The {0} could not be processed.</summary>
        public static string ProcessFailedX => ResourceManager.GetString("ProcessFailedX", resourceCulture);

        /// <summary>Retry</summary>
        public static string Retry => ResourceManager.GetString("Retry", resourceCulture);

        /// <summary>Root</summary>
        public static string Root => ResourceManager.GetString("Root", resourceCulture);

        /// <summary>Save as</summary>
        public static string SaveAs => ResourceManager.GetString("SaveAs", resourceCulture);

        /// <summary>Save As</summary>
        public static string SaveAsCaption => ResourceManager.GetString("SaveAsCaption", resourceCulture);

        /// <summary>The {0} could not be saved.</summary>
        public static string SaveFailedX => ResourceManager.GetString("SaveFailedX", resourceCulture);

        /// <summary>Scale preview</summary>
        public static string ScalePreview => ResourceManager.GetString("ScalePreview", resourceCulture);

        /// <summary>Select all</summary>
        public static string SelectAll => ResourceManager.GetString("SelectAll", resourceCulture);

        /// <summary>Select file</summary>
        public static string SelectFile => ResourceManager.GetString("SelectFile", resourceCulture);

        /// <summary>Select folder</summary>
        public static string SelectFolder => ResourceManager.GetString("SelectFolder", resourceCulture);

        /// <summary>Select highlighted items</summary>
        public static string SelectHighlightedItem => ResourceManager.GetString("SelectHighlightedItem", resourceCulture);

        /// <summary>Show details</summary>
        public static string ShowDetails => ResourceManager.GetString("ShowDetails", resourceCulture);

        /// <summary>Show selected items only</summary>
        public static string ShowSelectedItemsOnly => ResourceManager.GetString("ShowSelectedItemsOnly", resourceCulture);

        /// <summary>Sort A to Z</summary>
        public static string SortAtoZ => ResourceManager.GetString("SortAtoZ", resourceCulture);

        /// <summary>Sort largest to smallest</summary>
        public static string SortLargestToSmallest => ResourceManager.GetString("SortLargestToSmallest", resourceCulture);

        /// <summary>A column with automatic sort mode cannot be sorted here.</summary>
        public static string SortModeAutomaticExceptionText => ResourceManager.GetString("SortModeAutomaticExceptionText", resourceCulture);

        /// <summary>Sort newest to oldest</summary>
        public static string SortNewestToOldest => ResourceManager.GetString("SortNewestToOldest", resourceCulture);

        /// <summary>Sort oldest to newest</summary>
        public static string SortOldestToNewest => ResourceManager.GetString("SortOldestToNewest", resourceCulture);

        /// <summary>Sort smallest to largest</summary>
        public static string SortSmallestToLargest => ResourceManager.GetString("SortSmallestToLargest", resourceCulture);

        /// <summary>Sort Z to A</summary>
        public static string SortZtoA => ResourceManager.GetString("SortZtoA", resourceCulture);

        /// <summary>Start Page</summary>
        public static string StartPage => ResourceManager.GetString("StartPage", resourceCulture);

        /// <summary>Switch preview</summary>
        public static string SwitchPreview => ResourceManager.GetString("SwitchPreview", resourceCulture);

        /// <summary>An unexpected error occurred.</summary>
        public static string UnexpectedError => ResourceManager.GetString("UnexpectedError", resourceCulture);

        /// <summary>Edit</summary>
        public static string Edit => ResourceManager.GetString("Edit", resourceCulture);

        /// <summary>Delete</summary>
        public static string Delete => ResourceManager.GetString("Delete", resourceCulture);
    }
}
