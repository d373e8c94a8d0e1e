/*
 * Root of the read-only bases. Each subclass supplies singular and plural friendly names, exposed
 * only through the explicit IFriendlyName implementation.
 */
#region Using
using System;
using Csla;
#endregion

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class ReadOnlyBaseMgd<T> : ReadOnlyBase<T>, IFriendlyName
		where T : ReadOnlyBaseMgd<T>
	{
		#region Contract

		protected abstract string FriendlyNameSingular { get; }
		protected abstract string FriendlyNamePlural { get; }
		string IFriendlyName.FriendlyNameSingular { get { return FriendlyNameSingular; } }
		string IFriendlyName.FriendlyNamePlural { get { return FriendlyNamePlural; } }

		#endregion
	}
}
