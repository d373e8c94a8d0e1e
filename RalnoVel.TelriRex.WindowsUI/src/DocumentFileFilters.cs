/*
 * Holds the set of allowed document extensions and converts it to and from a comma-separated
 * string. The same set can also be turned into a file-dialog filter, and an extension can be
 * tested against it. Child_Fetch parses the stored string into items. ToCommaSeparatedValues
 * writes them back lowercased and sorted.
 */
using System;
using Csla;
using RalnoVel.TelriRex.Business;
using Dravidor.Business.Csla;
using System.Linq;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// A list of document file types.
    /// </summary>
    [Serializable]
    public class DocumentFileFilters : CoreBusinessListBase<DocumentFileFilters, DocumentFileFilter>
    {
        /// <summary>
        /// Creates the item through the child data portal and adds it before returning it, so
        /// binding controls and AddNew both get an item already in the list.
        /// </summary>
        protected override object AddNewCore()
        {
            DocumentFileFilter item = DocumentFileFilter.NewDocumentFileFilter();
            Add(item);
            return item;
        }

        public DocumentFileFilter AddNew(string fileExtension)
        {
            // AddNew goes through AddNewCore, so the extension is set on an item already in the
            // list and the setter runs its rules there.
            var documentFileFilter = AddNew();
            documentFileFilter.FileExtension = fileExtension;
            return documentFileFilter;
        }

        internal string ToCommaSeparatedValues()
        {
            // Lowercases each item in place before sorting, so the stored list changes as well as
            // the output; for example, "DWG" and "doc" give "doc,dwg".
            foreach (var documentFileFilter in this)
                documentFileFilter.SetFileExtensionToLower();

            string[] extensions = GetSortedExtensions();
            string commaSeparatedValues = string.Join(",", extensions);
            return commaSeparatedValues;
        }

        public string[] GetSortedExtensions()
        {
            // Sorts with the default string comparer for the current culture.
            var extensions = this.OrderBy(item => item.FileExtension).Select(item => item.FileExtension).ToArray();
            return extensions;
        }

        public string[] GetSortedExtensionsWithStarDot()
        {
            // Prefixes each extension with "*." for dialog patterns, for example "dwg" becomes
            // "*.dwg".
            var extensions = this.OrderBy(item => item.FileExtension).Select(item => "*." + item.FileExtension).ToArray();
            return extensions;
        }

        /// <summary>
        /// Return something like this -
        /// "Documents|*.dwg;*.doc"
        /// Useful for the FileDialog.Filter property.
        /// </summary>
        public string ToFileFilter()
        {
            // With no items there is no filter, so the caller gets null rather than a label with
            // no patterns.
            if (Count == 0)
                return null;

            // The label comes from a localised string; for example, "doc" and "dwg" give the
            // label, a pipe, then "*.doc;*.dwg".
            string fileFilter = Dravidor.Business.StringsBiz.Documents + "|";

            string[] extensions = GetSortedExtensionsWithStarDot();
            fileFilter += string.Join(";", extensions);

            return fileFilter;
        }

        public bool ContainsFileExtension(string extension)
        {
            // Strips one leading dot, so ".DWG" and "dwg" both match a stored "dwg", because the
            // comparison ignores case.
            if (extension.StartsWith("."))
                extension = extension.Substring(1);

            foreach (var documentFileFilter in this)
            {
                if (documentFileFilter.FileExtension.Equals(extension, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        #region Create and Load

        internal static DocumentFileFilters NewDocumentFileFilters()
        {
            return DataPortal.CreateChild<DocumentFileFilters>();
        }

        internal static DocumentFileFilters GetDocumentFileFilters(string commaSeparatedValues)
        {
            return DataPortal.FetchChild<DocumentFileFilters>(commaSeparatedValues);
        }

        private void Child_Fetch(string commaSeparatedValues)
        {
            // A null or empty string leaves the list empty.
            if (commaSeparatedValues == null)
                return;

            if (commaSeparatedValues == string.Empty)
                return;

            // Turns off list-changed events during the bulk load and turns them back on
            // afterwards, so bound controls are not notified once per item.
            RaiseListChangedEvents = false;
            // Parts are not trimmed, so "dwg, doc" gives " doc", and the validation rule later
            // rejects it for its space.
            var extensions = commaSeparatedValues.Split(',');
            foreach (var extension in extensions)
                Add(DocumentFileFilter.GetDocumentFileFilter(extension));

            RaiseListChangedEvents = true;
        }


        #endregion
    }
}
