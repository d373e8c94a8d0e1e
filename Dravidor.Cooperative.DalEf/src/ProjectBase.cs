/*
 * Maps a project with bounded number, name, folder and jobs-folder strings and an archived flag.
 * It holds lazily loaded collections of its jobs and of its ProjectGenericObject links.
 */
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dravidor.Cooperative.DalEf
{
	[System.Serializable()]
	[Table("ProjectBase")]
	public class ProjectBase : IdLastChangedBase
	{
		[NotNull]
		[StringLength(20)]
		public string Number { get; set; }
		[NotNull]
		[StringLength(255)]
		public string Name { get; set; }
		[NotNull]
		[StringLength(255)]
		public string InternalName { get; set; }
		public byte FolderType { get; set; }
		[NotNull]
		[StringLength(255)]
		public string Folder { get; set; }
		[NotNull]
		[StringLength(255)]
		public string JobsFolder { get; set; }
		public bool IsArchived { get; set; }

		// RELATIONSHIP
		public virtual System.Collections.Generic.ICollection<JobBase> JobBases { get; set; }
		/// <summary>
		/// A GenericObject appears here at most once across all projects, because
		/// ProjectGenericObject is keyed by GenericObjectId alone.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<ProjectGenericObject> ProjectGenericObjects { get; set; }
	}
}
