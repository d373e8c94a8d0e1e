/*
 * Loads every out-issue advice template as an Id and Name summary, sorted by name, into a list
 * that stays read-only to callers. Callers keep the list current by passing each saved template to
 * OnOutIssueAdviceTemplateSaved, which updates the matching summary or appends a new one.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Data.Ef;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class OutIssueAdviceTemplateList : ReadOnlyListBaseHasId<OutIssueAdviceTemplateList, OutIssueAdviceTemplateInfo>
    {
        #region Business methods

        public OutIssueAdviceTemplateInfo GetOutIssueAdviceTemplateInfo(Guid id)
        {
            foreach (var child in this)
            {
                if (child.Id == id)
                {
                    return child;
                }
            }
            return null;
        }

        public void OnOutIssueAdviceTemplateSaved(OutIssueAdviceTemplate outIssueAdviceTemplate)
        {
            OutIssueAdviceTemplateInfo outIssueAdviceTemplateInfo = null;
            foreach (OutIssueAdviceTemplateInfo child in this)
            {
                if (child.Id == outIssueAdviceTemplate.Id)
                {
                    outIssueAdviceTemplateInfo = child;
                    break;
                }
            }
            // A template not yet in the list is appended at the end rather than at its name
            // position. IsReadOnly is lowered only around Add, because a read-only list refuses
            // additions.
            if (outIssueAdviceTemplateInfo == null)
            {
                outIssueAdviceTemplateInfo = Csla.DataPortal.FetchChild<OutIssueAdviceTemplateInfo>(outIssueAdviceTemplate.Id, outIssueAdviceTemplate.Name);
                IsReadOnly = false;
                Add(outIssueAdviceTemplateInfo);
                IsReadOnly = true;
            }
            // Runs for found and new items alike; for an existing item, this call is what carries
            // a renamed template into the list.
            outIssueAdviceTemplateInfo.OnObjectSaved(outIssueAdviceTemplate);
        }

        #endregion

        #region Factory Methods

        public OutIssueAdviceTemplateList()
        { }

        public static OutIssueAdviceTemplateList GetList()
        {
            return DataPortal.Fetch<OutIssueAdviceTemplateList>();
        }

        public static async Task<OutIssueAdviceTemplateList> GetListAsync()
        {
            return await DataPortal.FetchAsync<OutIssueAdviceTemplateList>();
        }

        private void DataPortal_Fetch()
        {
            // Suppresses the list-change event that each added row would otherwise raise during
            // loading.
            RaiseListChangedEvents = false;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                IsReadOnly = false;
                // Projects only Id and Name, so no other template columns are read from the
                // database.
                var es = from t in ctx.OutIssueAdviceTemplates.OrderBy(t => t.Name)
                         select new { t.Id, t.Name };
                foreach (var e in es)
                {
                    var item = DataPortal.FetchChild<OutIssueAdviceTemplateInfo>(
                        e.Id, e.Name);
                    Add(item);
                }
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
