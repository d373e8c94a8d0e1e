using System.Windows.Forms;
using Xunit;

namespace Dravidor.Windows.Tests
{
    public class TreeViewTriStateTests
    {
        private class Tree : TreeViewTriState
        {
            public void ReleaseSpace() => OnKeyUp(new KeyEventArgs(Keys.Space));
        }

        /// <summary>
        /// Space pressed in a tree that has no node to select (an empty tree) changes nothing and
        /// raises no error.
        /// </summary>
        [Fact]
        public void SpaceInAnEmptyTreeDoesNothing()
        {
            using (var form = new Form())
            {
                var tree = new Tree { Dock = DockStyle.Fill };
                form.Controls.Add(tree);
                form.Show();

                Assert.Null(Record.Exception(() => tree.ReleaseSpace()));
                Assert.Empty(tree.Nodes);
            }
        }
    }
}
