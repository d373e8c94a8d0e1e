/*
 * Collects, for one document class, the revision statuses and related-file codes that can be
 * offered as choices. GetArrays or GetArraysAsync sends a private command through the CSLA data
 * portal. The command's DataPortal_Execute reads the database, merges the values configured on the
 * class or as common strings with the values already used by that class's revisions and related
 * files, and stores the two results on the command. CopyArrays then moves those arrays into a new
 * instance, and Clone gives a caller arrays of its own.
 */
using System;
using System.Linq;
using Csla;
using System.Threading.Tasks;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.DalEf;
using Csla.Data;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentRevisionCommonStringValues
    {
        public string[] RevisionStatuses { get; private set; }
        public string[] RelatedFileCodes { get; private set; }

        /// <summary>
        /// Array.Clone makes a shallow copy, so the copy has its own arrays and changing an element
        /// in one does not change the other. The strings are immutable, so sharing them is
        /// harmless.
        /// </summary>
        public DocumentRevisionCommonStringValues Clone()
        {
            var clone = new DocumentRevisionCommonStringValues();
            clone.RevisionStatuses = (string[]) RevisionStatuses.Clone();
            clone.RelatedFileCodes = (string[]) RelatedFileCodes.Clone();
            return clone;
        }

        /// <summary>
        /// Takes the command's array references as they are, without copying them. The command is
        /// dropped right after this call, so the new instance is left as the only holder.
        /// </summary>
        private void CopyArrays(CommandGetValues cmd)
        {
            RevisionStatuses = cmd.RevisionStatuses;
            RelatedFileCodes = cmd.RelatedFileCodes;
        }

        /// <summary>
        /// The constructor is private, so these two factories are the only way to get an instance
        /// outside Clone. Both run the same command and differ only in whether they wait for it
        /// synchronously.
        /// </summary>
        public static DocumentRevisionCommonStringValues GetArrays(Guid documentClassId)
        {
            var cmd = CommandGetValues.Execute(documentClassId);
            var instance = new DocumentRevisionCommonStringValues();
            instance.CopyArrays(cmd);
            return instance;
        }

        public static async Task<DocumentRevisionCommonStringValues> GetArraysAsync(Guid documentClassId)
        {
            var cmd = await CommandGetValues.ExecuteAsync(documentClassId);
            var instance = new DocumentRevisionCommonStringValues();
            instance.CopyArrays(cmd);
            return instance;
        }

        #region Constructors

        private DocumentRevisionCommonStringValues()
        { }

        #endregion

        /// <summary>
        /// Works as a CSLA command: DocumentClassId is the input, and the two arrays are outputs
        /// filled in by DataPortal_Execute.
        /// </summary>
        [Serializable]
        private class CommandGetValues : CslaCommandBase<CommandGetValues>
        {
            #region Executes

            public static CommandGetValues Execute(Guid documentClassId)
            {
                var cmd = new CommandGetValues(documentClassId);
                // The data portal can hand back a different instance, such as a deserialized copy
                // when it runs remotely, so the result must be reassigned to read the outputs.
                cmd = DataPortal.Execute(cmd);
                return cmd;
            }

            public static async Task<CommandGetValues> ExecuteAsync(Guid documentClassId)
            {
                var cmd = new CommandGetValues(documentClassId);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd;
            }

            #endregion

            #region Operational Properties

            public Guid DocumentClassId { get; private set; }
            public string[] RevisionStatuses { get; private set; }
            public string[] RelatedFileCodes { get; private set; }

            #endregion

            #region Constructors

            private void Create(Guid documentClassId)
            {
                DocumentClassId = documentClassId;
            }

            private CommandGetValues(Guid documentClassId)
            {
                Create(documentClassId);
            }

            /// <summary>
            /// CSLA's data portal needs a public parameterless constructor to create or deserialize
            /// the command.
            /// </summary>
            public CommandGetValues()
            { }
            #endregion

            protected override void DataPortal_Execute()
            {
                using (EfDbContext ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // FirstOrDefault returns null when no class has this Id, and the IsNullOrEmpty
                    // check below then skips the configured list.
                    var listValuesString = ctx.DocumentClasses.AsQueryable()
                        .Where(c => c.Id == DocumentClassId).Select(c => c.RevisionStatuses).FirstOrDefault();

                    // Fetch revision statuses used by documents of the document class
                    var revisionStatusesFromRevisions = ctx.DocumentRevisions.AsQueryable()
                        .Where(r => r.Document.DocumentClassId == DocumentClassId && r.Status != string.Empty)
                        .OrderBy(r => r.Status).Select(r => r.Status).Distinct();

                    // Configured values go in first. Values found on revisions are then added only
                    // when ContainsValue reports them missing. For example, configured A and B
                    // with revision statuses B and C give A, B and C, and B is added only once.
                    var combinedRevisionStatuses = new SortValueItems(true);
                    if (!string.IsNullOrEmpty(listValuesString))
                    {
                        string[] listValuesArray = ListValuesHelper.GetListValuesArray(listValuesString);
                        combinedRevisionStatuses.AddRange(listValuesArray);
                    }

                    // The queries are deferred and run only when they are enumerated here and in
                    // AddRange, so all enumeration must stay inside the using block while the
                    // context is open.
                    foreach (var status in revisionStatusesFromRevisions)
                    {
                        if (!combinedRevisionStatuses.ContainsValue(status))
                            combinedRevisionStatuses.Add(status);
                    }

                    RevisionStatuses = combinedRevisionStatuses.GetSortedValues();

                    // Codes of type DocumentRelatedFileCode are global and are not filtered by document
                    // class. Codes taken from related files are limited to this class, and empty
                    // codes are left out.
                    var staticRelatedFileCodes = ctx.CommonStrings.AsQueryable()
                        .Where(s => s.Type == (int)CommonStringType.DocumentRelatedFileCode).Select(s => s.Value).Distinct();
                    var dynamicRelatedFileCodes = ctx.DocumentRelatedFiles.AsQueryable()
                        .Where(f => f.Document.DocumentClassId == DocumentClassId && f.Code != string.Empty)
                        .Select(f => f.Code).Distinct();

                    var combinedRelatedFileCodes = new SortValueItems(true);
                    combinedRelatedFileCodes.AddRange(staticRelatedFileCodes);
                    foreach (var fileCode in dynamicRelatedFileCodes)
                    {
                        if (!combinedRelatedFileCodes.ContainsValue(fileCode))
                            combinedRelatedFileCodes.Add(fileCode);
                    }

                    RelatedFileCodes = combinedRelatedFileCodes.GetSortedValues();
                }
            }
        }
    }
}
