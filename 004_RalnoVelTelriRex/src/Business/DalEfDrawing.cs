using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Dravidor.Geometry;
using Dravidor.Poco;
using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Moved from the DalEf assembly to the Business, which allows it to depend on Model and other assemblies.
    /// </summary>
    class DalEfDrawing
    {
        public Guid ProjectId { get; set; }

        public string JobNumber { get; set; }

        public Dravidor.Cooperative.DalEf.DrawingBase DrawingBase { get; set; }

        public RalnoVel.TelriRex.DalEf.Drawing Drawing { get; set; }

        public DalEfDrawingRevisions Revisions { get; set; }

        public FolderTypeAPJ ModelFolderType { get; set; }

        public string ModelFileName { get; set; }

        /// <summary>
        /// Revisions is created here so a new instance never holds a null collection; the other
        /// reference properties stay null until assigned.
        /// </summary>
        public DalEfDrawing()
        {
            Revisions = new DalEfDrawingRevisions();
        }
    }
}
