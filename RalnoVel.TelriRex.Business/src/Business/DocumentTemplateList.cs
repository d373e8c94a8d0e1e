/*
 * Loads document templates from the database into a read-only, selectable, categorised list,
 * either for every application type or for just one, ordered by category and then by name. Each
 * row becomes a DocumentTemplateInfo through the child data portal. When a template is saved,
 * OnDocumentTemplateSaved updates the matching item or adds a new one, so the list stays current
 * without being loaded again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Dravidor.Business.Csla;
using Csla;
using Csla.Data;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;
using System.ComponentModel;

namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class DocumentTemplateList : SelectableCategoryReadOnlyListBase<DocumentTemplateList, DocumentTemplateInfo>
    {
        #region Methods

        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            // A null application type in the criteria means no filter, and this flag lets the
            // query's Where clause short-circuit on that case.
            var allApplicationTypes = !criteria.ApplicationType.HasValue;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                IsReadOnly = false;

                var r =
                    from d in ctx.DocumentTemplates
                    .Where(d => allApplicationTypes || d.ApplicationType == criteria.ApplicationType)
                    .OrderBy(d => d.Category).ThenBy(d => d.Name)
                    select new { d.Id, d.ApplicationType, d.Category, d.Name, d.FolderType, d.FileName, d.Type, d.Tags, d.Notes };
                foreach (var d in r)
                {
                    // Tags and notes go through ToStringEmpty before being passed on, and the
                    // stored folder type is cast to FolderTypeAF so the item can build its file
                    // path.
                    var i = DataPortal.FetchChild<DocumentTemplateInfo>(d.Id, d.ApplicationType, d.Category, d.Name, (FolderTypeAF)d.FolderType, d.FileName, d.Type, d.Tags.ToStringEmpty(), d.Notes.ToStringEmpty());
                    Add(i);
                }

                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }

        public void OnDocumentTemplateSaved(DocumentTemplate instance)
        {
            DocumentTemplateInfo item = null;
            foreach (var i in this)
            {
                if (i.Id == instance.Id)
                {
                    item = i;
                    break;
                }
            }
            if (item == null)
            {
                // A template not yet in the list is fetched as a new item and appended, with the
                // list unlocked only around the Add. It is then refreshed through OnObjectSaved
                // just like an existing item.
                item = DataPortal.FetchChild<DocumentTemplateInfo>(instance.Id, instance.ApplicationType, instance.Category, instance.Name, instance.FolderType, instance.FileName.FileName, instance.Type, instance.Tags, instance.Notes);
                IsReadOnly = false;
                Add(item);
                IsReadOnly = true;
            }
            item.OnObjectSaved(instance);
        }

        #endregion

        #region Factory Methods

        public static DocumentTemplateList GetList(int? applicationType = null)
        {
            var c = new Criteria(applicationType);
            return DataPortal.Fetch<DocumentTemplateList>(c);
        }

        public static async Task<DocumentTemplateList> GetListAsync(int? applicationType = null)
        {
            var criteria = new Criteria(applicationType);
            return await DataPortal.FetchAsync<DocumentTemplateList>(criteria);
        }

        #endregion

        #region Criteria

        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public int? ApplicationType { get; private set; }

            public Criteria(int? applicationType)
            {
                ApplicationType = applicationType;
            }
        }

        #endregion
    }
}
