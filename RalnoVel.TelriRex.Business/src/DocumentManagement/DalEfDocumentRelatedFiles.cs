using Csla;
using RalnoVel.TelriRex.Business;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.DocumentManagement
{
	//===========================================================================================
	// DalEfDocumentRelatedFiles
	//===========================================================================================

	//-------------------------------------------------------------------------------------------
	// A helper class to allow child fetch to pass data to collection.
	internal class DalEfDocumentRelatedFiles : List<RalnoVel.TelriRex.DalEf.DocumentRelatedFile>
	{
		/// <summary>
		/// Lets the row list be passed as a single typed argument to the child fetch.
		/// </summary>
		public DalEfDocumentRelatedFiles() : base() { }
	}
}
