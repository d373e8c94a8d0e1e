/*
 * Collects the distinct category strings for one project by running a CSLA command through the
 * data portal and copying its result into an instance. The command's DataPortal_Execute combines
 * category values stored as common strings with the categories already used on that project's
 * issues. Sync and async factories differ only in how the command is executed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Core;
using RalnoVel.TelriRex.DalEf;
using Csla.Security;
using Csla.Serialization;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    public class OutIssueCommonStringValues
    {
        // Data values.
        public string[] Categories { get; private set; }

        /// <summary>
        /// Get a copy of the collection of distinct values by type.
        /// </summary>
        public OutIssueCommonStringValues Clone()
        {
            // Categories is copied into a new array, so changing the clone's array leaves the
            // original untouched; the strings themselves are shared.
            var clone = new OutIssueCommonStringValues
            {
                Categories = (string[])Categories.Clone()
            };
            return clone;
        }

        /// <summary>
        /// Get the collection of distinct values from a command object.
        /// </summary>
        public static OutIssueCommonStringValues GetArrays(Guid projectId)
        {
            // The executed command's Categories array is taken over by reference, without copying.
            var cmd = CommandGetCommonStringValues.Execute(projectId);
            var command = new OutIssueCommonStringValues
            {
                Categories = cmd.Categories
            };
            return command;
        }
        /// <summary>
        /// Get the collection of distinct values from a command object asynchronously.
        /// </summary>
        public static async Task<OutIssueCommonStringValues> GetArraysAsync(Guid projectId)
        {
            var cmd = await CommandGetCommonStringValues.ExecuteAsync(projectId);
            var instance = new OutIssueCommonStringValues
            {
                Categories = cmd.Categories
            };
            return instance;
        }

        /// <summary>
        /// Private, so instances come only from the factories.
        /// </summary>
        private OutIssueCommonStringValues() { }

        /// <summary>
        /// Carries ProjectId to DataPortal_Execute and carries Categories back to the caller.
        /// </summary>
        [Serializable()]
        private class CommandGetCommonStringValues : CslaCommandBase<CommandGetCommonStringValues>
        {
            public static CommandGetCommonStringValues Execute(Guid projectId)
            {
                var cmd = new CommandGetCommonStringValues(projectId);
                // The data portal may return a different instance after execution, so the returned
                // command is the one kept.
                cmd = DataPortal.Execute(cmd);
                return cmd;
            }
            public static async Task<CommandGetCommonStringValues> ExecuteAsync(Guid projectId)
            {
                var cmd = new CommandGetCommonStringValues(projectId);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd;
            }

            // Input values
            public Guid ProjectId { get; private set; }

            // Results values and total display
            public string[] Categories { get; private set; }

            private void Create(Guid projectId)
            {
                ProjectId = projectId;
            }

            public CommandGetCommonStringValues(Guid projectId) { Create(projectId); }
            /// <summary>
            /// Parameterless constructor for the data portal's serialization; it leaves ProjectId
            /// at its default.
            /// </summary>
            public CommandGetCommonStringValues() { }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Common strings of the category type are taken for every project, while issue
                    // categories are limited to ProjectId and skip empty strings. Both queries are
                    // deferred until enumerated, which must happen before the using block disposes
                    // the context.
                    var valueQuery = ctx.CommonStrings.Where(s => s.Type == (int)CommonStringType.OutIssueCategory).Select(s => s.Value).Distinct();
                    var issueQuery = ctx.OutIssues.Where(d => d.ProjectId == ProjectId && d.Category != string.Empty).Select(d => d.Category).Distinct();
                    Categories = SortValueItemsHelper.GetSortedValues(valueQuery, issueQuery);
                }
            }
        }
    }
}
