/*
 * Declares the single callback OnSchemeChanged, to be raised when a scheme changes.
 */
namespace RalnoVel.TelriRex.DocumentManagement
{
	public interface IHasDocumentRevisionCodeScheme
	{
		void OnSchemeChanged();
	}
}
