/*
 * A display-name attribute whose text is looked up in the StringsCtb resources by the name of the
 * chosen member; for example, ResourceName.DisplayName uses the key "DisplayName".
 */
using Dravidor.Business;
using System.ComponentModel;

namespace RalnoVel.TelriRex.Business
{
	public class DisplayCtbAttribute : LocalisedDisplayNameAttribute
	{
		public enum ResourceName
		{
			ApplicationType,
			DisplayName,
			DocumentCollection,
			DocumentCollectionType,
			DropDownList,
			ImportExistingFiles,
			UsedInAnyDocumentClass,
		}

		public DisplayCtbAttribute(ResourceName resourceName)
			: base(StringsCtb.ResourceManager, resourceName.ToString())
		{
		}
	}
}
