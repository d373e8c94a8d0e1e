using System;
using Csla;
using Dravidor.Business.Csla;
using System.Linq;
using Dravidor.Cooperative.DalEf;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;
using System.Threading.Tasks;
using Dravidor.Business;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;


namespace RalnoVel.TelriRex.Business {
    /// <summary>
	/// CLASS:			ModelUsedStringValues
	/// 
	/// PLATFORM:		C# (Visual Studio version 2010, 2012, 2013 or 2015)
	/// 
	/// TYPE:			Read-Only-Class
	/// 
	/// DESCRIPTION:	This class retrieves the unique and distinct Taxonomy Category values
    ///                 that are being used by its child Models specified by the given ProjectId.
    ///
	///                 The Taxonomy Category values are returned as a tree structured data should
	///                 you also need to get any higher level taxonomy categories that are not
	///                 being used by the requested Models yet.
	///                 
	///                 However, viewing values that are not being used isn't a good idea because they
	///                 cannot be applied nor removed for any of the Models so they will remain
	///                 read-only entries.
	/// </summary>
	public class ModelUsedStringValues {

        /// <summary>
        /// Null until a factory method fills it, since the only constructor is private and sets
        /// nothing.
        /// </summary>
        public string[] Categories { get; private set; }

        public ModelUsedStringValues Clone() {
            // The array is copied so that editing the clone's categories never changes this
            // instance's array.
            var instance = new ModelUsedStringValues { Categories = (string[])Categories.Clone() };
            return instance;
        }

        /// <summary>
        /// Runs the query through the data portal, so it may execute on an application server
        /// rather than in this process.
        /// </summary>
        public static ModelUsedStringValues GetArrays(Guid projectId) {
            var cmd = CommandGetValues.Execute(projectId);
            var instance = new ModelUsedStringValues { Categories = cmd.Categories };
            return instance;
        }

        public static async Task<ModelUsedStringValues> GetArraysAsync(Guid projectId) {
            var cmd = await CommandGetValues.ExecuteAsync(projectId);
            var instance = new ModelUsedStringValues { Categories = cmd.Categories };
            return instance;
        }

        /// <summary>
        /// Private so that instances only come from GetArrays or GetArraysAsync, which always set
        /// Categories.
        /// </summary>
        private ModelUsedStringValues() { /* require use of factory methods */ }

        [Serializable]
        private class CommandGetValues : CslaCommandBase<CommandGetValues> {
            // used by factory methods
            public static CommandGetValues Execute(Guid projectId) {
                var cmd = new CommandGetValues(projectId);
                cmd = DataPortal.Execute(cmd);
                return cmd;
            }

            public static async Task<CommandGetValues> ExecuteAsync(Guid projectId) {
                var cmd = new CommandGetValues(projectId);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd;
            }

            public Guid ProjectId { get; private set; }
            public string[] Categories { get; private set; }      // results

            private void Create(Guid projectId) {
                ProjectId = projectId;
            }
            private CommandGetValues(Guid projectId) { Create(projectId); }
            /// <summary>
            /// The public parameterless constructor lets the data portal create and serialize the
            /// command.
            /// </summary>
            public CommandGetValues() { }

            protected override void DataPortal_Execute() {

                // A new context is opened for each execution and disposed when the query finishes.
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString)) {

                    //first get the Category taxonomy, from which the Taxonomy Paths are taken
                    var category = ctx.Taxonomies
                        .Where(t => t.Type == (int)TaxonomyType.Model)
                        .Select(t => t.Value)
                        .FirstOrDefault();

                    //now get all the Categories from the Analysis Models for that projectId 
                    //this list will have Leaf Node Category Names.
                    var childValues = ctx.ModelBases
                        .Where(m => m.JobBase.ProjectId == ProjectId && m.Category != "")
                        .OrderBy(m => m.Category)
                        .Select(m => m.Category)
                        .Distinct();

                    // If no Category taxonomy row exists, category is null here, so this call
                    // depends on how GetTaxonomyPaths treats a null string.
                    var taxonomyPaths = Dravidor.Business.IHasTaxonomyExtensions.GetTaxonomyPaths(category);

                    // Models with an empty category are filtered out above, so blank values never
                    // reach the sorted result.
                    Categories = SortValueItemsHelper.GetSortedValues(true, taxonomyPaths, childValues);
                }
            }
        }
    }
}
