/*
 * Builds a read-only list of tag and prompt items from a sorted dictionary and finds items by tag.
 * GetList hands the dictionary to the data portal. DataPortal_Fetch then adds one item per entry,
 * in the dictionary's key order.
 */
using System;
using System.Collections.Generic;
using Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// List of Attribute objects.
    /// </summary>
    [Serializable()]
    public class AttributeList : ReadOnlyListBase<AttributeList, AttributeInfo>
    {
        #region Find/Add/Remove/Contains

        public AttributeInfo GetAttributeInfo(string tag)
        {
            foreach (AttributeInfo info in this)
            {
                // The comparison ignores case under the current culture. The first match is
                // returned, and null means no item has that tag.
                if (info.Tag.Equals(tag, StringComparison.CurrentCultureIgnoreCase))
                    return info;
            }

            return null;
        }

        public bool HasTag(string tag)
        {
            return this.GetAttributeInfo(tag) != null;
        }

        private AttributeInfo Add(string tag, string prompt)
		{
			var item = new AttributeInfo(tag, prompt);
			this.Add(item);
			return item;
		}

        #endregion

        #region Factory Methods

        public static AttributeList GetList(SortedDictionary<string, string> tagPromptDictionary)
		{
			return DataPortal.Fetch<AttributeList>(tagPromptDictionary);
		}

		#endregion

		#region Data Access

		/// <summary>
		/// RunLocal keeps the fetch in the calling process, since the items come from the passed
		/// dictionary.
		/// </summary>
		[RunLocal]
		private void DataPortal_Fetch(SortedDictionary<string, string> tagPromptDictionary)
		{
			// The list is unlocked and change events are muted while filling, then both are
			// restored. Leaving the list read-only would block the Add calls.
			this.RaiseListChangedEvents = false;
			this.IsReadOnly = false;

			foreach (var valuePair in tagPromptDictionary)
				this.Add(valuePair.Key, valuePair.Value);

            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

		#endregion
    }
}
