/*
 * Keeps the Windows UI's user options as a CSLA business object saved to an XML config file in the
 * user's application data folder. A lazily fetched static instance backs static helpers that
 * return fixed fallbacks when loading or reading fails. Fetching reads the single row of a
 * DsSettings dataset into private backing fields, first copying a machine-wide file into the user
 * folder if the user has none. Saving copies those fields back into the same row and rewrites the
 * whole file. The three days-to-keep-in-recent-list values bypass the row and go through the
 * SettingsRecent* helpers instead.
 */
using System;
using System.Threading.Tasks;
using System.Drawing;
using Csla;
using Dravidor.Windows.Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows.Docking;
using System.IO;

namespace RalnoVel.TelriRex.WindowsUI.Properties
{
   [Serializable()]
   public class UISettings : CtBusinessBase<UISettings>
   {

      #region Static - Providers

      /// <summary>
      /// Shared cache for Instance, InvalidateCache and SaveAsync; null means the next Instance
      /// read fetches from disk again.
      /// </summary>
      private static UISettings s_instance;
      public static UISettings Instance
      {
         get
         {
            if (s_instance == null)
               s_instance = GetUISettings();
            return s_instance;
         }
      }

      /// <summary>
      /// Only clears the cache; nothing is reloaded until Instance is next read.
      /// </summary>
      public static void InvalidateCache()
      {
         s_instance = null;
      }

      /// <summary>
      /// Calls GetUISettings directly rather than Instance, so every call fetches from disk and
      /// leaves the cache alone; any exception, including one from GetColour, yields
      /// SystemColors.Control.
      /// </summary>
      public static Color TryGetThemeColour()
      {
         try
         {
            var settings = GetUISettings();
            return settings.ThemeColour.GetColour();
         }
         catch
         {
            return SystemColors.Control;
         }
      }

      /// <summary>
      /// Reading Instance may trigger the first fetch; if that throws, true is returned, matching
      /// the backing field's initial value.
      /// </summary>
      public static bool TryGetShowStartPageOnStartup()
      {
         try
         {
            return Instance.ShowStartPageOnStartup;
         }
         catch
         {
            return true;
         }
      }

      /// <summary>
      /// Same fallback pattern as TryGetShowStartPageOnStartup, with true as the default.
      /// </summary>
      public static bool TryGetPromptToImportDocumentData()
      {
         try
         {
            return Instance.PromptToImportDocumentData;
         }
         catch
         {
            return true;
         }
      }

      /// <summary>
      /// Builds a file-dialog filter string of description|pattern pairs joined by '|'.
      /// User-defined filters come first, followed by a '|' only when they are non-empty, then the
      /// fixed list. For example, if ToFileFilter returns "Specs|*.spec", the result starts
      /// "Specs|*.spec|All files (*.*)|*.*|Comma-separated values...". Any exception reduces it to
      /// the single all-files pair.
      /// </summary>
      public static string DocumentFileFilter
      {
         get
         {
            try
            {
               string file_filter = string.Empty;
               var document_file_filters = Instance.DocumentFileFilters;

               var file_filters = document_file_filters.ToFileFilter();
               if (!string.IsNullOrEmpty(file_filters))
                  file_filter = file_filters + "|";

               file_filter += "All files (*.*)|*.*" + "|" +
                  "Comma-separated values (*.csv)|*.csv" + "|" +
                  "Drawings (*.dwg)|*.dwg" + "|" +
                  "Excel workbooks (*.xlsx)|*.xlsx" + "|" +
                  "Image files|*.bmp;*.dib;*.msp;*.tif;*.tiff;*.jpg;*.jpeg;*.png;*.mac;*.pct" + "|" +
                  "PDF (*.pdf)|*.pdf" + "|" +
                  "Word documents (*.docx)|*.docx";

               return file_filter;
            }
            catch
            {
               return "All files (*.*)|*.*";
            }
         }
      }

      #endregion

      #region Properties

