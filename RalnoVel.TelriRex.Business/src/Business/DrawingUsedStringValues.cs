/*
 * Collects, for one project, the distinct values already used in ten text fields of its drawings,
 * each as a sorted string array. GetArrays and GetArraysAsync build a private CSLA command that
 * holds the project id and run it through the data portal. They then copy its ten output arrays
 * onto a new instance whose setters are private. The command's DataPortal_Execute opens one EF
 * context and runs one distinct-value query per field, filtered by project. It passes each result
 * to SortValueItemsHelper. Categories are also merged with the taxonomy paths of the drawing
 * object class.
 */
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    public class DrawingUsedStringValues
    {
        #region Public properties

        public string[] Categories
        {
            get; private set;
        }

        public string[] Classifications
        {
            get; private set;
        }

        public string[] Clients
        {
            get; private set;
        }

        public string[] Comments
        {
            get; private set;
        }

        public string[] Descriptions
        {
            get; private set;
        }

        public string[] Identifiers
        {
            get; private set;
        }

        public string[] Labels
        {
            get; private set;
        }

        public string[] Remarks
        {
            get; private set;
        }

        public string[] Subjects
        {
            get; private set;
        }

        public string[] WorkflowStatuses
        {
            get; private set;
        }

        #endregion Public properties

        public static DrawingUsedStringValues GetArrays(Guid projectId)
        {
            // Outputs are read from the command the data portal returns, which is where
            // DataPortal_Execute left its results.
            var cmd = CommandGetValues.Execute(projectId);
            DrawingUsedStringValues instance = new DrawingUsedStringValues();
            instance.Categories = cmd.Categories;
            instance.Classifications = cmd.Classifications;
            instance.Clients = cmd.Clients;
            instance.Comments = cmd.Comments;
            instance.Descriptions = cmd.Descriptions;
            instance.Identifiers = cmd.Identifiers;
            instance.Labels = cmd.Labels;
            instance.Remarks = cmd.Remarks;
            instance.Subjects = cmd.Subjects;
            instance.WorkflowStatuses = cmd.WorkflowStatuses;
            return instance;
        }

        /// <summary>
        /// Async twin of GetArrays with the same copying; a new field has to be added to both
        /// methods and to the command.
        /// </summary>
        public static async Task<DrawingUsedStringValues> GetArraysAsync(Guid projectId)
        {
            var cmd = await CommandGetValues.ExecuteAsync(projectId);
            DrawingUsedStringValues instance = new DrawingUsedStringValues();
            instance.Categories = cmd.Categories;
            instance.Classifications = cmd.Classifications;
            instance.Clients = cmd.Clients;
            instance.Comments = cmd.Comments;
            instance.Descriptions = cmd.Descriptions;
            instance.Identifiers = cmd.Identifiers;
            instance.Labels = cmd.Labels;
            instance.Remarks = cmd.Remarks;
            instance.Subjects = cmd.Subjects;
            instance.WorkflowStatuses = cmd.WorkflowStatuses;
            return instance;
        }

        /// <summary>
        /// The private constructor means instances come only from GetArrays or GetArraysAsync.
        /// </summary>
        DrawingUsedStringValues() { }

        #region Command

        /// <summary>
        /// Serializable because the CSLA data portal may serialize the command to run it elsewhere
        /// and send it back.
        /// </summary>
        [Serializable]
        private class CommandGetValues : CslaCommandBase<CommandGetValues>
        {
            public static CommandGetValues Execute(Guid projectId)
            {
                CommandGetValues cmd = new CommandGetValues(projectId);
                // The result is reassigned because the data portal may return a different instance
                // than the one passed in, and only the returned one is sure to hold the filled
                // outputs.
                cmd = Csla.DataPortal.Execute(cmd);
                return cmd;
            }

            public static async Task<CommandGetValues> ExecuteAsync(Guid projectId)
            {
                CommandGetValues cmd = new CommandGetValues(projectId);
                cmd = await Csla.DataPortal.ExecuteAsync(cmd);
                return cmd;
            }

            #region Properties

            /// <summary>
            /// ProjectId is the only input and filters every query in DataPortal_Execute; it is set
            /// only through Create from the private constructor.
            /// </summary>
            public Guid ProjectId
            {
                get;
                private set;
            }

            #endregion Properties

            #region Output Properties

            public string[] Categories
            {
                get; private set;
            }

            public string[] Classifications
            {
                get; private set;
            }

            public string[] Clients
            {
                get; private set;
            }

            public string[] Comments
            {
                get; private set;
            }

            public string[] Descriptions
            {
                get; private set;
            }

            public string[] Identifiers
            {
                get; private set;
            }

            public string[] Labels
            {
                get; private set;
            }

            public string[] Remarks
            {
                get; private set;
            }

            public string[] Subjects
            {
                get; private set;
            }

            public string[] WorkflowStatuses
            {
                get; private set;
            }

            #endregion Output Properties

            #region Factory/Create

            private void Create(Guid projectId)
            {
                ProjectId = projectId;
            }

            #endregion Factory/Create

            #region Constructors

            private CommandGetValues(Guid projectId) { Create(projectId); }

            /// <summary>
            /// Parameterless constructor for the framework to create the command; ProjectId then
            /// keeps its default Guid.Empty until set.
            /// </summary>
            public CommandGetValues() { }

            #endregion Constructors

            #region DataPortal operations

            /// <summary>
            /// Each query is deferred and handed to SortValueItemsHelper unexecuted. Because the
            /// outputs are string arrays, each query is run while the context is still open inside
            /// the using block.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (EfDbContext context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Retrieve the default ObjectClass.
                    // This is used to filter the Categories values.
                    string objectClass = context.Taxonomies.Where(t => t.Type == (int)TaxonomyType.Drawing).Select(t => t.Value).FirstOrDefault();
                    // Drawings' Categories are hierarchical strings. Here we get the set of Category instances for each hierarchical string.
                    var qryCategories = context.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == this.ProjectId && d.Category != string.Empty).OrderBy(d => d.Category).Select(d => d.Category).Distinct();
                    // The taxonomy paths of the ObjectClass are combined with the used Categories to
                    // generate the list of values for Category editing, which
                    // is defined as AutoCompleteHierarchical.
                    string[] categoryPaths = Dravidor.Business.IHasTaxonomyExtensions.GetTaxonomyPaths(objectClass);
                    // objectClass comes from FirstOrDefault, so it is null when no drawing
                    // taxonomy exists, and it is passed to GetTaxonomyPaths as is. This call alone
                    // passes true and the taxonomy paths along with the used categories.
                    Categories = SortValueItemsHelper.GetSortedValues(true, categoryPaths, qryCategories);
                    // The remaining nine fields all follow one pattern: skip null and empty
                    // values, take Distinct in the database, and leave ordering to
                    // GetSortedValues.
                    var qryClassifications = context.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == this.ProjectId && d.Classification != null && d.Classification != string.Empty).Select(d => d.Classification).Distinct();
                    Classifications = SortValueItemsHelper.GetSortedValues(qryClassifications);
                    var qryClients = context.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == this.ProjectId && d.Client != null && d.Client != string.Empty).Select(d => d.Client).Distinct();
                    Clients = SortValueItemsHelper.GetSortedValues(qryClients);
                    var qryComments = context.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == this.ProjectId && d.Comment != null && d.Comment != string.Empty).Select(d => d.Comment).Distinct();
                    Comments = SortValueItemsHelper.GetSortedValues(qryComments);
                    var qryDescriptions = context.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == this.ProjectId && d.Description != null && d.Description != string.Empty).Select(d => d.Description).Distinct();
                    Descriptions = SortValueItemsHelper.GetSortedValues(qryDescriptions);
                    var qryIdentifiers = context.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == this.ProjectId && d.Identifier != null && d.Identifier != string.Empty).Select(d => d.Identifier).Distinct();
                    Identifiers = SortValueItemsHelper.GetSortedValues(qryIdentifiers);
                    var qryLabels = context.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == this.ProjectId && d.Label != null && d.Label != string.Empty).Select(d => d.Label).Distinct();
                    Labels = SortValueItemsHelper.GetSortedValues(qryLabels);
                    var qryRemarks = context.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == this.ProjectId && d.Remark != null && d.Remark != string.Empty).Select(d => d.Remark).Distinct();
                    Remarks = SortValueItemsHelper.GetSortedValues(qryRemarks);
                    var qrySubjects = context.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == this.ProjectId && d.Subject != null && d.Subject != string.Empty).Select(d => d.Subject).Distinct();
                    Subjects = SortValueItemsHelper.GetSortedValues(qrySubjects);
                    var qryWorkflowStatus = context.Drawings.Where(d => d.DrawingBase.JobBase.ProjectId == this.ProjectId && d.WorkflowStatus != null && d.WorkflowStatus != string.Empty).Select(d => d.WorkflowStatus).Distinct();
                    // WorkflowStatuses is the last output set; the command then returns with all
                    // ten arrays assigned.
                    WorkflowStatuses = SortValueItemsHelper.GetSortedValues(qryWorkflowStatus);
                }
            }
            #endregion DataPortal operations
        }

        #endregion Command
    }
}
