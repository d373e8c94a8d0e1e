/*
 * A CSLA child list of incoming transmittal items that can be searched by id or by file name or
 * path. AddNew reuses an existing match, so adding the same file twice returns the first item.
 * Items are either created new or rebuilt from data-layer rows in Child_Fetch, which turns off
 * list-changed events while filling.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Business.Csla;
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class InTransmittalItems : CoreBusinessListBase<InTransmittalItems, InTransmittalItem>
    {
        /// <summary>
        /// Null when the parent is not an InTransmittal.
        /// </summary>
        internal InTransmittal InTransmittal { get { return Parent as InTransmittal; } }

        /// <summary>
        /// The new item is added to the list before TryScanForRelativePath runs on it.
        /// </summary>
        public InTransmittalItem AddNew(string fileName)
        {
            InTransmittalItem item = GetItem(fileName);

            if (item != null)
                return item;
            else
            {
                item = InTransmittalItem.NewInTransmittalItem(fileName);
                this.Add(item);

                item.TryScanForRelativePath();

                return item;
            }
        }

        public InTransmittalItem GetItem(Guid id)
        {
            foreach (InTransmittalItem item in this)
                if (item.Id == id)
                    return item;

            return null;
        }

        /// <summary>
        /// A match on either FileName or FilePath counts, using exact string equality; the first
        /// match wins.
        /// </summary>
        public InTransmittalItem GetItem(string fileName)
        {
            foreach (InTransmittalItem item in this)
                if (item.FileName == fileName || item.FilePath == fileName)
                    return item;

            return null;
        }

        #region Factory Methods

        internal static InTransmittalItems NewInTransmittalItems()
        {
            return new InTransmittalItems();
        }

        internal static InTransmittalItems GetInTransmittalItems(DalEf.InTransmittalItem[] data)
        {
            return DataPortal.FetchChild<InTransmittalItems>((object)data);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Null data leaves the list empty.
        /// </summary>
        private void Child_Fetch(DalEf.InTransmittalItem[] data)
        {
            if (data == null)
                return;

            RaiseListChangedEvents = false;

            foreach (DalEf.InTransmittalItem item in data)
                this.Add(InTransmittalItem.GetInTransmittalItem(item));

            RaiseListChangedEvents = true;
        } 
        #endregion
    }
}
