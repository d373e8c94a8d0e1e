/*
 * Maps one value of one GenericClassProperty on one GenericObject. Its key is that pair, set in
 * EfDbContext.OnModelCreating, and the value sits in one of several nullable typed columns.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("GenericObjectProperty")]
	public class GenericObjectProperty : LastChangedBase
	{
		public System.Guid GenericObjectId { get; set; }
		public virtual GenericObject GenericObject { get; set; }
		public System.Guid GenericClassPropertyId { get; set; }
		public virtual GenericClassProperty GenericClassProperty { get; set; }

		public bool? BoolValue { get; set; }
		public long? IntegerValue { get; set; }
		public double? DecimalValue { get; set; }
		public string StringValue { get; set; }
		[ColumnDateTime20]
		public System.DateTime? DateTimeValue { get; set; }
		public System.Guid? GuidValue { get; set; }
	}
}
