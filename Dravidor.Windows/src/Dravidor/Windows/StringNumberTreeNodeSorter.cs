/*
 * Sorts tree nodes by turning each node's text into a sort value and comparing those values as
 * strings.
 */
using Dravidor.Business;
using System.Collections;
using System.Windows.Forms;

namespace Dravidor.Windows
{
	public class StringNumberTreeNodeSorter : IComparer
	{
		public int Compare(object x, object y)
		{
			// Any item that is not a TreeNode makes this cast throw.
			var nodeX = (TreeNode)x;
			var nodeY = (TreeNode)y;

			var sv1 = StringNumberSortValueParser.ToSortValue(nodeX.Text, null);
			var sv2 = StringNumberSortValueParser.ToSortValue(nodeY.Text, null);

			return string.Compare(sv1, sv2);
		}
	}
}
