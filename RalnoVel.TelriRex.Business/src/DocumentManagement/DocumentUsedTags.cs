using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// Sorted and distinct array of all used tags set to documents
    /// </summary>
    public static class DocumentUsedTags
    { 
        /// <summary>
        /// Blocking get tags used for specified document collection
        /// </summary>
        /// <param name="documentCollectionId">document collection ID</param>
        /// <returns>string array</returns>
        public static string[] GetTags(Guid documentCollectionId)
        {
            // Runs the CSLA command through the data portal synchronously, so the caller blocks
            // until the database query returns.
            return CommandGetValues.Execute(documentCollectionId);
        }

        /// <summary>
        /// async get tags used for specified document collection
        /// </summary>
        /// <param name="documentCollectionId">document collection ID</param>
        /// <returns>string array</returns>
        public static async Task<string[]> GetTagsAsync(Guid documentCollectionId)
        {
            return await CommandGetValues.ExecuteAsync(documentCollectionId);
        }

        /// <summary>
        /// CSLA command object: it must stay serializable so the data portal can carry it to the
        /// server and back with Result filled in.
        /// </summary>
        [Serializable()]
        class CommandGetValues : Dravidor.Business.Csla.CslaCommandBase<CommandGetValues>
        {
            #region "Shared methods"

            public static string[] Execute(Guid documentCollectionId)
            {
                var cmd = new CommandGetValues(documentCollectionId);
                // The data portal may hand back a different instance, so the returned object is
                // the one holding Result.
                cmd = Csla.DataPortal.Execute<CommandGetValues>(cmd);

                return cmd.Result;
            }

            public static async Task<string[]> ExecuteAsync(Guid documentCollectionId)
            {
                var cmd = new CommandGetValues(documentCollectionId);
                // As with Execute, the returned command replaces the local one because Result is
                // set on it.
                cmd = await Csla.DataPortal.ExecuteAsync(cmd);

                return cmd.Result;
            }

            #endregion

            #region "Business Properties and Methods"

            public Guid DocumentCollectionId { get; private set; }
            public string[] Result { get; private set; }

            #endregion

            #region "Constructors"

            private void Create(Guid documentCollectionId)
            {
                DocumentCollectionId = documentCollectionId;
            }

            private CommandGetValues(Guid documentCollectionId)
            {
                Create(documentCollectionId);
            }

            #endregion

            #region "Data access"

            /// <summary>
            /// Public parameterless constructor kept for the data portal, which creates the command
            /// itself when deserializing.
            /// </summary>
            public CommandGetValues() : base() { }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Null and empty Tags values are filtered out in the query, and Distinct
                    // removes repeated tag strings before they reach the helper.
                    var tagsArray = ctx.Documents.Where(d => d.DocumentCollectionId == DocumentCollectionId
                                        && d.Tags != null
                                        && d.Tags != string.Empty)
                                        .Select(d => d.Tags).Distinct();

                    // Each Tags value may hold several tags; the helper sorts them and, as in the
                    // other tag lists, adds an empty entry.
                    Result = TagsHelper.GetSortedTags(
                        addEmptyString: true,
                        new IEnumerable<string>[] { tagsArray });
                }
            }

            #endregion
        }
    }
}
