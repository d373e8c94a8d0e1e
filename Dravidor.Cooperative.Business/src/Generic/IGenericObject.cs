using System;
using System.Threading.Tasks;
using Csla.Core;

namespace Dravidor.Cooperative.Business
{
	/// <summary>
	/// A generic object of an owner (GenericObjectBase&lt;T&gt;) as the editors see it: the object
	/// and the saving of it with its link to the owner.
	/// </summary>
	public interface IGenericObject : IEditableBusinessObject
	{
		Guid Id { get; }

		/// <summary>
		/// The GenericObjectType of the owner.
		/// </summary>
		int Type { get; }

		GenericObject GenericObject { get; }

		/// <summary>
		/// Saves the object as a root and returns the saved copy.
		/// </summary>
		Task<IGenericObject> SaveGenericObjectAsync();
	}
}
