using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Data.Ef
{
	/// <summary>
	/// The column is stored as datetime2(0): a date and time to the second.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class ColumnDateTime20Attribute : ColumnAttribute
	{
		public ColumnDateTime20Attribute()
		{
			TypeName = "datetime2(0)";
		}
	}
}
