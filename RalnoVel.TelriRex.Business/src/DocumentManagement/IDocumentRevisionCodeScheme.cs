/*
 * Exposes a revision code scheme: file and PDF name formats, code prefix and suffix, and
 * formatting flags.
 */
namespace RalnoVel.TelriRex.DocumentManagement
{
	public interface IDocumentRevisionCodeScheme
	{
		string FileNameFormat
		{
			get;
		}

		string PdfNameFormat
		{
			get;
		}

		string RevisionCodePrefix
		{
			get;
		}

		string RevisionCodeSuffix
		{
			get;
		}

		DocumentRevisionCodeFlags RevisionCodeFlags
		{
			get;
		}
	}
}
