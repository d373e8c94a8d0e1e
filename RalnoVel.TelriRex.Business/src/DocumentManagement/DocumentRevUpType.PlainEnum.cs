/*
 * Enumerates two revision step kinds, Major and Minor, with implicit values 0 and 1.
 */
namespace RalnoVel.TelriRex.DocumentManagement
{
	public enum DocumentRevUpType
	{
		Major,
		Minor
	}
}