      /// <summary>
      /// Each option follows one pattern: a registered PropertyInfo, a private backing field whose
      /// initialiser is the default when no file exists, and accessors that go through CSLA
      /// GetProperty/SetProperty. DataPortal_Fetch and WriteXml read and write the backing fields
      /// directly.
      /// </summary>
      public static readonly PropertyInfo<bool> ShowStartPageOnStartupProperty = RP<bool>(p => p.ShowStartPageOnStartup, StringsCtw.ShowStartPageOnStartup);
      private bool m_showStartPageOnStartup = true;
      public bool ShowStartPageOnStartup
      {
         get { return GetProperty(ShowStartPageOnStartupProperty, m_showStartPageOnStartup); }
         set { SetProperty(ShowStartPageOnStartupProperty, ref m_showStartPageOnStartup, value); }
      }

      public static readonly PropertyInfo<bool> ShowCategoryInDocumentCollectionTabNameProperty = RP<bool>(p => p.ShowCategoryInCollectionTabName, StringsCtw.ShowCategoryInCollectionTabName);
      private bool m_showCategoryInCollectionTabName = false;
      public bool ShowCategoryInCollectionTabName
      {
         get { return GetProperty(ShowCategoryInDocumentCollectionTabNameProperty, m_showCategoryInCollectionTabName); }
         set { SetProperty(ShowCategoryInDocumentCollectionTabNameProperty, ref m_showCategoryInCollectionTabName, value); }
      }

      public static readonly PropertyInfo<bool> PromptToImportDocumentDataProperty = RP<bool>(p => p.PromptToImportDocumentData, StringsCtw.PromptToImportDocumentData);
      private bool m_promptToImportDocumentData = true;
      public bool PromptToImportDocumentData
      {
         get { return GetProperty(PromptToImportDocumentDataProperty, m_promptToImportDocumentData); }
         set { SetProperty(PromptToImportDocumentDataProperty, ref m_promptToImportDocumentData, value); }
      }

      public static readonly PropertyInfo<bool> OpenDocumentFileOnDoubleClickProperty = RP<bool>(p => p.OpenDocumentFileOnDoubleClick, StringsCtw.OpenDocumentFilesOnDoubleClick);
      private bool m_openDocumentFileOnDoubleClick = true;
      public bool OpenDocumentFileOnDoubleClick
      {
         get { return GetProperty(OpenDocumentFileOnDoubleClickProperty, m_openDocumentFileOnDoubleClick); }
         set { SetProperty(OpenDocumentFileOnDoubleClickProperty, ref m_openDocumentFileOnDoubleClick, value); }
      }

      public static readonly PropertyInfo<bool> OpenDocumentPdfIfExistsProperty = RP<bool>(p => p.OpenDocumentPdfIfExists);
      private bool m_openDocumentPdfIfExists = true;
      public bool OpenDocumentPdfIfExists
      {
         get { return GetProperty(OpenDocumentPdfIfExistsProperty, m_openDocumentPdfIfExists); }
         set { SetProperty(OpenDocumentPdfIfExistsProperty, ref m_openDocumentPdfIfExists, value); }
      }

      public static readonly PropertyInfo<bool> OpenDrawingFileOnDoubleClickProperty = RP<bool>(p => p.OpenDrawingFileOnDoubleClick, StringsCtw.OpenDrawingFilesOnDoubleClick);
      private bool m_openDrawingFileOnDoubleClick = true;
      public bool OpenDrawingFileOnDoubleClick
      {
         get { return GetProperty(OpenDrawingFileOnDoubleClickProperty, m_openDrawingFileOnDoubleClick); }
         set { SetProperty(OpenDrawingFileOnDoubleClickProperty, ref m_openDrawingFileOnDoubleClick, value); }
      }

      public static readonly PropertyInfo<bool> OpenDrawingPdfIfExistsProperty = RP<bool>(p => p.OpenDrawingPdfIfExists);
      private bool m_openDrawingPdfIfExists = true;
      public bool OpenDrawingPdfIfExists
      {
         get { return GetProperty(OpenDrawingPdfIfExistsProperty, m_openDrawingPdfIfExists); }
         set { SetProperty(OpenDrawingPdfIfExistsProperty, ref m_openDrawingPdfIfExists, value); }
      }

