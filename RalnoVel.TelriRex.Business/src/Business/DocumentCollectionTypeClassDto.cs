/*
 * Plain data carrier for one stored link between a collection type and a document class, including
 * that class's name and description.
 */
using System;

namespace RalnoVel.TelriRex.Business
{

    public class DocumentCollectionTypeClassDto
    {
        public Guid DocumentCollectionTypeId { get; set; }

        public Guid DocumentClassId { get; set; }

        public string DocumentClassName { get; set; }

        public string DocumentClassDescription { get; set; }

        public int SortOrder { get; set; }

        public DateTime LastChanged { get; set; }
    }
}
