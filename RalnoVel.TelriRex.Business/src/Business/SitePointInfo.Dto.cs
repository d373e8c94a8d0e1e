/*
 * Flat row carrying one site point's data from the query into SitePointInfo.Child_Fetch, with the
 * insertion point split into X, Y and Z and the model given by its file name.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    internal class SitePointInfoDto
    {
        public Guid Id { get; set; }
        public Guid ModelId { get; set; }
        public string ModelFileName { get; set; }
        public Guid SiteDatumId { get; set; }
        public string SiteDatumName { get; set; }
        public string SiteDatumNumber { get; set; }
        public int NumberPadding { get; set; }
        public int Number { get; set; }
        public double InsertionPointX { get; set; }
        public double InsertionPointY { get; set; }
        public double InsertionPointZ { get; set; }
        public string Comments { get; set; }
    }
}
