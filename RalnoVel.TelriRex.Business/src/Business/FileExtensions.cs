/*
 * Holds a list of file extension child objects and converts it to and from one comma-separated
 * string. Child_Fetch splits that string into items, and ToCommaSeparatedValues joins them back,
 * lowercased and sorted. ToSearchPatterns and ContainsFileExtension support matching against file
 * names. ToCommaSeparatedValues and ToSearchPatterns both lowercase the stored items in place
 * before reading them.
 */
using Csla;
using Csla.Data;
using Csla.Rules;
using Csla.Rules.CommonRules;

using System;
using System.Collections.Generic;
using System.Data;

using Dravidor.Business;
using Dravidor.Business.Csla;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class FileExtensions : CoreBusinessListBase<FileExtensions, FileExtension>
    {
        protected override object AddNewCore()
        {
            var item = FileExtension.NewFileExtension();
            Add(item);
            return item;
        }

        public FileExtension AddNew(string fileExtension)
        {
            // base.AddNew goes through AddNewCore, which creates the item and adds it. The value
            // is therefore set on an item already in the list, and its rules run after it is
            // added.
            var item = base.AddNew();
            item.Value = fileExtension;
            return item;
        }

        private void SetValuesToLower()
        {
            foreach (var fileExtensions in this)
            {
                fileExtensions.SetValueToLower();
            }
        }

        internal string ToCommaSeparatedValues()
        {
            // Lowercases the items themselves and then joins the sorted values, so items "TXT" and
            // "doc" give "doc,txt".
            SetValuesToLower();

            var sortedExtensions = GetSortedExtensions().ToArray();
            return string.Join(",", sortedExtensions);
        }

        public string[] ToSearchPatterns()
        {
            SetValuesToLower();

            List<string> searchPatterns = new List<string>();
            foreach (var item in this)
            {
                // Items keep list order here and are not sorted, so "jpg" becomes "*.jpg".
                searchPatterns.Add("*." + item.Value);
            }
            return searchPatterns.ToArray();
        }

        public  string[] GetSortedExtensions()
        {
            // Sorts with the default string comparer and does no lowercasing, so the result
            // reflects whatever case the items hold at the time.
            string[] items = this.OrderBy(item => item.Value).Select(item => item.Value).ToArray();
            return items;
        }

        public bool ContainsFileExtension(string extension)
        {
            // Removes only one leading dot. ".PDF" matches a stored "pdf" case-insensitively,
            // while "..pdf" is compared as ".pdf".
            if (extension.StartsWith("."))
                extension = extension.Substring(1);

            foreach (var item in this)
                if (item.Value.Equals(extension, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }

            return false;
        }

        #region Factory Methods

        internal static FileExtensions NewFileExtensions()
        {
            return DataPortal.CreateChild<FileExtensions>();
        }

        internal static FileExtensions GetFileExtensions(string commaSeparatedValues)
        {
            return DataPortal.FetchChild<FileExtensions>(commaSeparatedValues);
        }

        #endregion

        #region Data Access

        // called to load data into a child object
        private void Child_Fetch(string commaSeparatedValues)
        {
            // A null or empty string leaves the list empty.
            if (commaSeparatedValues == null)
                return;
            if (commaSeparatedValues == string.Empty)
                return;

            // List-changed notifications stay off for the whole bulk load and are turned back on
            // after the loop.
            this.RaiseListChangedEvents = false;

            // Split keeps empty entries, so "a,,b" gives three items and the middle one is empty.
            var values = commaSeparatedValues.Split(',');
            foreach (var value in values)
                Add(FileExtension.GetFileExtension(value));

            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
