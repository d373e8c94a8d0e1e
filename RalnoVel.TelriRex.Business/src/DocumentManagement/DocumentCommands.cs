/*
 * Runs database lookups for documents through CSLA command objects and loads a project's out-issue
 * history into the document. A caller uses a static factory, which builds a command from its
 * inputs, hands it to the data portal and reads Result from the command the portal returns.
 * DataPortal_Execute fills that result on the side that runs the command. The history loader uses
 * a flag so that a call made while a load is running does nothing.
 */
using Csla;
using Dravidor.Business.Csla;
using Microsoft.EntityFrameworkCore;
using Dravidor.Data.Ef;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public partial class Document
    {
        #region Command classes
        private partial class CommandGetLastStringValue : CslaCommandBase<CommandGetLastStringValue>
        {

            /// <summary>
            /// Stores the query inputs on the command; the constructor below delegates here so the
            /// values are set in one place.
            /// </summary>
            private void Create(Guid documentCollectionId, Guid documentClassId, int applicationType, DocumentPropertyTypeEnum propertyType)
            {
                this.DocumentCollectionId = documentCollectionId;
                this.DocumentClassId = documentClassId;
                this.ApplicationType = applicationType;
                this.PropertyType = propertyType;
            }

            private CommandGetLastStringValue(Guid documentCollectionId, Guid documentClassId, int applicationType, DocumentPropertyTypeEnum propertyType)
            {
                this.Create(documentCollectionId, documentClassId, applicationType, propertyType);
            }

            public CommandGetLastStringValue() { }
        }

        [Serializable]
        private class CommandGetStringValues : CslaCommandBase<CommandGetStringValues>
        {
            #region factory methods
            public static string[] Execute(Guid documentCollectionId, DocumentPropertyTypeEnum propertyType)
            {
                var cmd = new CommandGetStringValues(documentCollectionId, propertyType);
                // The data portal returns the command after it has run, and that returned object
                // carries Result, so cmd is reassigned before it is read.
                cmd = DataPortal.Execute<CommandGetStringValues>(cmd);
                return cmd.Result;
            }

            public static async Task<string[]> ExecuteAsync(Guid documentCollectionId, DocumentPropertyTypeEnum propertyType)
            {
                var cmd = new CommandGetStringValues(documentCollectionId, propertyType);
                cmd = await DataPortal.ExecuteAsync<CommandGetStringValues>(cmd);
                return cmd.Result;
            }
            #endregion

            #region properties
            public Guid DocumentCollectionId { get; private set; }
            public DocumentPropertyTypeEnum PropertyType { get; private set; }
            public string[] Result { get; private set; }
            #endregion

            #region initialisation and clean-up code
            private void Create(Guid documentCollectionId, DocumentPropertyTypeEnum propertyType)
            {
                this.DocumentCollectionId = documentCollectionId;
                this.PropertyType = propertyType;
            }

            private CommandGetStringValues(Guid documentCollectionId, DocumentPropertyTypeEnum propertyType)
            {
                this.Create(documentCollectionId, propertyType);
            }

            public CommandGetStringValues() { /* require use of factory methods */ }
            #endregion

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // The enum member's name becomes the column name, so each member used here
                    // must match a column of dbo.Document; only the collection id is passed as a
                    // parameter, while NULL and empty values are filtered out and duplicates are
                    // collapsed by DISTINCT.
                    string sql = "SELECT DISTINCT(" + this.PropertyType.ToString() + ") AS Value"
                        + " FROM dbo.Document"
                        + " WHERE " + this.PropertyType.ToString() + " IS NOT NULL "
                        + "   AND " + this.PropertyType.ToString() + " <> ''"
                        + "   AND DocumentCollectionId = {0}"
                        ;

                    // EF Core turns {0} into a parameter holding DocumentCollectionId and maps
                    // each row to ReturnValue<string> through the Value alias; when no rows match,
                    // Result is an empty array.
                    Result =
                        ctx.Set<ReturnValue<string>>().FromSqlRaw(sql, DocumentCollectionId)
                        .Select(v => v.Value)
                        .ToArray()
                        ;
                }
            }
        }
        #endregion


        #region Private Methods
        /// <summary>
        /// Loads only for documents owned by a project and only when no load is already in
        /// progress.
        /// </summary>
        private async Task LoadIssueHistory()
        {
            if (this.OwnerType == RalnoVel.TelriRex.Business.OwnerType.Project && this.m_isLoadingOutIssueHistory == false)
            {
                // Set before the first await, so a second call that arrives during the awaits sees
                // true and returns at once.
                this.m_isLoadingOutIssueHistory = true;
                try
                {
                    var projectConfig = await ProjectConfig.GetProjectConfigAsync(this.OwnerId);
                    this.m_outIssueHistory = await RalnoVel.TelriRex.Business.OutIssueHistoryList.GetDocumentHistoryAsync(projectConfig, this.m_id);
                    // Raises the change notification so that listeners read the new history.
                    OnPropertyChanged(Document.OutIssueHistoryProperty);
                }
                catch (Exception ex)
                {
                    // The exception is passed on only when a handler instance exists, otherwise it
                    // is dropped; m_outIssueHistory then keeps its previous value.
                    if (CtExceptionHandler.HasInstance) CtExceptionHandler.HandleException(ex);
                }
                finally
                {
                    // Cleared in finally so a failed load does not block later attempts.
                    this.m_isLoadingOutIssueHistory = false;
                }
            }
        }
        #endregion
    }
}
