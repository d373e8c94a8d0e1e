/*
 * Serializable holder for a revision-code scheme: file and PDF name formats, a prefix and a suffix
 * for revision codes, and flags. The constructor sets every value once, and the private setters
 * keep callers from changing them afterwards, so the object can be passed on as an
 * IDocumentRevisionCodeScheme.
 */
using System;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
  [Serializable()]
  public class DocumentRevisionCodeSchemeData : IDocumentRevisionCodeScheme
  {
    public string FileNameFormat { get; private set; }
    public string PdfNameFormat { get; private set; }
    public string RevisionCodePrefix { get; private set; }
    public string RevisionCodeSuffix { get; private set; }
    public DocumentRevisionCodeFlags RevisionCodeFlags { get; private set; }

    /// <summary>
    /// Stores the arguments as given; nothing here checks for null or validates the formats.
    /// </summary>
    public DocumentRevisionCodeSchemeData(
      string fileNameFormat,
      string pdfNameFormat,
      string revisionCodePrefix,
      string revisionCodeSuffix,
      DocumentRevisionCodeFlags revisionCodeFlags)
    {
      this.FileNameFormat = fileNameFormat;
      this.PdfNameFormat = pdfNameFormat;
      this.RevisionCodePrefix = revisionCodePrefix;
      this.RevisionCodeSuffix = revisionCodeSuffix;
      this.RevisionCodeFlags = revisionCodeFlags;
    }
  }
}
