/*
 * Read-only base that adds a Code held as a SortValueItem. The IHasCode interface and ToString
 * both expose only its Value string.
 */
#region Using
using System;
using Csla;
#endregion

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class IdCodeReadOnlyBaseMgd<T> : IdReadOnlyBase<T>, IHasCode
		where T : IdCodeReadOnlyBaseMgd<T>
	{
		#region Contract

		public static readonly PropertyInfo<SortValueItem> CodeProperty =
			RegisterProperty<SortValueItem>(p => p.Code, StringsBiz.Code);
		public SortValueItem Code
		{
			get { return ReadProperty(CodeProperty); }
			// The setter is protected and uses LoadProperty, so subclasses fill Code while
			// loading.
			protected set { LoadProperty(CodeProperty, value); }
		}

		string IHasCode.Code { get { return Code.Value; } }

		#endregion

		public override string ToString()
		{
			return Code.Value;
		}
	}
}
