/*
 * Carries one document's id with the LastChanged timestamps of its document row and six related
 * rows (operator, numeric, date and the AD, EP and RZ string rows), as read back by Documents
 * after a save.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Dravidor.Geometry;
using Dravidor.Business;
using Csla;
using Csla.Data;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.Business;
using Dravidor.Office;

namespace RalnoVel.TelriRex.DocumentManagement
{
    internal class DocumentLastChangedData
    {
        public Guid Id { get; set; }
        public DateTime LastChangedDocument { get; set; }
        public DateTime LastChangedOperator { get; set; }
        public DateTime LastChangedNumeric { get; set; }
        public DateTime LastChangedDate { get; set; }
        public DateTime LastChangedStringAD { get; set; }
        public DateTime LastChangedStringEP { get; set; }
        public DateTime LastChangedStringRZ { get; set; }
    }
}