      public static readonly PropertyInfo<bool> OpenModelFileOnDoubleClickProperty = RP<bool>(p => p.OpenModelFileOnDoubleClick, StringsCtw.OpenModelFilesOnDoubleClick);
      private bool m_openModelFileOnDoubleClick = true;
      public bool OpenModelFileOnDoubleClick
      {
         get { return GetProperty(OpenModelFileOnDoubleClickProperty, m_openModelFileOnDoubleClick); }
         set { SetProperty(OpenModelFileOnDoubleClickProperty, ref m_openModelFileOnDoubleClick, value); }
      }

      /// <summary>
      /// Persisted in the XML row as an int, cast in both directions in DataPortal_Fetch and
      /// WriteXml.
      /// </summary>
      public static readonly PropertyInfo<DockPanelTheme> ThemeColourProperty = RP<DockPanelTheme>(p => p.ThemeColour, StringsCtw.ThemeColour);
      private DockPanelTheme m_themeColour = DockPanelTheme.Office2003;
      public DockPanelTheme ThemeColour
      {
         get { return GetProperty(ThemeColourProperty, m_themeColour); }
         set { SetProperty(ThemeColourProperty, ref m_themeColour, value); }
      }

      public static readonly PropertyInfo<string> AutoCADCommandLineSwitchesProperty = RP<string>(p => p.AutoCADCommandLineSwitches, RalnoVel.TelriRex.Business.StringsCtb.AutoCADCommandLineSwitches);
      private string m_autoCADCommandLineSwitches = string.Empty;
      public string AutoCADCommandLineSwitches
      {
         get { return GetProperty(AutoCADCommandLineSwitchesProperty, m_autoCADCommandLineSwitches); }
         set { SetProperty(AutoCADCommandLineSwitchesProperty, ref m_autoCADCommandLineSwitches, value); }
      }

      /// <summary>
      /// Points the static cache at the object the base save returns, so later Instance reads see
      /// the saved values rather than the object that save was called on.
      /// </summary>
      protected override async Task<UISettings> SaveAsync(bool forceUpdate, object userState, bool isSync)
      {
         var instance = await base.SaveAsync(forceUpdate, userState, isSync);
         s_instance = instance;
         return instance;
      }

      /// <summary>
      /// Lazy-loaded child with no backing field; its value lives only in the FieldManager. If
      /// fetch did not load one, the first read of the getter creates an empty collection, and
      /// WriteXml saves the collection only once that field exists.
      /// </summary>
      public static readonly PropertyInfo<DocumentFileFilters> DocumentFileFiltersProperty = RegisterProperty<DocumentFileFilters>(p => p.DocumentFileFilters, RalnoVel.TelriRex.Business.StringsCtb.DocumentFileFilters, RelationshipTypes.LazyLoad);
      public DocumentFileFilters DocumentFileFilters
      {
         get
         {
            if (!FieldManager.FieldExists(DocumentFileFiltersProperty))
               LoadProperty(DocumentFileFiltersProperty, DocumentFileFilters.NewDocumentFileFilters());
            return GetProperty(DocumentFileFiltersProperty);
         }
      }

      #region DaysToKeepInRecentList

      /// <summary>
      /// The initial 30 only holds until DataPortal_Fetch replaces it with the value from
      /// SettingsRecentProject.
      /// </summary>
      private int m_projectDaysToKeepInRecentList = 30;
      public static readonly PropertyInfo<int> ProjectDaysToKeepInRecentListProperty = RP<int>(p => p.ProjectDaysToKeepInRecentList, StringsCtw.ProjectDaysToKeepInRecentList);
      public int ProjectDaysToKeepInRecentList
      {
         get { return GetProperty(ProjectDaysToKeepInRecentListProperty, m_projectDaysToKeepInRecentList); }
         set { SetProperty(ProjectDaysToKeepInRecentListProperty, ref m_projectDaysToKeepInRecentList, value); }
      }

      /// <summary>
      /// Drops the cached recent-document-collection settings and rereads only that one value into
      /// its backing field, bypassing SetProperty. A failure is logged through Dump and the
      /// previous value is kept.
      /// </summary>
      public void TryReloadDaysToKeepInRecentLists()
      {
         try
         {
            SettingsRecentDocumentCollection.InvalidateInstance();
            m_documentCollectionDaysToKeepInRecentList = SettingsRecentDocumentCollection.TryGetDaysToKeepInRecentList();
         }
         catch (Exception ex)
         {
            ex.Dump();
         }
      }

