/*
 * Drives edit forms of the shared logged-in program through their private fields and handlers. Two
 * tests fill in a new in-issue or a new advice template and press OK. They expect the save to be
 * refused with exactly one recorded error containing "not licensed", and the form must then still
 * be open with what was typed. A third test checks deleting a transmittal item. Each test clears
 * the shared error list before and after, and closes what it opened.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	/// <summary>
	/// Edit forms whose save the licence refuses stay open and usable, with what was typed.
	/// </summary>
	public class RefusedSaveTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public RefusedSaveTests(LoggedInProgram program)
		{
			m_program = program;
		}

		/// <summary>
		/// Calls a non-public instance method by name the way an event handler is called, with a
		/// null sender and empty event arguments.
		/// </summary>
		static void Invoke(object instance, string method)
			=> instance.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(instance, new object[] { null, EventArgs.Empty });

		/// <summary>
		/// A new in-issue: each transmittal added takes the number typed after it; OK shows the
		/// licence message only, and the form stays open with its fields and buttons enabled.
		/// </summary>
		[Fact]
		public void InIssueTakesNewTransmittalsAndStaysUsableAfterARefusedSave()
		{
			m_program.Errors.Clear();
			m_program.Main.NewInIssue(ProjectList.GetList(false).Single().Id);
			LoggedInProgram.PumpUntil(() => false, 2);
			var form = Application.OpenForms.OfType<FormInIssueEdit>().Single();
			try
			{
				var transmittals = LoggedInProgram.Field<BindingSource>(form, "bindTransmittals");
				LoggedInProgram.Field<Control>(form, "txtNumber").Text = "I1";
				LoggedInProgram.Field<Control>(form, "cboFrom").Text = "Acme";
				var tabs = LoggedInProgram.Field<TabControl>(form, "tabs");
				tabs.SelectedTab = LoggedInProgram.Field<TabPage>(form, "tabTransmittals");
				LoggedInProgram.PumpUntil(() => false, 0.5);
				foreach (string number in new[] { "T1", "T2" })
				{
					// The added transmittal becomes the current one, so the number typed next
					// lands on it; the assertion below checks that T1 and T2 end up in that order.
					Invoke(form, "AddNewTransmittal");
					LoggedInProgram.Field<Control>(form, "txtTrNumber").Text = number;
				}
				Assert.Equal(new[] { "T1", "T2" }, transmittals.Cast<InTransmittal>().Select(t => t.Number).ToArray());
				// Only the form's direct child controls are recorded here, to be compared after
				// the refused save.
				bool[] enabled = form.Controls.Cast<Control>().Select(c => c.Enabled).ToArray();

				LoggedInProgram.Field<Button>(form, "btnOK").PerformClick();
				// The first wait ends at the first error; the fixed wait after it lets any further
				// errors arrive, so the check for exactly one error below is meaningful.
				LoggedInProgram.PumpUntil(() => m_program.Errors.Count > 0, 10);
				LoggedInProgram.PumpUntil(() => false, 2);
				Assert.True(m_program.Errors.Count == 1 && m_program.Errors[0].Contains("not licensed"), string.Join(Environment.NewLine, m_program.Errors));
				Assert.False(form.IsDisposed);
				Assert.Equal(enabled, form.Controls.Cast<Control>().Select(c => c.Enabled).ToArray());
				Assert.Equal(new[] { "T1", "T2" }, transmittals.Cast<InTransmittal>().Select(t => t.Number).ToArray());
			}
			finally
			{
				form.Close();
				m_program.Errors.Clear();
			}
		}

		/// <summary>
		/// A new in-issue: the Items tab's Delete button removes the transmittal's selected item.
		/// </summary>
		[Fact]
		public void InIssueItemIsDeletedWithTheItemsDeleteButton()
		{
			m_program.Errors.Clear();
			m_program.Main.NewInIssue(ProjectList.GetList(false).Single().Id);
			LoggedInProgram.PumpUntil(() => false, 2);
			var form = Application.OpenForms.OfType<FormInIssueEdit>().Last();
			try
			{
				var tabs = LoggedInProgram.Field<TabControl>(form, "tabs");
				tabs.SelectedTab = LoggedInProgram.Field<TabPage>(form, "tabTransmittals");
				LoggedInProgram.PumpUntil(() => false, 0.5);
				Invoke(form, "AddNewTransmittal");
				var transmittal = (InTransmittal)LoggedInProgram.Field<BindingSource>(form, "bindTransmittals").Current;
				// The item is added to the business object directly, so the items binding source
				// is reset to show it.
				transmittal.Items.AddNew("Plan.pdf");
				var items = LoggedInProgram.Field<BindingSource>(form, "bindItems");
				items.ResetBindings(false);
				LoggedInProgram.Field<TabControl>(form, "tabsTransmittal").SelectedTab = LoggedInProgram.Field<TabPage>(form, "tabItems");
				LoggedInProgram.PumpUntil(() => false, 0.5);
				Assert.Equal(1, items.Count);

				LoggedInProgram.Click(LoggedInProgram.Field<Control>(form, "btnDeleteTransmittalItem"));
				LoggedInProgram.PumpUntil(() => false, 0.5);
				Assert.Equal(0, items.Count);
				Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
			}
			finally
			{
				form.Close();
				m_program.Errors.Clear();
			}
		}

		/// <summary>
		/// The advice template dialog (Tools ▸ advice templates ▸ New) stays open after the licence
		/// refuses its OK, with the name typed.
		/// </summary>
		[Fact]
		public void AdviceTemplateDialogStaysOpenAfterARefusedSave()
		{
			m_program.Errors.Clear();
			var list = m_program.OpenFromMenu<FormOutIssueAdviceTemplateList>("menuOutIssueAdviceTemplates");
			bool clicked = false;
			string nameAfterRefusal = null;
			// New does not return while the dialog is open, so this Windows Forms timer, ticking
			// on the UI thread every 500 ms, acts inside the dialog. It first names the template
			// and presses OK, then, once an error is recorded, stops itself, keeps the name still
			// shown and closes the dialog.
			var timer = new Timer { Interval = 500 };
			timer.Tick += (sender, e) =>
			{
				var edit = Application.OpenForms.OfType<FormOutIssueAdviceTemplateEdit>().SingleOrDefault(f => f.Visible);
				if (!clicked && edit != null)
				{
					clicked = true;
					edit.OutIssueAdviceTemplate.Name = "Letters";
					LoggedInProgram.Field<Button>(edit, "btnOK").PerformClick();
				}
				else if (clicked && m_program.Errors.Count > 0)
				{
					timer.Stop();
					// If no dialog is visible at this point, the name stays null and the assertion
					// on it fails.
					nameAfterRefusal = edit?.OutIssueAdviceTemplate.Name;
					edit?.Close();
				}
			};
			try
			{
				timer.Start();
				// Returns once the dialog is closed.
				Invoke(list, "New");
				// Waits for the tick handler to stop the timer.
				LoggedInProgram.PumpUntil(() => !timer.Enabled, 20);
				Assert.True(m_program.Errors.Count == 1 && m_program.Errors[0].Contains("not licensed"), string.Join(Environment.NewLine, m_program.Errors));
				Assert.Equal("Letters", nameAfterRefusal);
			}
			finally
			{
				timer.Dispose();
				list.Close();
				m_program.Errors.Clear();
			}
		}
	}
}
