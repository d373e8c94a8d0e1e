/*
 * Keeps a list of taxonomy paths in the single Taxonomy string, one path per line. Setting joins
 * the paths with the platform newline and getting splits them apart again, so empty paths are
 * lost.
 */
using System;
using System.Linq;

namespace Dravidor.Business
{
	public static class IHasTaxonomyExtensions
	{
		public static string[] GetTaxonomyPaths(string taxonomy)
		{
			if (string.IsNullOrEmpty(taxonomy))
				return new string[0];

			// Each character of NewLine splits on its own, and RemoveEmptyEntries drops the empty
			// pieces this leaves.
			return taxonomy.Split(System.Environment.NewLine.ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
		}

		public static string[] GetTaxonomyPaths(this IHasTaxonomy instance)
		{
			return GetTaxonomyPaths(instance.Taxonomy);
		}

		public static void SetTaxonomyPaths(this IHasTaxonomy instance, string[] paths)
		{
			if (paths != null && paths.Length > 0)
			{
				var s = string.Join(System.Environment.NewLine, paths);
				instance.Taxonomy = s;
			}
			else
				instance.Taxonomy = string.Empty;

		}

	}
}
