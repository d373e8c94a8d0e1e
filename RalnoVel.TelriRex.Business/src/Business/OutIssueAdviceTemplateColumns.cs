/*
 * Holds the ordered column children of an out-issue advice template, built either from database
 * rows or as new items. New columns get the next sort order from the base list. Loading suppresses
 * list-change events until every row has been added, and any negative stored sort order triggers a
 * single renumbering at the end.
 */
using System;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Data.Ef;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class OutIssueAdviceTemplateColumns : SortOrderListBase<OutIssueAdviceTemplateColumns, OutIssueAdviceTemplateColumn>
    {
        #region Parents & Ancestors

        internal OutIssueAdviceTemplate OutIssueAdviceTemplate { get { return Parent as OutIssueAdviceTemplate; } }

        #endregion

        #region Business methods

        protected override object AddNewCore()
        {
            var res = OutIssueAdviceTemplateColumn.NewOutIssueAdviceTemplateColumn();
            res.SortOrder = NextSortOrder;
            Add(res);
            return res;
        }

        /// <summary>
        /// Linear search by Id; returns null when no column matches.
        /// </summary>
        public OutIssueAdviceTemplateColumn GetOutIssueAdviceTemplateColumn(Guid id)
        {
            foreach (OutIssueAdviceTemplateColumn obj in this)
                if (obj.Id == id)
                    return obj;
            return null;
        }

        #endregion

        #region Factory Methods

        internal static OutIssueAdviceTemplateColumns NewOutIssueAdviceTemplateColumns()
        {
            return DataPortal.CreateChild<OutIssueAdviceTemplateColumns>();
        }

        internal static OutIssueAdviceTemplateColumns GetOutIssueAdviceTemplateColumns(DalEf.OutIssueAdviceTemplateColumn[] data)
        {
            // The cast to object makes the array a single argument; without it, C# would pass the
            // array as the params array itself, and each row would become a separate argument.
            return DataPortal.FetchChild<OutIssueAdviceTemplateColumns>((object)data);
        }

        private void Child_Fetch(DalEf.OutIssueAdviceTemplateColumn[] data)
        {
            if (data == null) return;
            RaiseListChangedEvents = false;
            var normaliseSortOrder = false;
            foreach (var dataItem in data)
            {
                // One negative value is enough to renumber the whole list once after loading; for
                // example, orders 0, -1, 2 set the flag.
                if (dataItem.SortOrder < 0) normaliseSortOrder = true;
                Add(OutIssueAdviceTemplateColumn.GetOutIssueAdviceTemplateColumn(dataItem));
            }
            if (normaliseSortOrder) NormaliseSortOrder();
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
