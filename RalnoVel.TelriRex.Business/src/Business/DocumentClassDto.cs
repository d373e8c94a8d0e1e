/*
 * Carries a document class's id, name and description as a plain serializable record; the copy
 * constructor takes those three values from any IDocumentClass.
 */
using System;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentClassDto : IDocumentClass
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public DocumentClassDto()
        {
        }

        public DocumentClassDto(IDocumentClass documentClass)
        {
            Id = documentClass.Id;
            Name = documentClass.Name;
            Description = documentClass.Description;
        }
    }
}
