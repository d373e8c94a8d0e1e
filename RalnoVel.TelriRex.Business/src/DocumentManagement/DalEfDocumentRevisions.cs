using RalnoVel.TelriRex.DalEf;
using System.Collections.Generic;
using Dravidor.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// A class to contain a list of Ef Document Revision records
    /// </summary>
    class DalEfDocumentRevisions : List<DocumentRevision>
    {
        /// <summary>
        /// Initialise a new instance of the class
        /// </summary>
        public DalEfDocumentRevisions() : base()
        {
        }
    }
}
