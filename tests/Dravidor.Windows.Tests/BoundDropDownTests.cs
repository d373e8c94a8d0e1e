/*
 * Checks that two custom controls, bound through their own Bind and BindDisplay methods, push a
 * value set in code straight into the bound object's Name. No focus change or validation step
 * comes in between.
 */
using System.Windows.Forms;
using Dravidor.Windows.Csla;
using Xunit;

namespace Dravidor.Windows.Tests
{
    /// <summary>
    /// Controls bound by a property of their own (Value, Display) write what is picked in them to
    /// the bound object.
    /// </summary>
    public class BoundDropDownTests
    {
        [Fact]
        public void AVirtualFolderPickedReachesTheBoundObject()
        {
            var contact = TestContact.GetContact("Ann");
            using (var form = new Form())
            {
                var bindObject = new BindingSource { DataSource = contact };
                var ctlCategory = new CtlVirtualFolderEdit();
                form.Controls.Add(ctlCategory);
                // Bind ties the control's Value to the property, and the test then sets Value
                // directly.
                ctlCategory.Bind(bindObject, TestContact.NameProperty);
                form.Show();

                ctlCategory.Value = @"Clients\Perth";

                // Read from the object itself, so the binding wrote through when Value changed.
                Assert.Equal(@"Clients\Perth", contact.Name);
            }
        }

        [Fact]
        public void ALocalityPickedReachesTheBoundObject()
        {
            var contact = TestContact.GetContact("Ann");
            using (var form = new Form())
            {
                var bindObject = new BindingSource { DataSource = contact };
                var ctlLocalitySelect = new CtlLocalitySelect();
                form.Controls.Add(ctlLocalitySelect);
                // BindDisplay ties the Display property, not Value, to Name.
                ctlLocalitySelect.BindDisplay(bindObject, TestContact.NameProperty);
                form.Show();

                // What OK in the locality list sets.
                ctlLocalitySelect.Display = "Perth WA 6000";

                Assert.Equal("Perth WA 6000", contact.Name);
            }
        }
    }
}
