/*
 * Reads and writes typed custom document properties on Word documents, and drives Word through COM
 * to build documents from templates, save them under new names, export them to PDF and refresh
 * fields. The property helpers all funnel through GetCustomProperty, and the typed getters and
 * setters are thin wrappers over it and SetCustomProperty. The file-conversion methods share one
 * pattern: borrow a caller's Word.Application or start their own, find the document among those
 * already open through OpenDocument, and in cleanup close only what they opened and quit only what
 * they started. Failures in the property helpers are passed to Dump and turned into null or false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Word = Microsoft.Office.Interop.Word;
using System.IO;
using Microsoft.Office.Core;
using Dravidor.Business;

namespace Dravidor.Office
{
    public static class WordExtensions
    {
        /// <summary>
        /// Walks the document's custom properties and returns the first whose name matches exactly,
        /// using ordinal string equality. A null document, a missing name or any COM exception all
        /// give null.
        /// </summary>
        public static DocumentProperty GetCustomProperty(this Word.Document document, string propertyName)
        {
            try
            {
                if (document != null)
                {
                    DocumentProperties properties = document.CustomDocumentProperties;
                    foreach (DocumentProperty property in properties)
                    {
                        if (property.Name == propertyName)
                            return property;
                    }
                }
            }
            catch (Exception excp)
            {
                excp.Dump();
            }
            return null;
        }
        /// <summary>
        /// Updates an existing property in place when its type already matches; otherwise the
        /// property is deleted and added again with the new type. For example, setting "Flag" as
        /// Boolean when it is stored as a string removes the string property and adds a Boolean
        /// one. Returns the resulting property, or null when any step throws.
        /// </summary>
        public static DocumentProperty SetCustomProperty(this Word.Document document, string propertyName, MsoDocProperties type, object value)
        {
            DocumentProperty property;
            try
            {
                property = document.GetCustomProperty(propertyName);
                if (property != null)
                {
                    if (property.Type == type)
                        property.Value = value;
                    else
                    {
                        property.Delete();
                        property = null;
                    }
                }

                if (property == null)
                {
                    DocumentProperties properties = document.CustomDocumentProperties;
                    // The second argument is LinkToContent; false makes the value stand on its own
                    // instead of being tied to document content.
                    property = properties.Add(propertyName, false, type, value);
                }
                return property;
            }
            catch (Exception excp)
            {
                excp.Dump();
            }
            return null;
        }
        /// <summary>
        /// Returns true only when a property with that name existed and was deleted.
        /// </summary>
        public static bool RemoveCustomProperty(this Word.Document document, string propertyName)
        {
            DocumentProperty property = document.GetCustomProperty(propertyName);
            if (property != null)
            {
                property.Delete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the value's string form whatever the property's stored type, so a Boolean
        /// property reads back as "True" or "False".
        /// </summary>
        public static string GetCustomStringProperty(this Word.Document document, string propertyName)
        {
            DocumentProperty property = document.GetCustomProperty(propertyName);
            if (property != null)
                return property.Value.ToString();
            return null;
        }
        public static void SetCustomStringProperty(this Word.Document document, string propertyName, string value)
        {
            document.SetCustomProperty(propertyName, MsoDocProperties.msoPropertyTypeString, value);
        }

        /// <summary>
        /// Null covers both a missing property and text that Guid.TryParse rejects, so callers
        /// cannot tell the two apart.
        /// </summary>
        public static Guid? GetCustomGuidProperty(this Word.Document document, string propertyName)
        {
            string strValue = document.GetCustomStringProperty(propertyName);
            if (strValue != null)
            {
                Guid guid;
                if (Guid.TryParse(strValue, out guid))
                    return guid;
            }
            return null;
        }
        public static void SetCustomGuidProperty(this Word.Document document, string propertyName, Guid value)
        {
            // GUIDs are stored as string properties in the default hyphenated form, which
            // GetCustomGuidProperty parses back.
            document.SetCustomProperty(propertyName, MsoDocProperties.msoPropertyTypeString, value.ToString());
        }

        /// <summary>
        /// Convert.ToBoolean accepts a stored Boolean, a nonzero number (true) or the text
        /// "True"/"False"; text such as "yes" throws FormatException, which is caught and turns
        /// into null.
        /// </summary>
        public static bool? GetCustomBoolProperty(this Word.Document document, string propertyName)
        {
            DocumentProperty property = document.GetCustomProperty(propertyName);
            if (property != null)
            {
                try
                {
                    return Convert.ToBoolean(property.Value);
                }
                catch (Exception excp)
                {
                    excp.Dump();
                }
            }
            return null;
        }
        public static void SetCustomBoolProperty(this Word.Document document, string propertyName, bool value)
        {
            document.SetCustomProperty(propertyName, MsoDocProperties.msoPropertyTypeBoolean, value);
        }

        /// <summary>
        /// With no save path, Word is shown straight away and the new document stays unsaved; with
        /// a path, Word is kept hidden while placeholders are replaced and the file is saved, then
        /// made visible. In both cases the Word instance is left running for the user.
        /// </summary>
        public static void NewDocumentFromDotx(string dotxFilePath, string saveAsFilePath = null, Dictionary<string, string> keyValuesToReplace = null)
        {
            var isViewVisible = string.IsNullOrEmpty(saveAsFilePath);
            // Creates a new Word process; Visible is set explicitly because a new instance starts
            // hidden.
            Word.Application application = new Word.Application();
            application.Visible = isViewVisible;
            Word.Documents documents = application.Documents;
            Word.Document document = documents.Add(dotxFilePath);
            if (keyValuesToReplace != null)
            {
                // Turned off so the replacements go into the text directly and are not recorded as
                // tracked revisions.
                document.TrackRevisions = false;
                ReplaceKeyValues(document.Content, keyValuesToReplace);
                // Document.Content covers only the main text story, so each section's headers and
                // footers are searched on their own.
                foreach (Word.Section section in document.Sections)
                {
                    foreach (Word.HeaderFooter header in section.Headers)
                        ReplaceKeyValues(header.Range, keyValuesToReplace);
                    foreach (Word.HeaderFooter header in section.Footers)
                        ReplaceKeyValues(header.Range, keyValuesToReplace);
                }
            }
            if (!isViewVisible)
            {
                string directorySave = Path.GetDirectoryName(saveAsFilePath);
                string fileNameSaveAs = Path.GetFileName(saveAsFilePath);
                // Only the file name is passed through ReplaceIllegalChar; the directory part is
                // joined back unchanged.
                fileNameSaveAs = PathHelper.ReplaceIllegalChar(fileNameSaveAs, false, false);
                saveAsFilePath = Path.Combine(directorySave, fileNameSaveAs);
                document.SaveAs(saveAsFilePath);
                application.Visible = true;
            }
        }

        /// <summary>
        /// Runs one replace-all per entry, in the dictionary's enumeration order, so a replacement
        /// text that contains another key can be replaced again by a later pass.
        /// </summary>
        private static void ReplaceKeyValues(Word.Range range, Dictionary<string, string> keyValuesToReplace)
        {
            foreach (var keyValue in keyValuesToReplace)
            {
                // Clears any formatting criteria left on the shared Find object, so matching
                // depends on the text alone.
                range.Find.ClearFormatting();
                range.Find.Execute(FindText: keyValue.Key, ReplaceWith: keyValue.Value,
                    Replace: Word.WdReplace.wdReplaceAll);
            }
        }

        /// <summary>
        /// Saves a document under a new path, reusing the document if it is already open in the
        /// Word instance used here. After Word's SaveAs an already-open document stays open under
        /// the new name, because only documents this method opened are closed.
        /// </summary>
        public static void SaveAs(string oldFilePath, string newFilePath, Word.Application application = null, object applicationDocument = null)
        {
            Word.Application applicationThis = application;
            if (applicationThis == null)
            {
                applicationThis = new Word.Application();
            }

            Word.Document document = null;
            bool isOpenNow = false;
            try
            {
                document = OpenDocument(applicationThis.Documents, oldFilePath, applicationDocument, out isOpenNow);
                if (document != null)
                {
                    document.SaveAs(newFilePath);
                }
            }
            finally
            {
                // isOpenNow is true when OpenDocument found the document already open, so a
                // document the user had open is left for them.
                if (!isOpenNow && document != null)
                    document.Close(Type.Missing, Type.Missing, Type.Missing);

                // A Word instance created here is quit and released.
                if (!object.ReferenceEquals(applicationThis, application))
                {
                    object missing = Type.Missing;
                    applicationThis.Quit(ref missing, ref missing, ref missing);
                    Marshal.FinalReleaseComObject(applicationThis);
                }
            }
        }
        /// <summary>
        /// Exports a document to PDF following the same open and cleanup rules as SaveAs, but it
        /// can only find an already-open document by its path.
        /// </summary>
        public static void SaveAsPdf(string docFilePath, string pdfFilePath, Word.Application application = null)
        {
            Word.Application applicationThis = application;
            if (applicationThis == null)
            {
                applicationThis = new Word.Application();
            }

            Word.Document document = null;
            bool isOpenNow = false;
            try
            {
                document = OpenDocument(applicationThis.Documents, docFilePath, null, out isOpenNow);
                if (document != null)
                {
                    // Exports the whole document for print, with markup, document properties and
                    // Word bookmarks, without opening the PDF afterwards; the zero page bounds do
                    // not apply because the range is the whole document.
                    document.ExportAsFixedFormat(pdfFilePath, Word.WdExportFormat.wdExportFormatPDF, false,
                        Word.WdExportOptimizeFor.wdExportOptimizeForPrint, Word.WdExportRange.wdExportAllDocument, 0, 0,
                        Word.WdExportItem.wdExportDocumentWithMarkup, true, true,
                        Word.WdExportCreateBookmarks.wdExportCreateWordBookmarks, true, true, false);
                }
            }
            finally
            {
                if (!isOpenNow && document != null)
                    document.Close();

                // Only an instance this method created is quit and released; a caller's instance
                // stays running.
                if (!object.ReferenceEquals(applicationThis, application))
                {
                    object missing = Type.Missing;
                    applicationThis.Quit(ref missing, ref missing, ref missing);
                    Marshal.FinalReleaseComObject(applicationThis);
                }
            }
        }

        /// <summary>
        /// Looks first for the exact document object passed in, then for an open document at the
        /// same path, and opens the file only if neither is found. wasOpen tells the caller whether
        /// it now owns the document and must close it.
        /// </summary>
        public static Word.Document OpenDocument(this Word.Documents documents, string filePath, object applicationDocument, out bool wasOpen)
        {
            Word.Document document = documents.GetDocument(applicationDocument);
            if (document == null)
                document = documents.GetDocument(filePath);
            
            if (document != null)
            {
                wasOpen = true;
                return document;
            }
            else
            {
                wasOpen = false;
                return documents.Open(filePath);
            }
        }
        public static Word.Document GetDocument(this Word.Documents documents, string filePath)
        {
            foreach (Word.Document document in documents)
            {
                // Matching by IsSameFile lets a document be found even when its FullName and the
                // given path are written differently.
                if (PathHelper.IsSameFile(document.FullName, filePath))
                    return document;
            }
            return null;
        }
        public static Word.Document GetDocument(this Word.Documents documents, object applicationDocument)
        {
            // A null object returns null without walking the collection, so OpenDocument falls
            // back to the path lookup.
            if (applicationDocument == null)
                return null;
            foreach (Word.Document document in documents)
            {
                if (document.Equals(applicationDocument))
                    return document;
            }
            return null;
        }

        /// <summary>
        /// Document.Fields covers fields in the main text, so each floating shape's text is updated
        /// as well.
        /// </summary>
        public static void UpdateAllFields(Word.Document wordDocument)
        {
            wordDocument.Fields.Update();

            foreach (Word.Shape shape in wordDocument.Shapes)
            {
                var shapeTextFrame = shape.TextFrame;
                if (shapeTextFrame != null)
                {
                    // HasText is a tri-state number; true is reported as -1, so the test is
                    // against zero, not against 1.
                    if (shapeTextFrame.HasText != 0)
                    {
                        var shapeTextRange = shapeTextFrame.TextRange;
                        shapeTextRange.Fields.Update();
                    }
                }
            }
        }
    }
}
