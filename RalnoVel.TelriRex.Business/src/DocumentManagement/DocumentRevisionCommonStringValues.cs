using Csla;
using RalnoVel.TelriRex.DalEf;
using System;
using System.Linq;
using Csla.Data.EF6;
using System.Transactions;
using RalnoVel.TelriRex.DalLinq;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Data;
using Dravidor.Cooperative.Business;
using System.Collections.Generic;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System.ComponentModel.DataAnnotations;
using Dravidor.Office;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// A class to contain arrays of valid common strings for document revisions within a document collection, RevisionStatus and RelatedFileCode.
    /// This class is needed so that when creating the sync files, I have somewhere to easily access these values during the synchronisation code.
    /// It is not be a CSLA object even though we are using Command to get the arrays from the database as that is a useful and necessary tool.
    /// </summary>
    public class DocumentRevisionCommonStringValues
    {
        /// <summary>
        /// An array containing the possible document revision types for this collection.
        /// It is retrieved from the database in a call to Command Get Values and copied from the Command object to these public properties.
        /// </summary>
        public string[] RevisionStatuses { get; private set; }

        /// <summary>
        /// An array containing the possible file codes (e.g. PDF for PDF files) for this collection.
        /// It is retrieved from the database in a call to Command Get Values and copied from the Command object to these public properties.
        /// </summary>
        public string[] RelatedFileCodes { get; private set; }

        /// <summary>
        /// Make a full deep clone of this object.
        /// This is required as the revision value objects are passed standalone to the sync code jobs which update the audit files.
        /// </summary>
        /// <returns>A full deep clone.</returns>
        public DocumentRevisionCommonStringValues Clone()
        {
            DocumentRevisionCommonStringValues clone = new DocumentRevisionCommonStringValues();
            // Copies the arrays themselves, not just the references, so a clone handed to a sync
            // job does not share arrays with this object. If either array is null, Array.Clone is
            // called on null and this throws.
            clone.RevisionStatuses = (string[])RevisionStatuses.Clone();
            clone.RelatedFileCodes = (string[])RelatedFileCodes.Clone();
            return clone;
        }

        /// <summary>
        /// This copies over all of the public properties in this object from the <paramref name="cmd"/>.
        /// </summary>
        /// <param name="cmd">The command object to copy the values from</param>
        private void CopyArrays(CommandGetValues cmd)
        {
            // Takes the command's arrays by reference. The command is discarded right after, so
            // nothing else keeps hold of them.
            RevisionStatuses = cmd.RevisionStatuses;
            RelatedFileCodes = cmd.RelatedFileCodes;
        }

        /// <summary>
        /// Call the command as synchronously to query the database for the array values.
        /// </summary>
        /// <param name="documentCollectionId">The document collection id</param>
        /// <returns>An object containing the populated revision value arrays</returns>
        public static DocumentRevisionCommonStringValues GetArrays(Guid documentCollectionId)
        {
            // Runs through the CSLA data portal, so DataPortal_Execute may run on an application
            // server rather than in this process.
            var cmd = CommandGetValues.GetValues(documentCollectionId);
            var revisionValues = new DocumentRevisionCommonStringValues();
            revisionValues.CopyArrays(cmd);

            return revisionValues;
        }

        /// <summary>
        /// Call the command as asynchronously to query the database for the array values.
        /// </summary>
        /// <param name="documentCollectionId">The document collection id</param>
        /// <returns>An object containing the populated revision value arrays</returns>
        public static async Task<DocumentRevisionCommonStringValues> GetArraysAsync(Guid documentCollectionId)
        {
            // Same as GetArrays, except the portal call is awaited so the caller's thread is not
            // blocked.
            var cmd = await CommandGetValues.GetValuesAsync(documentCollectionId);
            var revisionValues = new DocumentRevisionCommonStringValues();
            revisionValues.CopyArrays(cmd);

            return revisionValues;
        }

        /// <summary>
        /// Private constructor
        /// </summary>
        private DocumentRevisionCommonStringValues()
        {
        }

        #region Command layer private code

        /// <summary>
        /// A private command class to get all distinct revision statuses from the document collection type and the revision records and then
        /// to query the database for all distinct related fie codes.
        /// It contains two string arrays as properties which will be copied back into the parent object.
        /// </summary>
        [Serializable]
        private class CommandGetValues : CommandBase<CommandGetValues>
        {
            // Property declarations -----------------------------------------------------------------
            public Guid DocumentCollectionId { get; private set; }
            /// <summary>
            /// These are filled in DataPortal_Execute. They are only reliable on the command
            /// instance that the portal returns.
            /// </summary>
            public string[] RevisionStatuses { get; private set; }
            public string[] RelatedFileCodes { get; private set; }

            // Factory methods -----------------------------------------------------------------------

            /// <summary>
            /// Private constructor to prevent direct creation
            /// </summary>
            private CommandGetValues(Guid documentCollectionId)
            {
                DocumentCollectionId = documentCollectionId;
            }

            /// <summary>
            /// Call the command object to get values of revision status and related file code for a document collection. 
            /// </summary>
            /// <param name="documentCollectionId">The Document Collection id</param>
            /// <returns>The command result containing the arrays of values</returns>
            public static CommandGetValues GetValues(Guid documentCollectionId)
            {
                // The portal may return a different instance from the one passed in, which happens
                // when it is serialized to a server. The result of Execute has to be used, not the
                // object that was constructed.
                return DataPortal.Execute<CommandGetValues>(new CommandGetValues(documentCollectionId));
            }

            /// <summary>
            /// Call the command object to get values of revision status and related file code for a document collection. 
            /// </summary>
            /// <param name="projectId">The Document Collection id</param>
            /// <returns>The command result containing the arrays of values</returns>
            public static async Task<CommandGetValues> GetValuesAsync(Guid projectId)
            {
                var cmd = new CommandGetValues(projectId);
                // The awaited result replaces cmd for the same reason: the populated values come
                // back on the returned instance.
                cmd = await DataPortal.ExecuteAsync(cmd);

                return cmd;
            }

            // Child creation --------------------------------------------------------------------------

            /// <summary>
            /// Get the default revision statuses of the document collection type and add the distinct revision statuses of all
            /// document revisions in this document collection which are not already contained. Then get the file extension codes
            /// from the common strings and add the distinct related file codes of this document collection which are not already contained.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                // Gets a shared context manager for this connection string. Disposing it releases
                // this code's use of the context.
                using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                {
                    var mEfCtx = ctx.DbContext;

                    // Get the values from the document collection record itself first
                    string defaultValues = mEfCtx.DocumentCollections.Where(c => c.Id == DocumentCollectionId).Select(c => c.DocumentCollectionType.RevisionStatuses).FirstOrDefault();

                    // Query the database for all distinct revision statuses in all document revisions for this document collection
                    var distinctInDatabase = mEfCtx.DocumentRevisions
                        .Where(r => r.Document.DocumentCollectionId == DocumentCollectionId && r.Status != string.Empty)
                        .OrderBy(r => r.Status)
                        .Select(r => r.Status)
                        .Distinct();

                    // The same collection type is used for both lists, so both result arrays are
                    // built by the same de-duplicating and sorting rules.
                    SortValueItems distinctItems = new SortValueItems(true);

                    // Add all values in the values as saved in the document collection itself
                    if (!string.IsNullOrEmpty(defaultValues))
                    {
                        // The collection type holds its statuses as one delimited string. They are
                        // split before being added, so the type's defaults are entered first.
                        string[] arrValues = ListValuesHelper.GetListValuesArray(defaultValues);
                        distinctItems.AddRange(arrValues);
                    }

                    // Add all db values, but there are likely to be duplicates, so check before adding.
                    foreach (var dbValue in distinctInDatabase) 
                    {
                        // Statuses already used in revisions but missing from the type's defaults
                        // are appended here. A status in both places therefore appears only once.
                        if (!distinctItems.ContainsValue(dbValue))
                            distinctItems.Add(dbValue);
                    }
                    
                    // The result is sorted by the collection, so the OrderBy in the query does not
                    // decide the final order.
                    RevisionStatuses = distinctItems.GetSortedValues();

                    // Query the database for all distinct related file codes in all documents for this document collection
                    var relatedFileCodeDefaults = mEfCtx.CommonStrings
                        .Where(s => s.Type == (int)CommonStringType.FileExtensionCode)
                        .OrderBy(s => s.Value)
                        .Select(s => s.Value);
                    // Empty codes are filtered out in the query, so a blank entry never joins the
                    // list. Null codes are not excluded by this test.
                    var relatedFileCodesInDb = mEfCtx.DocumentRelatedFiles
                        .Where(f => f.Document.DocumentCollectionId == DocumentCollectionId && f.Code != string.Empty)
                        .OrderBy(f => f.Code)
                        .Select(f => f.Code)
                        .Distinct();

                    // Add all codes already defined in common strings.
                    distinctItems = new SortValueItems(true);
                    // Starts again from a fresh collection, so revision statuses never mix into
                    // the file codes. The file extension codes from common strings go in first,
                    // and codes used by this collection's related files are added below.
                    distinctItems.AddRange(relatedFileCodeDefaults);
                    
                    // Add all db values, but there are likely to be duplicates, so check before adding.
                    foreach (var dbValue in relatedFileCodesInDb)
                    {
                        // Skips codes that are already in common strings, so each code appears
                        // once.
                        if (!distinctItems.ContainsValue(dbValue))
                            distinctItems.Add(dbValue);
                    }

                    RelatedFileCodes = distinctItems.GetSortedValues();
                }
            }
        }

        #endregion
    }
}
