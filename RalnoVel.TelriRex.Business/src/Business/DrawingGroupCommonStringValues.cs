/*
 * Builds the list of category suggestions for drawing groups in one project. A data portal command
 * reads the predefined CommonStrings of the DrawingGroupCategory type, then adds every distinct
 * non-empty category already used by groups in the project's jobs that the predefined list lacks.
 * GetArrays and GetArraysAsync run the command and copy its Categories array into a new instance.
 */
using System;
using System.Linq;

using Csla;
using Csla.Data.EF6;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

using ContextManager = Csla.Data.EF6.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>;

namespace RalnoVel.TelriRex.Business
{
    public class DrawingGroupCommonStringValues
    {
        public string[] Categories { get; private set; }

        public DrawingGroupCommonStringValues Clone()
        {
            var commonStringValues = new DrawingGroupCommonStringValues();
            // Copies the array, so edits to the clone's array do not reach this instance. The
            // strings themselves are shared.
            commonStringValues.Categories = (string[])Categories.Clone();
            return commonStringValues;
        }

        private DrawingGroupCommonStringValues() { }

        #region Data Access

        [Serializable]
        private class CommandGetCommonStringValues : CommandBase<CommandGetCommonStringValues>
        {
            public System.Guid ProjectId { get; private set; }
            public string[] Categories { get; private set; }

            /// <summary>
            /// Private, so the command is built only through GetValues or GetValuesAsync.
            /// </summary>
            private CommandGetCommonStringValues(Guid projectId)
            {
                ProjectId = projectId;
            }

            public static CommandGetCommonStringValues GetValues(System.Guid projectId)
            {
                return DataPortal.Execute<CommandGetCommonStringValues>(new CommandGetCommonStringValues(projectId));
            }
            public static async System.Threading.Tasks.Task<CommandGetCommonStringValues> GetValuesAsync(System.Guid projectId)
            {
                var cmd = new CommandGetCommonStringValues(projectId);
                cmd = await DataPortal.ExecuteAsync<CommandGetCommonStringValues>(cmd);
                return cmd;
            }

            protected override void DataPortal_Execute()
            {
                using (var ctx = ContextManager.GetManager(ConnectionStringHelper.ConnectionString))
                {
                    var db = ctx.DbContext;

                    var q = from s in db.CommonStrings
                            where s.Type == (int)CommonStringType.DrawingGroupCategory
                            orderby s.Value
                            select new SortValueItem(s.Value);
                    // Groups are matched to the project through each group's job and its JobBase.
                    // Empty categories are left out.
                    var qd = from d in db.DrawingGroups
                             where d.Job.JobBase.ProjectId == ProjectId && d.Category != string.Empty
                             orderby d.Category
                             select d.Category;

                    var values = new SortValueItems();
                    values.AddRange(q);
                    // ContainsValue skips categories already in the predefined list. For example,
                    // predefined "Civil" and used "Civil" and "Mech" add only "Mech". The final
                    // order comes from GetSortedValues.
                    foreach (var value in qd.Distinct())
                    {
                        if (!values.ContainsValue(value))
                            values.Add(value);
                    }

                    Categories = values.GetSortedValues();
                }
            }
        }

        public static DrawingGroupCommonStringValues GetArrays(System.Guid projectId)
        {
            var cmd = CommandGetCommonStringValues.GetValues(projectId);

            var item = new DrawingGroupCommonStringValues();
            // Takes the array the data portal returned on the command; the async version does the
            // same.
            item.Categories = cmd.Categories;
            return item;
        }
        public static async System.Threading.Tasks.Task<DrawingGroupCommonStringValues> GetArraysAsync(System.Guid projectId)
        {
            var cmd = await CommandGetCommonStringValues.GetValuesAsync(projectId);

            var item = new DrawingGroupCommonStringValues();
            item.Categories = cmd.Categories;
            return item;
        }

        #endregion
    }
}
