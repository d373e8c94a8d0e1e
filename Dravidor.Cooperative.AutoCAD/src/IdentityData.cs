/*
 * Holds the Guids for the current project, job, model and drawing, and a list of paper-space
 * drawings. Whether the holder counts as empty depends only on the project id.
 */
using System;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace Dravidor.Cooperative.AutoCAD
{
    public class IdentityData
    {
        // Properties
        public Guid ProjectId { get; set; }
        public Guid JobId { get; set; }
        public Guid ModelId { get; set; }
        public Guid DrawingId { get; set; }
        public PaperSpaceDrawings PaperSpaceDrawings { get; private set; }

        // Constructors
        public IdentityData()
        {
            // The setter is private, so this is the only place the list is created, and it exists
            // as soon as an instance is built.
            PaperSpaceDrawings = new PaperSpaceDrawings();
        }

        public Boolean IsEmpty { get { return ProjectId.IsEmpty(); } }
    }
}
