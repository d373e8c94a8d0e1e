/*
 * Holds a list of folder name child objects and converts it to and from a comma-separated string.
 * Child_Fetch splits the string into items, and ToCommaSeparatedValues joins their values in
 * sorted order. Unlike the extension list, nothing here lowercases the values before joining or
 * matching.
 */
using Csla;
using Csla.Data;
using Csla.Rules;
using Csla.Rules.CommonRules;

using System;
using System.Data;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class FolderNames : CoreBusinessListBase<FolderNames, FolderName>
    {
        protected override object AddNewCore()
        {
            var item = FolderName.NewFolderName();
            Add(item);
            return item;
        }

        internal string ToCommaSeparatedValues()
        {
            // Values keep their case, so items "Temp" and "bin" sorted by the default comparer
            // give "bin,Temp".
            var sortedFolderNames = GetSortedFolderNames().ToArray();
            return string.Join(",", sortedFolderNames);
        }

        public string[] GetSortedFolderNames()
        {
            string[] items = this.OrderBy(item => item.Value).Select(item => item.Value).ToArray();
            return items;
        }

        public bool ContainsFolderName(string folderName)
        {
            // The match ignores case and strips no dot, so "TEMP" matches "temp". A null argument
            // or an empty list returns false.
            foreach (var item in this)
                if (item.Value.Equals(folderName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }

            return false;
        }

        internal static FolderNames NewFolderNames()
        {
            return DataPortal.CreateChild<FolderNames>();
        }

        internal static FolderNames GetFolderNames(string commaSeparatedValues)
        {
            return DataPortal.FetchChild<FolderNames>(commaSeparatedValues);
        }

        #region Data Access

        // called to load data into a child object
        private void Child_Fetch(string commaSeparatedValues)
        {
            // Null or empty input leaves the list empty. Otherwise notifications are paused while
            // items are added, and because Split keeps empty entries, a trailing comma adds an
            // item with an empty name.
            if (commaSeparatedValues == null)
                return;
            if (commaSeparatedValues == string.Empty)
                return;

            this.RaiseListChangedEvents = false;

            var values = commaSeparatedValues.Split(',');
            foreach (var value in values)
                Add(FolderName.GetFolderName(value));

            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
