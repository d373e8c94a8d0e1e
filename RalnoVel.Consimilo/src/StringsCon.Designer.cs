namespace RalnoVel.Consimilo
{
    /// <summary>
    /// The strings of Consimilo (StringsCon.resx).
    /// </summary>
    public class StringsCon
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal StringsCon() { }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("RalnoVel.Consimilo.StringsCon", typeof(StringsCon).Assembly);

        public static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        /// <summary>Added</summary>
        public static string Added => ResourceManager.GetString("Added", resourceCulture);

        /// <summary>Change</summary>
        public static string Change => ResourceManager.GetString("Change", resourceCulture);

        /// <summary>Changes</summary>
        public static string Changes => ResourceManager.GetString("Changes", resourceCulture);

        /// <summary>Comparing files...</summary>
        public static string ComparingFiles => ResourceManager.GetString("ComparingFiles", resourceCulture);

        /// <summary>{0} has no columns.</summary>
        public static string CsvHasNoColumns => ResourceManager.GetString("CsvHasNoColumns", resourceCulture);

        /// <summary>File</summary>
        public static string File => ResourceManager.GetString("File", resourceCulture);

        /// <summary>File 1</summary>
        public static string File1 => ResourceManager.GetString("File1", resourceCulture);

        /// <summary>File 2</summary>
        public static string File2 => ResourceManager.GetString("File2", resourceCulture);

        /// <summary>Both files have rows that share the same id. The rows are listed on the conflicts tabs; only the first row of each id is compared.</summary>
        public static string IdConflictBothFilesText => ResourceManager.GetString("IdConflictBothFilesText", resourceCulture);

        /// <summary>Id conflict</summary>
        public static string IdConflictCaption => ResourceManager.GetString("IdConflictCaption", resourceCulture);

        /// <summary>The {0} has rows that share the same id. The rows are listed on its conflicts tab; only the first row of each id is compared.</summary>
        public static string IdConflictOneFileText => ResourceManager.GetString("IdConflictOneFileText", resourceCulture);

        /// <summary>Line</summary>
        public static string Line => ResourceManager.GetString("Line", resourceCulture);

        /// <summary>The changes have been saved. Open the CSV file now?</summary>
        public static string OpenCsvText => ResourceManager.GetString("OpenCsvText", resourceCulture);

        /// <summary>Parsing CSV data...</summary>
        public static string ParsingCsvData => ResourceManager.GetString("ParsingCsvData", resourceCulture);

        /// <summary>Reading file...</summary>
        public static string ReadingFile => ResourceManager.GetString("ReadingFile", resourceCulture);

        /// <summary>Removed</summary>
        public static string Removed => ResourceManager.GetString("Removed", resourceCulture);

        /// <summary>Revised</summary>
        public static string Revised => ResourceManager.GetString("Revised", resourceCulture);
    }
}
