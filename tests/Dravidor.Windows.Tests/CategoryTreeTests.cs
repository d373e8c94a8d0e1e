using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows.Csla;
using Xunit;

namespace Dravidor.Windows.Tests
{
    public class CategoryTreeTests
    {
        public class Item : IHasCategory
        {
            public string Category { get; set; }
            public string CategoryOrNone => Category;
            public string CategoryPath => CategoryHelper.GetCategoryPath(Category);
            public CategorySort CategorySort => null;
        }

        /// <summary>
        /// A list loaded into the category tree, as the contact, drawing and document template
        /// lists load theirs, starts on the tree's root: All, shown in the breadcrumb.
        /// </summary>
        [Fact]
        public void ALoadedTreeStartsOnAllShownInTheBreadcrumb()
        {
            using (var form = new Form())
            {
                var items = new List<Item> { new Item { Category = "Clients" }, new Item { Category = @"Clients\Perth" } };
                var bindList = new BindingSource();
                var breadcrumb = new CtlBreadcrumb();
                var tree = new CtlCategoryTree { CtlBreadcrumb = breadcrumb };
                form.Controls.AddRange(new Control[] { tree, breadcrumb });
                form.Show();

                bindList.DataSource = tree.LoadTree(bindList, items);

                Assert.Equal(new[] { StringsBiz.All }, breadcrumb.pnlFlow.Controls.Cast<Control>().Select(c => c.Text));
            }
        }
    }
}
