/*
 * Data-layer carriers: each wrapper pairs a stored related-file row with whether it has been
 * issued, and the list groups such wrappers.
 */
using System.Collections.Generic;

using Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    internal class DalEfDrawingRevisionRelatedFile
    {
        public DalEf.DrawingRevisionRelatedFile RelatedFile { get; set; }
        public bool HasBeenIssued { get; set; }
    }

    internal class DalLinqDrawingRevisionRelatedFiles : List<DalEfDrawingRevisionRelatedFile>
    {
    }
}
