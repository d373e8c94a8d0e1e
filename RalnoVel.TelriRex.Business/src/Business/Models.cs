/*
 * Loads and saves an editable list of a project's models together with their site datums and site
 * points. Fetch pulls base model rows in id chunks and turns them into ModelDto records. For each
 * chunk it reads the datums and points of exactly those models in two more queries, then assembles
 * each Model from the three. Update runs Child_Update and one batched save inside a transaction.
 * Afterwards it reads back LastChanged values through a separate command for the ids Child_Update
 * collected and loads them into the matching items.
 */
using Csla;
using RalnoVel.TelriRex.DalEf;
using Csla.Data.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business {
    /// <summary>
    /// CLASS:			Models
    /// 
    /// PLATFORM:		C# (Visual Studio version 2010, 2012, 2013 or 2015)
    /// 
    /// TYPE:			Child-Editable-List-Class
    /// 
    /// DESCRIPTION:	This class stores and manipulates a list of Model objects which
    ///                 take place of detailed data for a site within a Project and a Job.
    /// </summary>
    [Serializable]
    public class Models : CoreBusinessListBase<Models, Model> {
        #region Business Methods

        public Guid ProjectId { get; private set; }
        #endregion // Business Methods

        #region Factory Methods

        [Serializable]
        class Criteria : CriteriaBase<Criteria> {
            public Guid ProjectId { get; private set; }
            public Guid[] ModelIds { get; private set; }

            /// <summary>
            /// A null modelIds becomes an empty array, which the fetch treats as no id filter. An
            /// explicit empty array becomes { Guid.Empty }, so it filters on that single id instead
            /// of falling into the unfiltered case.
            /// </summary>
            public Criteria(Guid projectId, Guid[] modelIds) {
                ProjectId = projectId;
                if (modelIds == null)
                    ModelIds = new Guid[0];
                else {
                    if (modelIds.Length == 0) ModelIds = new Guid[] { Guid.Empty };
                    else ModelIds = modelIds;
                }
            }
        }

        /// <summary>
        /// Leaving modelIds null fetches every model of the project.
        /// </summary>
        public static Models GetModels(Guid projectId, Guid[] modelIds = null) {
            var criteria = new Criteria(projectId, modelIds);
            return DataPortal.Fetch<Models>(criteria);
        }

        public static async Task<Models> GetModelsAsync(Guid projectId, Guid[] modelIds = null) {
            var criteria = new Criteria(projectId, modelIds);
            return await DataPortal.FetchAsync<Models>(criteria);
        }

        #endregion // Factory Methods

        #region Data Access

        /// <summary>
        /// The project's models (only those with the given ids when ids were given), each with its
        /// site datums and site points.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria) {
            RaiseListChangedEvents = false;
            ProjectId = criteria.ProjectId;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString)) {
                var projectId = criteria.ProjectId;
                // With no ids, a single null chunk runs the unfiltered query once. Otherwise the
                // ids pass through GuidArraySplitter.SplitIfGT2000, and each returned array is
                // queried on its own, so the list is the concatenation of the per-chunk results.
                var chunks = criteria.ModelIds.Length == 0
                    ? new List<Guid[]> { null }
                    : GuidArraySplitter.SplitIfGT2000(criteria.ModelIds);
                foreach (var ids in chunks) {
                    var models = ctx.ModelBases.Where(m => m.JobBase.ProjectId == projectId);
                    if (ids != null)
                        models = models.Where(m => ids.Contains(m.Id));
                    // The filtered base models go to ModelDto.Load, which left-joins each one to
                    // its own model row and its project.
                    var dtos = ModelDto.Load(ctx, models.OrderBy(m => m.FileName));
                    // Datums and points are queried only for the models this chunk actually
                    // returned, not for every requested id.
                    var modelIds = dtos.Select(d => d.ModelBase.Id).ToArray();
                    // Ordered by Number before ToLookup, which keeps source order inside each
                    // group, so each model's datums arrive in number order.
                    var siteDatums = ctx.SiteDatums.Where(d => modelIds.Contains(d.ModelId)).OrderBy(d => d.Number).ToArray()
                        .ToLookup(d => d.ModelId);
                    var sitePoints = ctx.SitePoints.Where(p => modelIds.Contains(p.ModelId)).OrderBy(p => p.Number).ToArray()
                        .ToLookup(p => p.ModelId);
                    foreach (var dto in dtos) {
                        var id = dto.ModelBase.Id;
                        // Indexing a lookup with a missing key yields an empty sequence, so a
                        // model without datums or points gets empty arrays.
                        Add(Model.GetModel(dto, siteDatums[id].ToArray(), sitePoints[id].ToArray()));
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        [Transactional(TransactionalTypes.EnterpriseServices)]
        protected override void DataPortal_Update() {
            var modelIds = new List<Guid>();
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString)) {
                // The scope times out after five minutes. SetCommandTimeout takes seconds, so the
                // value 300 below also allows each command five minutes.
                using (var scope = new TransactionScope(TransactionScopeOption.Required, TimeSpan.FromMinutes(5))) {
                    var ctx = (EfDbContext)dbContextManager.DbContext;
                    //increase the timeout to save.  It can be upto 30 seconds
                    ctx.Database.SetCommandTimeout(300);
                    // Child_Update receives modelIds to fill; the read-back after the scope runs
                    // only when the list ends up non-empty.
                    Child_Update(modelIds);
                    //apply all batched updates
                    ctx.BatchProcessor.SaveChanges();
                    // Without Complete, disposing the scope rolls the batched changes back.
                    scope.Complete();
                }
            }
            //outside the transaction scope, get the last changed properties, since the triggers have updated the value
            if (modelIds.Count > 0) {
                // Items are matched by Id, and an item with no entry keeps its current values.
                var model_LastChanged_Dict = GetModelLastChangedDatas(modelIds);
                foreach (var model in this) {
                    ModelLastChangedDto lastChangedDto;
                    if (model_LastChanged_Dict.TryGetValue(model.Id, out lastChangedDto))
                        model.LoadLastChanged(lastChangedDto);
                }
            }
        }

        static Dictionary<Guid, ModelLastChangedDto> GetModelLastChangedDatas(List<Guid> modelIds) {
            return CommandGetModelLastChangedData.Execute(modelIds);
        }

        [Serializable]
        private class CommandGetModelLastChangedData : CslaCommandBase<CommandGetModelLastChangedData> {

            // used by factory methods
            public static Dictionary<Guid, ModelLastChangedDto> Execute(List<Guid> modelIds) {
                var cmd = new CommandGetModelLastChangedData(modelIds);
                // DataPortal.Execute returns the executed command instance, whose Result is handed
                // back.
                cmd = DataPortal.Execute(cmd);
                return cmd.Result;
            }

            public List<Guid> ModelIds { get; private set; }
            public Dictionary<Guid, ModelLastChangedDto> Result { get; private set; }

            private void Create(List<Guid> modelIds) {
                ModelIds = modelIds;
            }
            private CommandGetModelLastChangedData(List<Guid> modelIds) { Create(modelIds); }
            public CommandGetModelLastChangedData() { }

            protected override void DataPortal_Execute() {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString)) {
                    Result = new Dictionary<Guid, ModelLastChangedDto>();
                    // Ids are queried chunk by chunk. ToDictionary throws on an Id repeated within
                    // one chunk, but the indexer assignment below lets a later chunk overwrite an
                    // earlier entry.
                    foreach (var ids in GuidArraySplitter.SplitIfGT2000(ModelIds.ToArray())) {
                        // Reads ctx.Models, so an id with no Models row is simply absent from
                        // Result.
                        var batch = ctx.Models
                            .Where(m => ids.Contains(m.Id))
                            .Select(m => new ModelLastChangedDto {
                                Id = m.Id,
                                BaseLastChanged = m.ModelBase.LastChanged,
                                ThisLastChanged = m.LastChanged
                            })
                            .ToDictionary(m => m.Id);
                        foreach (var pair in batch)
                            Result[pair.Key] = pair.Value;
                    }
                }
            }
        }
        #endregion  // Data Access

    }
}
