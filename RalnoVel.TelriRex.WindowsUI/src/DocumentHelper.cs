/*
 * Runs the desktop document workflows: importing files into a document collection, reading CSV or
 * Excel data files, search-and-replace prompts, file audits, copying files and moving documents
 * between collections. Imports run as a chain of stages. AddDocumentsAsync filters candidate paths
 * and opens the importer form without blocking. Its close handler resolves clashes with files
 * already at the destination and starts a DocumentParser on a background-worker form. The parser's
 * completion handler deletes temporary files and opens either a single-document editor or the bulk
 * add form. Audit and move follow the same pattern: a worker is shown in a FormBackgroundWorker
 * and a completion handler reports the results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using Csla.Rules;

using Keyoti.RapidSpell;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.Reports;
using RalnoVel.TelriRex.WindowsUI.Properties;

using Dravidor.Business;
using Dravidor.Data;
using Dravidor.Office;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using System.Collections;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Holds no state of its own; every event handler here detaches itself or disposes its form, so
    /// forms and workers are not kept alive by static subscriptions.
    /// </summary>
    public static class DocumentHelper
    {
        #region Add Document Files

        /// <summary>
        /// Filters the candidate paths against what the collection already holds, then shows the
        /// importer form modelessly and returns. The rest of the import runs from
        /// OnFormDocumentFilesImporterClosed. When filePaths is null, no filtering or no-files
        /// message happens and the form is opened with whatever NewFormDocumentFilesImporter
        /// supplies.
        /// </summary>
        internal static async Task AddDocumentsAsync(IDocumentCollection documentCollection, string category, bool showMessageIfNoNewFiles = true, bool isNewSingleDocument = false, string[] filePaths = null, FileNameMemoryStream[] fileNameMemoryStreams = null)
        {
            // The collection must implement IAuthorisationCanCreate. This cast sits outside the
            // try, so a collection that does not implement it throws here instead of showing an
            // error box.
            if (!((IAuthorisationCanCreate)documentCollection).CanCreate)
            {
                AuthorisationHelperUI.ShowNotAuthorisedToAddMessageBox(StringsCtb.NotAuthorisedAddDocuments, documentCollection);
                return;
            }
            
            try
            {
                // Loads every revision file already recorded for the collection; it serves both as
                // the already-imported set and as the source of application-type revisions for the
                // PDF check.
                DocumentRevisionFileList documentRevisionFileList = await DocumentRevisionFileList.GetListAsync(documentCollection.Id);
                Dictionary<string, DocumentRevisionFileInfo> mapDocumentRevisionFiles = new Dictionary<string, DocumentRevisionFileInfo>();
                Dictionary<Guid, RalnoVel.TelriRex.DocumentManagement.Document> mapApplicationDocuments = new Dictionary<Guid, RalnoVel.TelriRex.DocumentManagement.Document>();
                Boolean isApplicationDocumentsLoaded = false;

                // Keys are upper-cased paths, so the lookup is case-insensitive; when two
                // revisions share a path the later one overwrites the earlier, which is harmless
                // because only the key's presence is tested.
                foreach (DocumentRevisionFileInfo document in documentRevisionFileList)
                    mapDocumentRevisionFiles[document.FilePath.ToUpperInvariant()] = document;

                // Stays null if the editable collection cannot be loaded; the superseded-folder
                // filter is then skipped and files in that folder are offered for import.
                String supersededFolder = null;
                if(documentCollection is DocumentCollection)
                    supersededFolder = ((DocumentCollection)documentCollection).SupersededFolderPath.ToUpperInvariant();
                else
                {
                    try
                    {
                        // An IDocumentCollection that is not an editable DocumentCollection does
                        // not expose the superseded folder, so the editable object is fetched by
                        // id just to read that path.
                        DocumentCollection documentCollectionEdit = await DocumentCollection.GetDocumentCollectionAsync(documentCollection.Id);
                        supersededFolder = documentCollectionEdit.SupersededFolderPath.ToUpperInvariant();
                    }
                    catch (Exception ex)
                    {
                        ex.Dump();
                    }
                }

                List<string> list = new List<string>();
                if (filePaths != null)
                {
                    foreach (String file in filePaths)
                    {
                        String file2 = Path.GetFileNameWithoutExtension(file);
                        if (file2.StartsWith("~$"))
                            continue; // microsoft temp file for currently open document

                        // Upper-cased once so it can be matched against the upper-cased map keys
                        // and the upper-cased superseded folder prefix.
                        String fileToUpper = file.ToUpperInvariant();

                        // ignore already imported documents
                        if (mapDocumentRevisionFiles.ContainsKey(fileToUpper))
                            continue;

                        // ignore superseded documents
                        if (!string.IsNullOrEmpty(supersededFolder))
                        {
                            if (fileToUpper.StartsWith(supersededFolder))
                                continue;
                        }

                        // ignore application generated PDF files
                        // eg LZS (and RTF) generated PDF files
                        String extension = Path.GetExtension(file).ToLower();
                        // Only PDFs go through the expensive check below, which compares the file
                        // with the PDF path each application-type revision would generate.
                        if (extension.Equals(".pdf", StringComparison.CurrentCultureIgnoreCase))
                        {
                            Boolean isApplicationDocumentPdf = false;

                            // find the document revision that matches application type and file path
                            // not sure what to do if there are multiple matches - just accept first found
                            foreach (DocumentRevisionFileInfo documentRevisionFileInfo in documentRevisionFileList)
                            {
                                if (documentRevisionFileInfo.ApplicationType == (int)ApplicationType.None)
                                    continue;

                                // The application documents are fetched at most once per call, and
                                // only if a PDF is met and at least one revision has an
                                // application type, so imports with no such PDFs never make that
                                // round trip.
                                if (!isApplicationDocumentsLoaded)
                                {
                                    await LoadApplicationDocumentsAsync(documentRevisionFileList, mapApplicationDocuments);
                                    isApplicationDocumentsLoaded = true;
                                }

                                RalnoVel.TelriRex.DocumentManagement.Document document;
                                // A revision whose document was not returned by the lookup cannot
                                // produce a PDF path and is passed over.
                                if (!mapApplicationDocuments.TryGetValue(documentRevisionFileInfo.DocumentId, out document))
                                    continue;

                                String revisionFilePath = documentRevisionFileInfo.FilePath;
                                String revisionFolder = Path.GetDirectoryName(revisionFilePath);

                                DocumentRevision revision = document.Revisions.GetDocumentRevision(documentRevisionFileInfo.Id);
                                if (revision == null)
                                    continue;

                                // the path to the assumed application generated pdf file
                                String pdfFilePath = document.MakePdfFilePath(revisionFolder, revision.Code);
                                // Suppose a revision file is in folder F with revision code C.
                                // MakePdfFilePath(F, C) gives the expected PDF path, and an
                                // incoming PDF that equals it (ignoring case) is treated as
                                // generated output and not imported.
                                if (file.Equals(pdfFilePath, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // it is an application related document, break out of loop and 
                                    // do not import the document file into TelriRex
                                    isApplicationDocumentPdf = true;
                                    break;
                                }
                            }

                            if (isApplicationDocumentPdf)
                                continue;
                        }

                        // its ok, its not an app generated file that we need to ignore
                        list.Add(file);
                    }

                    // An empty result ends the import here, optionally with an information box.
                    // This differs from a null filePaths, which skips filtering and still opens
                    // the form.
                    if (list.Count == 0)
                    {
                        if (showMessageIfNoNewFiles)
                            ShowNoFilesMessage();

                        return;
                    }

                    filePaths = list.ToArray();
                }
            }
            catch (Exception add)
            {
                // Any failure while loading revision data or filtering paths is reported and stops
                // the import before a form opens.
                FormMessage.ShowError(add);
                return;
            }

            // NewFormDocumentFilesImporter returns null when the user cancels its single-file
            // picker; no form is shown then.
            FormDocumentFilesImporter form = NewFormDocumentFilesImporter(documentCollection, category, DateTime2.Now0, isNewSingleDocument, filePaths, fileNameMemoryStreams);
            if (form == null)
                return;

            // The form is modeless, so the import continues in the FormClosed handler and not
            // after Show returns.
            form.FormClosed += OnFormDocumentFilesImporterClosed;
            form.Show();
        }

        /// <summary>
        /// Shown when every candidate file was filtered out as already imported, superseded, a
        /// temporary file or a generated PDF.
        /// </summary>
        public static void ShowNoFilesMessage()
        {
            using (FormMessage formMessage = new FormMessage())
            {
                formMessage.Caption = StringsCtw.ImportDocumentNoFilesCaption;
                formMessage.InstructionText = StringsCtw.ImportDocumentNoFilesInstruction;
                formMessage.MessageText = StringsCtw.ImportDocumentNoFilesMessage;
                formMessage.IsOKVisible = true;
                formMessage.SetIconInformation();
                formMessage.ShowDialog();
            }
        }

        /// <summary>
        /// Fills mapApplicationDocuments with the full Document objects for every revision whose
        /// ApplicationType is not None. One batched GetDocumentsAsync call is used instead of one
        /// fetch per revision.
        /// </summary>
        private static async Task LoadApplicationDocumentsAsync(DocumentRevisionFileList documentRevisionFileList, Dictionary<Guid, RalnoVel.TelriRex.DocumentManagement.Document> mapApplicationDocuments)
        {
            GuidCollector documentIds = new GuidCollector();
            foreach (DocumentRevisionFileInfo documentRevision in documentRevisionFileList)
            {
                if (documentRevision.ApplicationType == (int)ApplicationType.None)
                    continue;

                documentIds.Add(documentRevision.DocumentId);
            }
            // Skips the fetch entirely when no revision has an application type, leaving the map
            // empty so every PDF lookup falls through.
            if (documentIds.Count == 0)
                return;

            RalnoVel.TelriRex.DocumentManagement.Documents documents = await RalnoVel.TelriRex.DocumentManagement.Documents.GetDocumentsAsync(documentIds.ToArray());
            foreach (RalnoVel.TelriRex.DocumentManagement.Document document in documents)
                mapApplicationDocuments[document.Id] = document;
        }

        /// <summary>
        /// Second stage of the modeless import. It detaches itself first, then ignores any close
        /// that is not an OK, and otherwise resolves destination clashes and starts parsing on a
        /// background-worker form.
        /// </summary>
        private static void OnFormDocumentFilesImporterClosed(object sender, FormClosedEventArgs e)
        {
            FormDocumentFilesImporter form = sender as FormDocumentFilesImporter;
            if (form == null)
                return;

            form.FormClosed -= OnFormDocumentFilesImporterClosed;

            if (form.DialogResult != DialogResult.OK)
                return;

            // Can remove files from the importer's list after asking the user about files that
            // already exist at the destination.
            DocumentParser parser = NewDocumentParser(form);
            if (parser == null)
                return;

            FormBackgroundWorker formBackgroundWorker = new FormBackgroundWorker(parser, StringsCtw.ParsingDocumentNumbersAndRevisionCodes);
            formBackgroundWorker.BackColor = UISettings.TryGetThemeColour();
            formBackgroundWorker.StartPosition = FormStartPosition.CenterScreen;
            // Subscribed after the worker form is built and before it is shown;
            // OnParserRunWorkerCompleted later unsubscribes and takes over the results.
            parser.RunWorkerCompleted += OnParserRunWorkerCompleted;
            formBackgroundWorker.Show();
        }

        /// <summary>
        /// Modal counterpart of AddDocumentsAsync. It shows the importer dialog, deletes its
        /// temporary files on cancel and returns a parser that the caller must run, or null when
        /// nothing is to be imported.
        /// </summary>
        internal static DocumentParser NewDocumentParser(IDocumentCollection documentCollection, string category, DateTime? dateReceivedOrNull = null, bool isNewSingleDocument = false, string[] filePaths = null, FileNameMemoryStream[] fileNameMemoryStreams = null)
        {
            FormDocumentFilesImporter form = NewFormDocumentFilesImporter(documentCollection, category, dateReceivedOrNull, isNewSingleDocument, filePaths, fileNameMemoryStreams);
            if (form == null)
                return null;

            if (form.ShowDialog() != DialogResult.OK)
            {
                form.DocumentFilesImporter.DeleteTempFiles();
                return null;
            }

            return NewDocumentParser(form);
        }

        /// <summary>
        /// Resolves clashes only for files set to copy or move into the destination folder. For
        /// each destination that already exists, it keeps the file to overwrite the target or
        /// removes it from the import. The parser is then built from the remaining list.
        /// </summary>
        private static DocumentParser NewDocumentParser(FormDocumentFilesImporter form)
        {
            DocumentFilesToImport files = form.DocumentFilesImporter.Files;
            // Iterating this snapshot array lets files.Remove run inside the loop without changing
            // the collection being enumerated.
            DocumentFileToImport[] filesToImport = files.Where(f => f.IsCopyToDestinationFolder || f.IsMoveToDestinationFolder).ToArray();
            Boolean doThisForAllFiles = false;
            Boolean doNotThisForAllFiles = false;
            foreach (DocumentFileToImport file in filesToImport)
            {
                String fileName = file.FileName;
                String destinationFileName = file.DestinationFileName;
                // no clash if source and destination are the same as we are not importing
                if (fileName.Equals(destinationFileName, StringComparison.CurrentCultureIgnoreCase))
                    continue;
                try
                {
                    // test if destination file already exists and prompt if needed
                    if (File.Exists(destinationFileName))
                    {
                        // Once the user ticks "do this for all" with Yes, every later clash is
                        // kept silently and overwrites its destination.
                        if (doThisForAllFiles)
                            continue;
                        else if (!doNotThisForAllFiles)
                        {
                            String file2 = Path.GetFileName(destinationFileName);
                            FormMessage form2 = new FormMessage();
                            form2.Caption = StringsCtw.ReplaceFileCaption;
                            form2.InstructionText = String.Format(StringsCtw.DocumentFileReplaceInstruction, file2);
                            form2.IsYesVisible = true;
                            form2.IsNoVisible = true;
                            form2.FooterCheckBoxText = StringsCtw.DoThisForAllFiles;
                            form2.SetAcceptButton(FormMessageStandardButton.Yes);
                            form2.SetButtonText(FormMessageStandardButton.Yes, StringsCtw.ReplaceTheFileInTheDestination);
                            form2.SetButtonText(FormMessageStandardButton.No, StringsCtw.DontImportThisFile);
                            DialogResult result = form2.ShowDialog();
                            // Yes continues and keeps the file. No, None and any other result
                            // leave the switch and reach files.Remove below, so the file is not
                            // imported.
                            switch (result)
                            {
                                case DialogResult.Yes:
                                    if (form2.IsFooterCheckBoxChecked)
                                        doThisForAllFiles = true;
                                    continue;

                                case DialogResult.None:
                                case DialogResult.No:
                                    if (form2.IsFooterCheckBoxChecked)
                                        doNotThisForAllFiles = true;
                                    break;
                            }
                        }
                        files.Remove(file);
                    }
                }
                catch (Exception x)
                {
                    // An error while checking or prompting is reported and leaves that file in the
                    // list, so it is still imported.
                    FormMessage.ShowError(x);
                }
            }

            DocumentParser parser = new DocumentParser(form.DocumentCollection, form.DocumentFilesImporter, form.Category, form.IsNewSingleDocument);
            return parser;
        }

        /// <summary>
        /// Supplies the file list for the importer form. With no paths and isNewSingleDocument set,
        /// it opens a single-selection picker in the collection's folder and returns null if that
        /// is cancelled. With no paths otherwise, the form receives null paths.
        /// </summary>
        private static FormDocumentFilesImporter NewFormDocumentFilesImporter(IDocumentCollection documentCollection, string category, DateTime? dateReceivedOrNull = null, bool isNewSingleDocument = false, string[] filePaths = null, FileNameMemoryStream[] fileNameMemoryStreams = null)
        {
            if (filePaths == null)
            {
                if (isNewSingleDocument)
                {
                    // only allow one document file to be selected
                    OpenFileDialog fileDialog = new OpenFileDialog();
                    fileDialog.InitialDirectory = documentCollection.FolderPath;
                    fileDialog.Filter = UISettings.DocumentFileFilter;
                    fileDialog.FilterIndex = 1;
                    fileDialog.Multiselect = false;
                    fileDialog.Title = StringsCtw.SelectDocumentFileTitle;

                    if (fileDialog.ShowDialog(FormMain.Instance) != DialogResult.OK)
                        return null;

                    filePaths = new string[] { fileDialog.FileName };
                }
            }

            // dont allow a 'new single document' if more than one is being imported
            if (filePaths != null && filePaths.Length > 1)
                isNewSingleDocument = false;

            FormDocumentFilesImporter form = new FormDocumentFilesImporter(documentCollection, category, isNewSingleDocument, dateReceivedOrNull, filePaths, fileNameMemoryStreams);

            return form;
        }

        /// <summary>
        /// Optional step that offers to read document data from spreadsheet files. It is skipped
        /// when the user setting is off, unless ignoreUISettings overrides that. Null means the
        /// prompt was suppressed or declined; otherwise the result comes from
        /// SelectDocumentCsvDataFiles using the separators chosen on the prompt form.
        /// </summary>
        internal static DocumentDatas PromptForDocumentCsvDataFiles(string selectedDocumentFileName, bool ignoreUISettings = false, DocumentDatas datas = null)
        {
            if (!ignoreUISettings && !UISettings.TryGetPromptToImportDocumentData())
                return null;

            FormDocumentCsvDataFileMessage promptToContinueForm = new FormDocumentCsvDataFileMessage();
            if (promptToContinueForm.ShowDialog() != DialogResult.Yes)
                return null;

            DocumentDatas datas2 = SelectDocumentCsvDataFiles(selectedDocumentFileName, promptToContinueForm.SplitTitlesBy, datas);
            return datas2;
        }

        /// <summary>
        /// Lets the user pick several spreadsheet files and loads each one into a single
        /// DocumentDatas. The first file creates it unless datas was passed in, and later files are
        /// appended. Clashing numbers are then summarised. The passed-in datas, possibly null, is
        /// returned unchanged when the dialog is cancelled.
        /// </summary>
        internal static DocumentDatas SelectDocumentCsvDataFiles(string selectedDocumentFileName, String[] splitTitlesBy, DocumentDatas datas = null)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel files (*.xls; *.xlsx; *.csv)|*.xls;*.xlsx;*.csv|All files (*.*)|*.*";
            openFileDialog.Multiselect = true;

            if (!String.IsNullOrEmpty(selectedDocumentFileName))
            {
                try
                {
                    // GetDirectoryName can throw for a malformed name; the dialog then simply
                    // opens at its default folder.
                    openFileDialog.InitialDirectory = Path.GetDirectoryName(selectedDocumentFileName);
                }
                catch
                {
                }
            }

            if (openFileDialog.ShowDialog(FormMain.Instance) == DialogResult.OK)
            {
                foreach (String fileName in openFileDialog.FileNames)
                {
                    String csvFileName = null;
                    try
                    {
                        // convert the file into a CSV file
                        // using in non CSV formats for backwards compatibility
                        csvFileName = CopyDocumentDataFileAndConvertToCsv(fileName);

                        // read the CSV file into a data table
                        // CsvReader ignores empty lines
                        String[] nonEmptyCsvLines = File.ReadAllLines(csvFileName);
                        CsvReader csvReader = new CsvReader(nonEmptyCsvLines);
                        DataTable dataTable = csvReader.RunWorker();

                        // parse the data table to extract useful data
                        if (datas == null)
                            datas = new DocumentDatas(dataTable, splitTitlesBy);
                        else
                            datas.LoadMoreData(dataTable);
                    }
                    catch (NoNumberColumnException)
                    {
                        FormMessage formMessage = new FormMessage();
                        formMessage.Caption = StringsCtw.DocumentCsvDataNoNumberColumnCaption;
                        formMessage.InstructionText = String.Format(StringsCtw.DocumentCsvDataNoNumberColumnText, fileName);
                        formMessage.IsCloseVisible = true;
                        formMessage.SetIconWarning();
                        formMessage.ShowDialog();
                    }
                    catch (Exception xLoadFile)
                    {
                        FormMessage.ShowError(xLoadFile);
                    }

                    // Cleanup is kept outside the parse try so the temporary CSV is removed even
                    // after a parse failure; csvFileName stays null if the copy or conversion
                    // itself failed.
                    try
                    {
                        if (csvFileName != null)
                            File.Delete(csvFileName);
                    }
                    catch
                    {
                    }
                }

                if (datas != null)
                {
                    // Each clash is written as one detail line of number and count. For example,
                    // NumberClashes {"A-101": 2} gives a line "A-101 x 2". Alternative-number
                    // clashes follow in the same format.
                    if (datas.NumberClashes.Count > 0 || datas.AlternativeNumberClashes.Count > 0)
                    {
                        StringBuilder detailsText = new StringBuilder();
                        foreach (KeyValuePair<string, int> keyValuePair in datas.NumberClashes)
                        {
                            detailsText.AppendLine();
                            detailsText.Append(keyValuePair.Key);
                            detailsText.Append(" x ");
                            detailsText.Append(keyValuePair.Value);
                        }
                        foreach (KeyValuePair<string, int> keyValuePair in datas.AlternativeNumberClashes)
                        {
                            detailsText.AppendLine();
                            detailsText.Append(keyValuePair.Key);
                            detailsText.Append(" x ");
                            detailsText.Append(keyValuePair.Value);
                        }

                        FormMessage formMessage = new FormMessage();
                        formMessage.Caption = StringsCtw.DocumentCsvDataNumberClashesCaption;
                        formMessage.InstructionText = StringsCtw.DocumentCsvDataNumberClashesInstruction;
                        formMessage.DetailsText = detailsText.ToString();
                        formMessage.IsCloseVisible = true;
                        formMessage.SetIconInformation();
                        formMessage.ShowDialog();
                    }
                }
            }

            return datas;
        }

        /// <summary>
        /// Works on a temporary copy so that the conversion and the in-place newline sanitising
        /// never touch the user's original file. For non-CSV input, a second temporary file
        /// receives the CSV output and the copy is deleted. The caller owns the returned path and
        /// must delete it.
        /// </summary>
        private static String CopyDocumentDataFileAndConvertToCsv(String fileName)
        {
            String tempFileName = Path.GetTempFileName();
            File.Copy(fileName, tempFileName, true);

            String extension = Path.GetExtension(fileName);
            String csvFileName;
            if (extension.Equals(".csv", StringComparison.CurrentCultureIgnoreCase))
            {
                csvFileName = tempFileName;
            }
            else // convert excel files into csv
            {
                csvFileName = Path.GetTempFileName();
                XlsxConverter.SaveAsCsv(tempFileName, csvFileName);
                try
                {
                    File.Delete(tempFileName);
                }
                catch
                {
                }
            }

            // it is all too possible that a line in the spreadsheet is over more than line
            // so look for embedded CRLF and replace with vertical bar
            try
            {
                // A sanitising failure is ignored, and the file is returned as converted, with any
                // embedded line breaks left in place.
                CsvReader.SanitiseCellsWithNewLineCharacters(csvFileName, "|");
            }
            catch
            {
            }

            return csvFileName;
        }

        /// <summary>
        /// Final import stage, declared async void because it is an event handler. Exceptions after
        /// the await are caught locally so they do not escape to the message loop. A failed parse
        /// ends here with nothing shown.
        /// </summary>
        private static async void OnParserRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                return;

            DocumentParser parser = (DocumentParser)sender;
            try
            {
                // The importer's temporary files are no longer needed once parsing has finished,
                // and a failure to delete them is only logged.
                parser.DocumentFilesImporter.DeleteTempFiles();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }

            parser.RunWorkerCompleted -= OnParserRunWorkerCompleted;

            Documents newDocuments = parser.NewDocuments;
            Documents newRevisions = parser.NewRevisions;
            List<String> duplicateFileNames = parser.DuplicateFileNames;

            // Single-document mode opens an editor only when the parse yields exactly one new
            // document, or else exactly one non-removed new revision. Any other outcome opens
            // nothing, and duplicates are not reported in this mode.
            if (parser.IsNewSingleDocument)
            {
                if (newDocuments.Count == 1)
                {
                    Document newDocumentToCopy = newDocuments[0];
                    // A fresh Document in the same collection receives the parsed values, so the
                    // editor works on a new editable object and not on the parser's instance.
                    Document newDocument = Document.NewDocument(newDocuments.DocumentCollection);
                    newDocument.CopyAllValues(newDocumentToCopy);
                    FormMain.Instance.EditDocument(newDocument);
                }
                else
                {
                    Document[] nonRemovedItems = newRevisions.GetNonRemovedItems();
                    if (nonRemovedItems.Length == 1)
                    {
                        Document documentWithNewRevisionToCopy = nonRemovedItems[0];
                        try
                        {
                            // A new revision belongs to an existing document, so that document is
                            // fetched by id and given the parsed values before editing.
                            Document document = await Document.GetDocumentAsync(documentWithNewRevisionToCopy.Id);
                            document.CopyAllValues(documentWithNewRevisionToCopy);
                            FormMain.Instance.EditDocument(document);
                        }
                        catch (Exception ex)
                        {
                            FormMessage.ShowError(ex);
                        }
                    }
                }
            }
            else
            {
                ShowDuplicateDocumentsMessageBox(duplicateFileNames);

                int newDocumentsCount = newDocuments.Count;
                // Revisions the parser marked as removed are not counted, so a parse producing
                // only removed revisions opens no form.
                int newRevisionsCount = newRevisions.GetCountForNonRemovedItems();

                if (newDocumentsCount > 0 || newRevisionsCount > 0)
                {
                    // Shown modelessly; OnFormDocumentsAddClosed disposes it, because a form
                    // opened with Show is not disposed by the code that opened it.
                    FormDocumentsAdd form = new FormDocumentsAdd(newDocuments, newRevisions);
                    form.FormClosed += OnFormDocumentsAddClosed;
                    form.Show();
                }
            }
        }

        private static void OnFormDocumentsAddClosed(object sender, FormClosedEventArgs e)
        {
            FormDocumentsAdd form = sender as FormDocumentsAdd;
            if (form != null)
                form.Dispose();
        }

        /// <summary>
        /// Lists skipped duplicate file names one per line, for example "a.pdf" and "b.pdf" become
        /// "a.pdf", a newline, then "b.pdf". An empty list shows nothing.
        /// </summary>
        internal static void ShowDuplicateDocumentsMessageBox(List<String> duplicateFileNames)
        {
            if (duplicateFileNames.Count > 0)
            {
                String text = StringsCtw.DuplicateDocumentsInstruction;
                String details = String.Empty;
                foreach (String fileName in duplicateFileNames)
                {
                    if (details != String.Empty)
                        details += Environment.NewLine;
                    details += fileName;
                }

                FormMessage formMessage = new FormMessage();
                formMessage.Caption = StringsCtw.DuplicateDocumentsCaption;
                formMessage.InstructionText = text;
                formMessage.MessageText = details;
                formMessage.IsOKVisible = true;
                formMessage.SetIconInformation();
                formMessage.ShowDialog();
            }
        }

        #endregion

        #region Search & Replace Document Files

        /// <summary>
        /// Returns false, leaving null strings and the default comparison in the out values, when
        /// the dialog is cancelled or the search text is empty. The replacement text is not
        /// checked, so an empty replacement is accepted.
        /// </summary>
        internal static Boolean PromptToSearchAndReplaceNumber(out String findWhat, out String replaceWith, out StringComparison stringComparison)
        {
            findWhat = null;
            replaceWith = null;
            stringComparison = StringComparison.CurrentCultureIgnoreCase;

            FormSearchAndReplace form = new FormSearchAndReplace();
            if (form.ShowDialog() != DialogResult.OK)
                return false;

            findWhat = form.FindWhat;
            if (findWhat == String.Empty)
                return false;

            replaceWith = form.ReplaceWith;
            stringComparison = form.StringComparison;

            return true;
        }

        /// <summary>
        /// Returns the text the user entered, or null for both a cancel and an empty entry, so
        /// callers need only a null check.
        /// </summary>
        internal static String PromptToTrimFromEndOfNumber()
        {
            FormStringEdit form = new FormStringEdit(StringsCtw.TrimFromEndOfNumberCaption, String.Empty, 100);
            if (form.ShowDialog() != DialogResult.OK)
                return null;

            String value = form.Value;
            if (value != String.Empty)
                return value;

            return null;
        }

        #endregion

        #region Audit

        /// <summary>
        /// Audits the revision files of the listed documents on a background worker. The results
        /// appear in OnDocumentFilesAuditorCompleted.
        /// </summary>
        public static void AuditDocumentFiles(DocumentList documentList, IDocumentCollection documentCollection = null)
        {
            Guid[] ids = documentList.GetIds();
            AuditDocumentFiles(ids, documentCollection);
        }

        public static void AuditDocumentFiles(Guid[] ids, IDocumentCollection documentCollection = null)
        {
            DocumentFilesAuditor auditor = new DocumentFilesAuditor(ids, documentCollection);
            FormBackgroundWorker formBackgroundWorker = new FormBackgroundWorker(auditor, StringsCtw.AuditingDocumentFiles);
            formBackgroundWorker.BackColor = UISettings.TryGetThemeColour();
            formBackgroundWorker.StartPosition = FormStartPosition.CenterScreen;
            auditor.RunWorkerCompleted += OnDocumentFilesAuditorCompleted;
            formBackgroundWorker.Show();
        }

        /// <summary>
        /// A worker error ends here silently. With no audit items a simple confirmation is shown;
        /// otherwise the items are listed in a modal dialog together with the documents and
        /// collection the auditor used.
        /// </summary>
        private static void OnDocumentFilesAuditorCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                return;

            DocumentFilesAuditor auditor = (DocumentFilesAuditor)sender;
            if (auditor.DocumentRevisionAuditItems.Count == 0)
            {
                FormMessage.ShowInformation(StringsCtw.AuditDocumentFilesOK, "TelriRex");
            }
            else
            {
                FormDocumentRevisionAuditItems form = new FormDocumentRevisionAuditItems(auditor.Documents, auditor.DocumentRevisionAuditItems, auditor.DocumentCollection);
                form.ShowDialog();
            }
        }

        #endregion
        #region Copy Document Files

        public static void CopyDocumentFiles(DocumentList documentList)
        {
            CopyDocumentFiles(documentList.GetIds());
        }

        /// <summary>
        /// Asks for copy options first, so nothing is loaded if the user cancels. It then loads the
        /// documents synchronously and runs the copy in a modal progress dialog; any failure along
        /// the way is shown as an error.
        /// </summary>
        public static void CopyDocumentFiles(Guid[] ids)
        {
            try
            {
                FormDocumentFilesCopyOptions form = new FormDocumentFilesCopyOptions();
                if (form.ShowDialog(FormMain.Instance) != DialogResult.OK)
                    return;

                Documents documents = Documents.GetDocuments(ids);

                FormDocumentFilesCopyProgress form2 = new FormDocumentFilesCopyProgress(documents, form.Options);
                form2.SetAsCentredSmallerDialog((Form)FormMain.Instance);
                form2.ShowDialog(FormMain.Instance);
            }
            catch (Exception x)
            {
                FormMessage.ShowError(x);
            }
        }

        public static void CopyDocumentsFromAnotherCollection(Guid documentCollectionIdToCopyTo)
        {
        }

        #endregion

        #region Import Document Files

        /// <summary>
        /// Scans the collection's folder recursively, honouring the configured file types and
        /// excluded folders and skipping hidden directories, then hands every file found to
        /// AddDocumentsAsync. A null collection or a missing or unreadable folder ends silently.
        /// </summary>
        internal static void ImportDocumentFilesFromFolder(IDocumentCollection documentCollection, Boolean showMessageIfNoNewFiles)
        {
            if (documentCollection == null)
                return;

            try
            {
                if (!Directory.Exists(documentCollection.FolderPath))
                    return;
            }
            catch (Exception xDirectoryExists)
            {
                xDirectoryExists.Dump();
                return;
            }

            try
            {
                String[] searchPatterns = Configuration.Instance.ImportDocumentIncludeFileTypes.ToSearchPatterns();
                String[] excludeFolders = Configuration.Instance.ImportDocumentExcludeFolders.GetSortedFolderNames();
                List<string> filesInDocumentCollectionFolder = PathHelper.GetFilesExcludingHiddenDirectories(documentCollection.FolderPath, searchPatterns, excludeFolders, SearchOption.AllDirectories);

                // string.empty is for category
                Task task = AddDocumentsAsync(documentCollection, String.Empty, showMessageIfNoNewFiles, false, filesInDocumentCollectionFolder.ToArray());
            }
            catch (Exception x)
            {
                FormMessage.ShowError(x);
            }
        }

        #endregion

        #region Move Documents

        /// <summary>
        /// Asks for a target collection and then moves the documents on a background worker. Lists
        /// are refreshed in OnDocumentMoverRunWorkerCompleted.
        /// </summary>
        public static void MoveDocumentsToAnotherCollection(DocumentInfo[] documentsToMove)
        {
            FormDocumentCollectionSelect form = new FormDocumentCollectionSelect(true);
            if (form.ShowDialog() != DialogResult.OK)
                return;

            DocumentCollectionInfo documentCollection = form.SelectedDocumentCollectionInfo;

            DocumentMover worker = new DocumentMover(documentsToMove, documentCollection);

            FormBackgroundWorker formBackgroundWorker = new FormBackgroundWorker(worker, StringsCtw.MovingDocuments);

            formBackgroundWorker.BackColor = UISettings.TryGetThemeColour();
            formBackgroundWorker.StartPosition = FormStartPosition.CenterScreen;
            worker.RunWorkerCompleted += OnDocumentMoverRunWorkerCompleted;
            formBackgroundWorker.Show();
        }

        /// <summary>
        /// There is no e.Error check here; the saved-document notifications and list reloads run
        /// after every completion of the mover.
        /// </summary>
        private static void OnDocumentMoverRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DocumentMover worker = sender as DocumentMover;
            if (worker == null)
                return;
            
            // Raises the object-saved notification for each document the mover saved, so other
            // open views can update.
            foreach (Document savedDocument in worker.SavedDocuments)
                ObjectEventHelper.Instance.OnObjectSaved(worker, savedDocument);

            // Every source collection that lost documents has its list reloaded, followed by the
            // target collection and the collection list itself.
            GuidCollector sourceCollectionIds = new GuidCollector();
            foreach (DocumentInfo documentInfo in worker.DocumentsToMove)
                sourceCollectionIds.Add(documentInfo.DocumentCollectionId);

            foreach (Guid id in sourceCollectionIds.ToArray())
                FormMain.Instance.ReloadDocumentList(id);

            FormMain.Instance.ReloadDocumentList(worker.TargetCollection);

            FormMain.Instance.ReloadDocumentCollectionList();
        }

        #endregion
    }
}
