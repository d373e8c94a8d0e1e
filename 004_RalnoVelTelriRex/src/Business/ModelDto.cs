using System;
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
        /// <summary>
        /// Carries both the base row and the model-specific row, together with the project and job
        /// folder settings.
        /// </summary>
        public Dravidor.Cooperative.DalEf.ModelBase ModelBase { get; set; }
        public RalnoVel.TelriRex.DalEf.Model Model { get; set; }
        public Guid ProjectId { get; set; }

        /// <summary>
        /// Project settings use FolderTypeAF and job settings use FolderTypeARF, so the two folder
        /// types are not interchangeable.
        /// </summary>
        public bool MapProjectDrive { get; set; }
        public string ProjectDriveLetter { get; set; }
        public FolderTypeAF ProjectFolderType { get; set; }
        public string ProjectFolder { get; set; }

        public bool MapJobDrive { get; set; }
        public string JobDriveLetter { get; set; }
        public string JobsFolder { get; set; }
        public FolderTypeARF JobFolderType { get; set; }
        public string JobFolder { get; set; }
    }
}
