using System;
using System.ComponentModel.DataAnnotations;

namespace Dravidor.Data.Ef
{
	/// <summary>
	/// The column is NOT NULL, but an empty string is a valid value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class NotNullAttribute : RequiredAttribute
	{
		public NotNullAttribute()
		{
			AllowEmptyStrings = true;
		}
	}
}
