/*
 * Loads a flat record for each given base model. Each record joins the model's own row and its
 * project's drive settings with folder values read through the base model's job and project. Load
 * takes an already filtered and ordered query of base models, runs the joined projection and
 * materializes it. Only then does it copy each row into a ModelDto, defaulting the values that can
 * come back missing. Models.DataPortal_Fetch uses it to get one DTO per model before attaching
 * site datums and points.
 */
using System;
using System.Linq;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.DalEf;

namespace RalnoVel.TelriRex.Business {
    /// <summary>
	/// CLASS:			ModelDto
	/// 
	/// PLATFORM:		C# (Visual Studio version 2010, 2012, 2013 or 2015)
	/// 
	/// TYPE:			Dto-class (Data Transfer Object)
	/// 
	/// DESCRIPTION:	This class serves as a data mapping from a database to a class.
	/// </summary>
	[Serializable]
    public class ModelDto {
        public Dravidor.Cooperative.DalEf.ModelBase ModelBase { get; set; }
        /// <summary>
        /// Null when the base model has no matching row in ctx.Models, because Load joins that
        /// table as a left outer join.
        /// </summary>
        public RalnoVel.TelriRex.DalEf.Model Model { get; set; }
        public Guid ProjectId { get; set; }

        public bool MapProjectDrive { get; set; }
        public string ProjectDriveLetter { get; set; }
        public FolderTypeAF ProjectFolderType { get; set; }
        public string ProjectFolder { get; set; }

        public bool MapJobDrive { get; set; }
        public string JobDriveLetter { get; set; }
        public string JobsFolder { get; set; }
        public FolderTypeARF JobFolderType { get; set; }
        public string JobFolder { get; set; }

        /// <summary>
        /// The given models with their own rows (null where there is none) and the folders and
        /// drives of their jobs and projects.
        /// </summary>
        internal static ModelDto[] Load(RalnoVel.TelriRex.DalEf.EfDbContext ctx, IQueryable<Dravidor.Cooperative.DalEf.ModelBase> models)
        {
            // Both joins are group joins followed by DefaultIfEmpty, which makes them left outer
            // joins. A base model with no Models row or no Projects row still yields a row, with x
            // or p null. The bool? casts let the drive flags come back as null in that case
            // instead of failing to materialize. The folder values are read through m.JobBase, not
            // through p.
            var rows = (from m in models
                        join x in ctx.Models on m.Id equals x.Id into xs
                        from x in xs.DefaultIfEmpty()
                        join p in ctx.Projects on m.JobBase.ProjectId equals p.Id into ps
                        from p in ps.DefaultIfEmpty()
                        select new
                        {
                            ModelBase = m,
                            Model = x,
                            m.JobBase.ProjectId,
                            MapProjectDrive = (bool?)p.MapProjectDrive,
                            p.ProjectDriveLetter,
                            ProjectFolderType = m.JobBase.ProjectBase.FolderType,
                            ProjectFolder = m.JobBase.ProjectBase.Folder,
                            MapJobDrive = (bool?)p.MapJobDrive,
                            p.JobDriveLetter,
                            JobsFolder = m.JobBase.ProjectBase.JobsFolder,
                            JobFolderType = m.JobBase.FolderType,
                            JobFolder = m.JobBase.Folder
                        }).ToArray();
            // Runs in memory on the materialized rows. A missing project becomes false drive flags
            // and empty drive letters; for example, a model whose project has no Projects row gets
            // MapJobDrive false and JobDriveLetter "". The folder types are cast to the enums, and
            // the folder strings are copied as read.
            return rows.Select(r => new ModelDto
            {
                ModelBase = r.ModelBase,
                Model = r.Model,
                ProjectId = r.ProjectId,
                MapProjectDrive = r.MapProjectDrive ?? false,
                ProjectDriveLetter = r.ProjectDriveLetter ?? string.Empty,
                ProjectFolderType = (FolderTypeAF)r.ProjectFolderType,
                ProjectFolder = r.ProjectFolder,
                MapJobDrive = r.MapJobDrive ?? false,
                JobDriveLetter = r.JobDriveLetter ?? string.Empty,
                JobsFolder = r.JobsFolder,
                JobFolderType = (FolderTypeARF)r.JobFolderType,
                JobFolder = r.JobFolder
            }).ToArray();
        }
    }
}
