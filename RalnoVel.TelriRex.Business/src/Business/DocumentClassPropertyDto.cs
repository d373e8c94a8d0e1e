/*
 * Plain transfer record for one stored class property; Type is the byte form of
 * DocumentPropertyTypeEnum.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    public class DocumentClassPropertyDto
    {
        public Guid DocumentClassId { get; set; }
        public byte Type { get; set; }
        public string DisplayName { get; set; }
        public bool IsRequired { get; set; }
        public int SortOrder { get; set; }
        public DateTime LastChanged { get; set; }
    }
}
