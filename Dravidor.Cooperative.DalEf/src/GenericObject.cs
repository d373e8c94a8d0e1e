/*
 * Maps an object of a GenericClass with a name, an integer Type and an optional parent object of
 * the same entity type. Its property values live in GenericObjectProperty rows.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("GenericObject")]
	public class GenericObject : IdLastChangedBase
	{
		[ForeignKey("GenericClass")]
		public System.Guid GenericClassId { get; set; }
		public virtual GenericClass GenericClass { get; set; }

		/// <summary>
		/// Null for an object with no parent; EfDbContext.GenericObjectUpdateParentGenericObjectId
		/// changes it through a stored procedure.
		/// </summary>
		[ForeignKey("ParentGenericObject")]
		public System.Guid? ParentGenericObjectId { get; set; }
		public virtual GenericObject ParentGenericObject { get; set; }
		public int Type { get; set; }
		[NotNull]
		[StringLength(255)]
		public string Name { get; set; }

		// RELATIONSHIP
		public virtual System.Collections.Generic.ICollection<GenericObject> GenericObjects { get; set; }
		public virtual System.Collections.Generic.ICollection<GenericObjectProperty> GenericObjectProperties { get; set; }
	}
}