      private int m_documentCollectionDaysToKeepInRecentList = 30;
      public static readonly PropertyInfo<int> DocumentCollectionDaysToKeepInRecentListProperty = RP<int>(p => p.DocumentCollectionDaysToKeepInRecentList, StringsCtw.DocumentCollectionDaysToKeepInRecentList);
      public int DocumentCollectionDaysToKeepInRecentList
      {
         get { return GetProperty(DocumentCollectionDaysToKeepInRecentListProperty, m_documentCollectionDaysToKeepInRecentList); }
         set { SetProperty(DocumentCollectionDaysToKeepInRecentListProperty, ref m_documentCollectionDaysToKeepInRecentList, value); }
      }

      private int m_emailBoxDaysToKeepInRecentList = 30;
      public static readonly PropertyInfo<int> EmailBoxDaysToKeepInRecentListProperty = RP<int>(p => p.EmailBoxDaysToKeepInRecentList, StringsCtw.EmailBoxDaysToKeepInRecentList);
      public int EmailBoxDaysToKeepInRecentList
      {
         get { return GetProperty(EmailBoxDaysToKeepInRecentListProperty, m_emailBoxDaysToKeepInRecentList); }
         set { SetProperty(EmailBoxDaysToKeepInRecentListProperty, ref m_emailBoxDaysToKeepInRecentList, value); }
      }

      #endregion

      #endregion

      #region Factory Methods

      /// <summary>
      /// DataPortal.Fetch runs DataPortal_Fetch below, which is marked RunLocal so it runs in the
      /// client process.
      /// </summary>
      public static UISettings GetUISettings()
      {
         return DataPortal.Fetch<UISettings>();
      }

      #endregion

      #region Data Access

      /// <summary>
      /// Both are set only by DataPortal_Fetch and reused by WriteXml, so a save expects an object
      /// that was fetched first.
      /// </summary>
      DsSettings m_dsSettings;
      string m_path;

      /// <summary>
      /// Treats the Settings table as holding one row. It returns the first row, or adds and
      /// returns a new one when the table is empty, such as after reading a file with no rows.
      /// </summary>
      DsSettings.SettingsRow Row
      {
         get
         {
            var settings_table = m_dsSettings.Settings;
            var rows = settings_table.Rows;
            if (rows.Count > 0)
               return (DsSettings.SettingsRow)rows[0];
            else
            {
               var row = settings_table.NewSettingsRow();
               settings_table.AddSettingsRow(row);
               return row;
            }
         }
      }

