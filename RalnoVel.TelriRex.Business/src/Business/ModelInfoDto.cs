using System;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business {
    /// <summary>
	/// CLASS:			ModelInfoDto
	/// 
	/// PLATFORM:		C# (Visual Studio version 2010, 2012, 2013 or 2015)
	/// 
	/// TYPE:			Dto-class (Data Transfer Object)
	/// 
	/// DESCRIPTION:	This class serves as a data mapping from a database to a class.
	/// </summary>
	[Serializable]
    public class ModelInfoDto {
		public Guid Id { get; set; }
		public Guid ProjectId { get; set; }
		public Guid JobId { get; set; }
		public string JobNumber { get; set; }
		public string Category { get; set; }
		public FolderTypeAPJ FolderType { get; set; }
		public string FileName { get; set; }
		/// <summary>
		/// Filled either by the query or afterwards from a per-job dictionary.
		/// </summary>
		public PathData PathData { get; set; }
        public string Tags { get; set; }
        public string Notes { get; set; }
    }
}
