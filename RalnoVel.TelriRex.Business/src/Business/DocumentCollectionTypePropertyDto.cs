/*
 * Carries one stored property row into DocumentCollectionTypeProperty.Child_Fetch; Type holds the
 * enum as a byte, and a nonzero OptionEnum marks a text property as a drop-down list.
 */
using System;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A light weight DTO.
    /// </summary>
    public class DocumentCollectionTypePropertyDto
    {
        public Guid DocumentCollectionTypeId { get; set; }
        public byte Type { get; set; }
        public string DisplayName { get; set; }
        public byte OptionEnum { get; set; }
        public string OptionText { get; set; }
        public int SortOrder { get; set; }
        public DateTime LastChanged { get; set; }
    }
}
