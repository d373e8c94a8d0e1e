using RalnoVel.TelriRex.DalEf;
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    public class BookmarkUsedStringValues
    {
        #region Properties
        public string[] Categories { get; private set; }

        public BookmarkUsedStringValues Clone()
        {
            var instance = new BookmarkUsedStringValues { Categories = (string[])Categories.Clone() };
            return instance;
        }
        #endregion

        #region Factory Methods
        public static BookmarkUsedStringValues GetArrays(Guid ownerId)
        {
            var cmd = CommandGetValues.GetValues(ownerId);
            var instance = new BookmarkUsedStringValues { Categories = cmd.Categories };
            return instance;
        }

        public static async Task<BookmarkUsedStringValues> GetArraysAsync(Guid ownerId)
        {
            var cmd = await CommandGetValues.GetValuesAsync(ownerId);
            var instance = new BookmarkUsedStringValues { Categories = cmd.Categories };
            return instance;
        }
        #endregion

        #region Constructors
        private BookmarkUsedStringValues() { /* require use of factory methods */ }
        #endregion

        #region Command

#if !SILVERLIGHT && !ANDROID && !IOS
        [Serializable]
        private class CommandGetValues : CslaCommandBase<CommandGetValues>
        {
            #region Factory Methods
            public static CommandGetValues GetValues(Guid ownerId)
            {
                var cmd = new CommandGetValues(ownerId);
                cmd = DataPortal.Execute<CommandGetValues>(cmd);
                return cmd;
            }

            public static async Task<CommandGetValues> GetValuesAsync(Guid ownerId)
            {
                var cmd = new CommandGetValues(ownerId);
                cmd = await DataPortal.ExecuteAsync<CommandGetValues>(cmd);
                return cmd;
            }
            #endregion

            #region Properties (In, Out)
            //In
            public Guid OwnerId { get; private set; }
            //Out
            public string[] Categories { get; private set; }
            #endregion

            #region CtorDtor
            // ReSharper disable once ParameterHidesMember
            private void Create(Guid ownerId)
            {
                OwnerId = ownerId;
            }

            private CommandGetValues(Guid ownerId)
            {
                Create(ownerId);
            }

            public CommandGetValues() { }
            #endregion

            #region Data Access - Server-Side
            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    var defaultCategory = ctx.Taxonomies.Where(t => t.Type == 6).Select(t => t.Value).FirstOrDefault();

                    {
                        var isGeneral = OwnerId.IsEmpty();
                        var ctCategories =
                            ctx.Bookmarks.Where(b => (isGeneral && b.ProjectId == null && b.CompanyId == null && b.ContactId == null || !isGeneral && (b.ProjectId == OwnerId || b.CompanyId == OwnerId || b.ContactId == OwnerId)) && b.Category != string.Empty).
                                OrderBy(b => b.Category).Select(b => b.Category).Distinct();
                        var categories = IHasTaxonomyExtensions.GetTaxonomyPaths(defaultCategory);
                        Categories = SortValueItemsHelper.GetSortedValues(true, categories, ctCategories);
                    }
                }
            }
            #endregion
        }
#endif
        #endregion
    }
}
