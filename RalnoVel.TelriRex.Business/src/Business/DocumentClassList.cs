/*
 * Read-only, selectable list of document classes. It is loaded either from the database, ordered
 * by name and optionally led by a "none" row, or from DTOs the caller already holds. Each row is
 * built through DataPortal.FetchChild into a DocumentClassInfo. Because the list is kept
 * read-only, every method that adds rows clears IsReadOnly first and sets it again afterwards.
 * OnDocumentClassSaved keeps the list in step with a saved DocumentClass and adds a row when the
 * class is not yet listed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentClassList : SelectableReadOnlyListBase<DocumentClassList, DocumentClassInfo>
    {
        #region On Document Saved

        public void OnDocumentClassSaved(DocumentClass instance)
        {
            DocumentClassInfo documentClass = null;
            // A linear search by id; the first matching row is used.
            foreach (var info in this) if (info.Id == instance.Id) { documentClass = info; break; }

            // A class not yet in the list gets a new row appended at the end, not placed in name
            // order.
            if (documentClass == null)
            {
                IsReadOnly = false;
                var dto = new DocumentClassDto { Id = instance.Id, Name = instance.Name, Description = instance.Description };
                documentClass = DataPortal.FetchChild<DocumentClassInfo>(dto);
                Add(documentClass);
                IsReadOnly = true;
            }

            // For a found row this copies the saved name and description. For a row just built
            // from the same values it changes nothing.
            documentClass.OnObjectSaved(instance);
        }

        #endregion

        #region [ Criteria ]

        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            #region IncludeNone

            public static readonly PropertyInfo<bool> IncludeNoneProperty = RegisterProperty<bool>(p => p.IncludeNone);
            public bool IncludeNone { get { return ReadProperty(IncludeNoneProperty); } private set { LoadProperty(IncludeNoneProperty, value); } }

            #endregion

            #region NameForNone

            public static readonly PropertyInfo<string> NameForNoneProperty = RegisterProperty<string>(p => p.NameForNone);
            public string NameForNone { get { return ReadProperty(NameForNoneProperty); } private set { LoadProperty(NameForNoneProperty, value); } }

            #endregion

            public Criteria(bool includeNone, string nameForNone)
            {
                IncludeNone = includeNone;
                NameForNone = nameForNone;
            }
        }

        #endregion

        #region [ Data Portal ]

        #region Fetch

        /// <summary>
        /// The "none" row, when requested, has the id DocumentClass.ID_NONE so callers can tell it
        /// apart from real classes.
        /// </summary>
        public static DocumentClassList GetList(bool includeNone = false, string nameForNone = null)
        {
            var criteria = new Criteria(includeNone, nameForNone);
            return DataPortal.Fetch<DocumentClassList>(criteria);
        }

        public static async Task<DocumentClassList> GetListAsync(bool includeNone = false, string nameForNone = null)
        {
            var criteria = new Criteria(includeNone, nameForNone);
            return await DataPortal.FetchAsync<DocumentClassList>(criteria);
        }

        /// <summary>
        /// Builds the list from DTOs the caller supplies, with no database query.
        /// </summary>
        public static DocumentClassList GetList(DocumentClassDto[] dtos)
        {
            return DataPortal.Fetch<DocumentClassList>(dtos);
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // List-changed events stay off while rows are added and are switched back on at the
            // end, so bound controls are not notified once per row.
            RaiseListChangedEvents = false;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                IsReadOnly = false;

                // The query is only composed here. It runs when the foreach below enumerates it,
                // while the context is still open.
                var dtos = ctx.DocumentClasses.OrderBy(d => d.Name).Select(d => new DocumentClassDto { Id = d.Id, Name = d.Name, Description = d.Description });
                if (criteria.IncludeNone)
                {
                    // A null or empty NameForNone falls back to the localized NoneBrackets text.
                    var name = StringsBiz.NoneBrackets;
                    if (!string.IsNullOrEmpty(criteria.NameForNone)) name = criteria.NameForNone;

                    var dto = new DocumentClassDto { Id = DocumentClass.ID_NONE, Name = name, Description = string.Empty };
                    var info = DataPortal.FetchChild<DocumentClassInfo>(dto);
                    // Added before any database row, so when requested the "none" row is always
                    // first.
                    Add(info);
                }
                foreach (var dto in dtos)
                {
                    var info = DataPortal.FetchChild<DocumentClassInfo>(dto);
                    Add(info);
                }

                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// RunLocal makes this fetch run in the calling process, since it only copies the given
        /// DTOs.
        /// </summary>
        [RunLocal]
        private void DataPortal_Fetch(DocumentClassDto[] dtos)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            // An empty array gives an empty list.
            foreach (var dto in dtos)
            {
                var info = DataPortal.FetchChild<DocumentClassInfo>(dto);
                Add(info);
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion

        #endregion
    }
}
