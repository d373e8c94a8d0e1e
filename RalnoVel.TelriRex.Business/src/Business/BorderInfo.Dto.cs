/*
 * Serializable carrier of a border's id, name, last file path and paper size, which
 * BorderInfo.Child_Fetch copies into itself.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class BorderInfoDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string LastFilePath { get; set; }
        public string BorderPaperSize { get; set; }
    }
}
