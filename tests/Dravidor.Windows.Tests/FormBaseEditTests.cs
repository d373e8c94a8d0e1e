/*
 * Defines a minimal CSLA business object with one required name and an edit form built on
 * FormBaseEdit. It then checks that typing into the bound box marks the object dirty, shows its
 * broken rule through the form's error provider, and switches OK off and on with the object's
 * validity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Windows.Csla;
using Xunit;

namespace Dravidor.Windows.Tests
{
    /// <summary>A saved contact with a required name, on Dravidor.Business.Csla's BusinessBaseMgd.</summary>
    [Serializable]
    public class TestContact : BusinessBaseMgd<TestContact>
    {
        /// <summary>
        /// Registered with the friendly name "Name"; the [Required] attribute on the property
        /// becomes a rule CSLA checks.
        /// </summary>
        public static readonly PropertyInfo<string> NameProperty = RegisterPropertyString(p => p.Name, "Name");
        [Required]
        public string Name
        {
            get { return GetProperty(NameProperty); }
            set { SetProperty(NameProperty, value); }
        }

        protected override string FriendlyNameSingular => "Contact";
        protected override string FriendlyNamePlural => "Contacts";

        public static TestContact GetContact(string name) => DataPortal.Fetch<TestContact>(name);

        /// <summary>
        /// Called by the data portal for GetContact. LoadProperty sets the name without marking the
        /// object dirty, and CheckRules evaluates the required rule at once, so a blank name would
        /// start out invalid.
        /// </summary>
        private void DataPortal_Fetch(string name)
        {
            LoadProperty(NameProperty, name);
            BusinessRules.CheckRules();
        }
    }

    /// <summary>An edit form of Dravidor.Windows.Csla for TestContact, as the program's edit forms are built.</summary>
    public class FormTestContactEdit : FormBaseEdit
    {
        public readonly TxtTextBox txtName = new TxtTextBox { Name = "txtName" };

        public FormTestContactEdit(TestContact contact)
        {
            Controls.Add(txtName);
            BusinessObject = contact;
            // BeginEdit takes an undo snapshot before binding, so a cancelled edit can restore the
            // fetched name.
            contact.BeginEdit();
            bindObject.DataSource = contact;
            txtName.Bind(bindObject, TestContact.NameProperty);
            ewiProvider.SetIconPadding(txtName, 2);
        }

        public ErrorWarningInformationProvider ErrorProvider => ewiProvider;

        public bool IsOKEnabled => OKEnabled;

        /// <summary>
        /// Stops list-change events, then commits or cancels the pending edit in the binding source
        /// according to saveObject, and reports true.
        /// </summary>
        protected override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            bindObject.RaiseListChangedEvents = false;
            if (saveObject) bindObject.EndEdit();
            else bindObject.CancelEdit();
            return Task.FromResult(true);
        }
    }

    public class FormBaseEditTests
    {
        /// <summary>
        /// Emptying the bound name box writes through to the object, which turns dirty and
        /// breaks its Required rule; the provider shows the rule beside the box and OK is
        /// disabled (a dirty object that cannot be saved).
        /// </summary>
        [Fact]
        public void EditingABoundTextBoxMakesTheObjectDirtyAndShowsItsBrokenRule()
        {
            var contact = TestContact.GetContact("Ann Lee");
            Assert.False(contact.IsDirty);

            using (var form = new FormTestContactEdit(contact))
            {
                form.Show();
                // DoEvents lets the binding fill the box and the provider settle before the first
                // checks.
                Application.DoEvents();
                Assert.Equal("Ann Lee", form.txtName.Text);
                Assert.Equal(string.Empty, form.ErrorProvider.GetError(form.txtName));

                // Blanking the box must reach the object with no focus change; DoEvents then lets
                // the provider and the OK state update.
                form.txtName.Text = string.Empty;
                Application.DoEvents();

                Assert.True(contact.IsDirty);
                Assert.Equal(string.Empty, contact.Name);
                Assert.False(contact.IsValid);
                Assert.NotEqual(string.Empty, form.ErrorProvider.GetError(form.txtName));
                Assert.True(form.ErrorProvider.HasErrors);
                Assert.False(form.IsOKEnabled);

                // A non-empty name makes the object valid though still dirty, so the error clears
                // and OK comes back.
                form.txtName.Text = "Ann Smith";
                Application.DoEvents();
                Assert.Equal(string.Empty, form.ErrorProvider.GetError(form.txtName));
                Assert.True(form.IsOKEnabled);
                form.Close();
            }
        }
    }
}