      [RunLocal]
      private void DataPortal_Fetch()
      {
         m_dsSettings = new DsSettings();
         var xml_file_only = "RalnoVel.TelriRex.WindowsUI.config";
         var applicationDataPublisherPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
         applicationDataPublisherPath = Path.Combine(applicationDataPublisherPath, @"TeldaLin Software\TelriRex");
         m_path = Path.Combine(applicationDataPublisherPath, xml_file_only);

         try
         {
            // When the user has no file but a machine-wide copy exists under common application
            // data, that copy is placed in the user folder, creating the folder first, and read
            // below like any user file.
            if (!File.Exists(m_path))
            {
               var commonApplicationDataPublisherPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
               commonApplicationDataPublisherPath = Path.Combine(commonApplicationDataPublisherPath, @"TeldaLin Software\TelriRex");
               var temp_path = Path.Combine(commonApplicationDataPublisherPath, xml_file_only);
               if (File.Exists(temp_path))
               {
                  Directory.CreateDirectory(applicationDataPublisherPath);
                  File.Copy(temp_path, m_path);
               }
            }

            // With no file at all, the backing fields keep their initialisers and only the
            // business rules are run.
            if (File.Exists(m_path))
            {
               m_dsSettings.ReadXml(m_path);
               var row = Row;

               m_showStartPageOnStartup = row.ShowStartPageOnStartup;
               m_promptToImportDocumentData = row.PromptToImportDocumentData;
               m_showCategoryInCollectionTabName = row.ShowCategoryInCollectionTabName;

               m_openDocumentFileOnDoubleClick = row.OpenDocumentFileOnDoubleClick;
               m_openDocumentPdfIfExists = row.OpenDocumentPdfIfExists;

               m_openDrawingFileOnDoubleClick = row.OpenDrawingFileOnDoubleClick;
               m_openDrawingPdfIfExists = row.OpenDrawingPdfIfExists;

               m_openModelFileOnDoubleClick = row.OpenModelFileOnDoubleClick;

               m_themeColour = (DockPanelTheme)row.ThemeColour;

               m_autoCADCommandLineSwitches = row.AutoCADCommandLineSwitches;

               // An empty column means no filters were stored; the property is then left unloaded,
               // so the getter creates an empty collection when first read.
               if (Row.DocumentFileFilters != string.Empty)
               {
                  var document_file_filters = DocumentFileFilters.GetDocumentFileFilters(Row.DocumentFileFilters);
                  LoadProperty(DocumentFileFiltersProperty, document_file_filters);
               }
            }
            else
               BusinessRules.CheckRules();
         }
         catch (Exception ex)
         {
            ex.Dump();
            try
            {
               File.Delete(m_path);
            }
            catch { }
            BusinessRules.CheckRules();
         }

         // Runs after the try/catch, so the recent-list day counts are always taken from their
         // helpers, whatever happened with the XML file.
         m_projectDaysToKeepInRecentList = SettingsRecentProject.TryGetDaysToKeepInRecentList();
         m_documentCollectionDaysToKeepInRecentList = SettingsRecentDocumentCollection.TryGetDaysToKeepInRecentList();
         m_emailBoxDaysToKeepInRecentList = SettingsRecentEmailBox.TryGetDaysToKeepInRecentList();
      }

      /// <summary>
      /// Insert and update both call WriteXml, so saving a new object and saving an existing one
      /// write the file the same way.
      /// </summary>
      protected override void DataPortal_Insert()
      {
         WriteXml();
      }

      protected override void DataPortal_Update()
      {
         WriteXml();
      }

      private void WriteXml()
      {
         // Pushes the day counts to their helpers before touching the row; they are never written
         // to the XML file.
         SettingsRecentProject.TrySetDaysToKeepInRecentList(m_projectDaysToKeepInRecentList);
         SettingsRecentDocumentCollection.TrySetDaysToKeepInRecentList(m_documentCollectionDaysToKeepInRecentList);
         SettingsRecentEmailBox.TrySetDaysToKeepInRecentList(m_emailBoxDaysToKeepInRecentList);

         var row = Row;

         // Creates the folder here because a fetch that found no file never created it.
         var path = Path.GetDirectoryName(m_path);
         Directory.CreateDirectory(path);

         row.ShowStartPageOnStartup = m_showStartPageOnStartup;
         row.PromptToImportDocumentData = m_promptToImportDocumentData;
         row.ShowCategoryInCollectionTabName = m_showCategoryInCollectionTabName;

         row.OpenDocumentFileOnDoubleClick = m_openDocumentFileOnDoubleClick;
         row.OpenDocumentPdfIfExists = m_openDocumentPdfIfExists;

         row.OpenDrawingFileOnDoubleClick = m_openDrawingFileOnDoubleClick;
         row.OpenDrawingPdfIfExists = m_openDrawingPdfIfExists;

         row.OpenModelFileOnDoubleClick = m_openModelFileOnDoubleClick;

         row.ThemeColour = (int)m_themeColour;

         row.AutoCADCommandLineSwitches = m_autoCADCommandLineSwitches;

         // Saves the filter collection only if it was loaded or read. It is first updated as a
         // child through the data portal and then stored as comma-separated values; otherwise the
         // row keeps the text read from the file.
         if (FieldManager.FieldExists(DocumentFileFiltersProperty))
         {
            DataPortal.UpdateChild(ReadProperty(DocumentFileFiltersProperty));
            row.DocumentFileFilters = DocumentFileFilters.ToCommaSeparatedValues();
         }

         // Writes the whole dataset over the file at m_path, replacing its previous contents.
         m_dsSettings.WriteXml(m_path);
      }

      protected override string FriendlyNameSingular => StringsBiz.Options;

      protected override string FriendlyNamePlural => StringsBiz.Options;

      #endregion

   }

}
