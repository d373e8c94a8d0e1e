/*
 * Maps one stored procedure name, which EfDbContext.GetExtensionStoredProcedureNames reads to find
 * extension procedures.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("StoredProcedureView")]
	public class StoredProcedureView
	{
		[Key]
		public string Name { get; set; }
	}
}
