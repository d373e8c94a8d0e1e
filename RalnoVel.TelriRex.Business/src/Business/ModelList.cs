/*
 * Builds a read-only, sorted list of ModelInfo items for either one job or a whole project,
 * depending on whether the criteria carries a job id. DataPortal_Fetch queries the base model rows
 * into ModelInfoDto records and attaches the folder path data for each record's job. It then turns
 * each record into a ModelInfo child and adds it while the list is briefly made writable. The
 * lookups scan the filled list by id or by file name.
 */
using Csla;
using Csla.Data.EntityFrameworkCore;
using LogicNP.CryptoLicensing;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Configuration;
using System.Threading.Tasks;
using RalnoVel.TelriRex.DalEf;
using System.Transactions;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business {
    /// <summary>
    /// CLASS:			ModelList
    /// 
    /// PLATFORM:		C# (Visual Studio version 2010, 2012, 2013 or 2015)
    /// 
    /// TYPE:			Read-Only-List-Class
    /// 
    /// DESCRIPTION:	This class lists all the Models with the given Job ID or
    /// 				all the Models of the given Project ID.
    /// 	
    ///                 Contains public member functions that retrieve a ModelInfo class.
    /// </summary>
    [Serializable]
    public class ModelList : CategoryReadOnlyListBase<ModelList, ModelInfo>, IModelList, IHasProjectId, IHasJobId {
        #region Properties

        public Guid ProjectId { get; private set; }

        /// <summary>
        /// Assigned only in the job branch of DataPortal_Fetch, so a project-wide list keeps
        /// Guid.Empty here.
        /// </summary>
        public Guid JobId { get; private set; }

        #endregion // Properties

        #region Business Methods

        /// <summary>
        /// Linear scan that returns the first item with this id, or null when none matches.
        /// </summary>
        public ModelInfo GetModelInfo(Guid id) {
            foreach (ModelInfo modelInfo in this) {
                if (modelInfo.Id == id) return modelInfo;
            }
            return null;
        }

        /// <summary>
        /// Compares FileName.Value with a culture-aware, case-insensitive match, so "Plan.DAT"
        /// finds an item stored as "plan.dat". The first match wins, and null is returned when
        /// there is none.
        /// </summary>
        public ModelInfo GetModelInfo(string fileName) {
            foreach (ModelInfo modelInfo in this) {
                if (modelInfo.FileName.Value.Equals(fileName, StringComparison.CurrentCultureIgnoreCase)) return modelInfo;
            }
            return null;
        }

        #endregion // Business Methods

        #region Factory Methods

        /// <summary>
        /// A jobId that passes IsNotEmpty restricts the list to that job. Guid.Empty, as passed by
        /// both ByProject factories, lists the whole project.
        /// </summary>
        public static ModelList GetModelList(Guid projectId, Guid jobId) {
            return DataPortal.Fetch<ModelList>(new Criteria(projectId, jobId));
        }

        public static ModelList GetModelListByProject(Guid projectId) {
            return GetModelList(projectId, Guid.Empty);
        }
        public static async Task<ModelList> GetModelListByProjectAsync(Guid projectId) {
            return await DataPortal.FetchAsync<ModelList>(new Criteria(projectId, Guid.Empty));
        }

        #endregion // Factory Methods

        #region Data Access

        [Serializable]
        class Criteria : CriteriaBase<Criteria> {
            public Guid ProjectId { get; private set; }
            public Guid JobId { get; private set; }
            /// <summary>
            /// Selects the branch taken in DataPortal_Fetch.
            /// </summary>
            public bool HasJobId { get { return JobId.IsNotEmpty(); } }

            public Criteria(Guid projectId, Guid jobId) {
                ProjectId = projectId;
                JobId = jobId;
            }
        }

        /// <summary>
        /// Return the ModelInfo's for the models that fullfil the criteria
        /// </summary>
        /// <param name="criteria">jobid, or project id</param>
        private void DataPortal_Fetch(Criteria criteria) {

            // List-changed events are held off while items are added and turned back on after the
            // using block.
            RaiseListChangedEvents = false;
            ProjectId = criteria.ProjectId;

            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString)) {
                List<ModelInfoDto> dtoList = null;
                //if a jobId is given, then only get the models for that job id
                if (criteria.HasJobId) {
                    JobId = criteria.JobId;
                    // The job branch fetches one PathData and shares it with every DTO, since all
                    // rows belong to that job.
                    var pathData = PathData.GetPathData(JobId);
                    dtoList = ctx.ModelBases
                        .Where(m => m.JobId == JobId)
                        .OrderBy(m => m.FileName)
                        .Select(m =>
                            new ModelInfoDto {
                                Id = m.Id,
                                ProjectId = m.JobBase.ProjectId,
                                JobId = m.JobId,
                                JobNumber = m.JobBase.Number,
                                Category = m.Category,
                                FolderType = (FolderTypeAPJ)m.FolderType,
                                FileName = m.FileName,
                                PathData = pathData,
                                Tags = m.Tags,
                                Notes = m.Notes
                            }).ToList();
                }
                else {
                    // grab the path data and ModelInfo
                    // using multiple queries and join in memory as this environment doesn't reduce the server calls by using a join
                    var pathDataAll = PathDataDictionary.GetPathDataDictionary(ProjectId);
                    // Sorted by job number, then file name, so a project list keeps each job's
                    // models together.
                    dtoList = ctx.ModelBases
                        .Where(m => m.JobBase.ProjectId == ProjectId)
                        .OrderBy(m => m.JobBase.Number).ThenBy(m => m.FileName)
                        .Select(m =>
                            new ModelInfoDto {
                                Id = m.Id,
                                ProjectId = m.JobBase.ProjectId,
                                JobId = m.JobId,
                                JobNumber = m.JobBase.Number,
                                Category = m.Category,
                                FolderType = (FolderTypeAPJ)m.FolderType,
                                FileName = m.FileName,
                                Tags = m.Tags,
                                Notes = m.Notes
                            }).ToList();
                    // Gives each DTO the entry for its JobId from the dictionary fetched once for
                    // the project; for example, ten models in two jobs share the two entries for
                    // those jobs.
                    foreach (var dto in dtoList)
                        dto.PathData = pathDataAll[dto.JobId];

                }
                // The list is read-only outside this loop; it is opened only so Add can run, then
                // closed again.
                IsReadOnly = false;
                foreach (var dto in dtoList) {
                    // FetchChild runs ModelInfo.Child_Fetch with this DTO.
                    var modelInfo = DataPortal.FetchChild<ModelInfo>(dto);
                    Add(modelInfo);
                }
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }

        #endregion // Data Access

    }
}
