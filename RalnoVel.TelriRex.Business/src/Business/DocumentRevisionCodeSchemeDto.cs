/*
 * Carries a document revision code scheme as plain settable properties: file and PDF name formats,
 * a revision code prefix and suffix, and flags.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Marks the type for runtime serialization, which covers the auto-properties' backing fields.
    /// </summary>
    [Serializable]
    public class DocumentRevisionCodeSchemeDto : IDocumentRevisionCodeScheme
    {
        public string FileNameFormat { get; set; }

        public string PdfNameFormat { get; set; }

        public string RevisionCodePrefix { get; set; }

        public string RevisionCodeSuffix { get; set; }

        public DocumentRevisionCodeFlags RevisionCodeFlags { get; set; }
    }
}
