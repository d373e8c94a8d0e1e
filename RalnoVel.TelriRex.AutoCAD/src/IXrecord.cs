/*
 * One method that writes an Xrecord onto a host object within a transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace RalnoVel.TelriRex.AutoCAD
{
	public interface IXrecord
	{
		void SetXRecord(Transaction tr, DBObject hostObject);
	}
}
