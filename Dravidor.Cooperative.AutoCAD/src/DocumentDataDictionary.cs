/*
 * Binds the generic per-document dictionary to DocumentData and adds no members.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.Cooperative.AutoCAD
{
	public class DocumentDataDictionary : Dravidor.AutoCAD.DocumentDataDictionary<DocumentData>
	{
#region construct
	
		public DocumentDataDictionary()
		{
		}

#endregion
	}
}
