// Stand-in for Office loading an add-in (the work of Word, Excel or PowerPoint and the add-in runtime): it
// hands the add-in its Application, makes its ribbons, raises Startup and the ribbons' Load, clicks ribbon
// controls by name, and raises Shutdown on unloading. DialogAnswerer answers the modal dialogs an add-in
// shows, for a host run without a user.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;

namespace OfficeStandIn
{
	public sealed class AddInHost : IServiceProvider
	{
		public AddInHost(object application) => Application = application;

		/// <summary>The host's Application (Word, Excel or PowerPoint).</summary>
		public object Application { get; }

		public AddInBase AddIn { get; private set; }

		public IList<RibbonBase> Ribbons { get; private set; } = new RibbonBase[0];

		/// <summary>Gives the add-in the host's Application.</summary>
		public object GetService(Type serviceType) => serviceType.IsInstanceOfType(Application) ? Application : null;

		/// <summary>Loads the add-in made with this host as its service provider, as Office does on starting.</summary>
		public void Load(AddInBase addIn)
		{
			AddIn = addIn;
			addIn.RunInitialize();
			Ribbons = addIn.RunCreateRibbonObjects();
			addIn.OnStartup();
			foreach (var ribbon in Ribbons)
				ribbon.PerformLoad();
		}

		/// <summary>Clicks the ribbon button or check box with the given name.</summary>
		public void Click(string controlName)
		{
			var ribbon = Ribbons.FirstOrDefault(r => r.HasControl(controlName))
				?? throw new ArgumentException("No ribbon of the add-in has a control named " + controlName + ".", nameof(controlName));
			ribbon.PerformClick(controlName);
		}

		/// <summary>The names of the ribbons' buttons and check boxes, with their labels.</summary>
		public IEnumerable<string> ControlNames => Ribbons.SelectMany(r => r.ControlNames);

		public void Unload()
		{
			AddIn?.OnShutdown();
			AddIn = null;
		}
	}

	/// <summary>
	/// While it lives, the modal dialogs shown on this thread are answered: when one waits for the user, its
	/// title and texts are written to the log and the button whose text (without '&amp;') is the next answer
	/// is pressed, once it is enabled and the dialog has loaded its list (a grid shown empty gets the few seconds
	/// below to fill; a dialog that stays open, such as a wizard, takes the answers after it in turn). A dialog
	/// with no such button, or when no answer is left, is closed as Cancel after it has waited a few seconds (a
	/// progress dialog closes itself before).
	/// </summary>
	public sealed class DialogAnswerer : IDisposable
	{
		private static readonly TimeSpan CancelAfter = TimeSpan.FromSeconds(3);
		private readonly TextWriter m_log;
		private readonly Queue<string> m_answers;
		private readonly Timer m_timer = new Timer { Interval = 100 };
		private Form m_waiting;
		private DateTime m_waitingSince;
		private string[] m_lastTexts;
		private bool m_clickPending;

		public DialogAnswerer(TextWriter log, IEnumerable<string> answers)
		{
			m_log = log;
			m_answers = new Queue<string>(answers ?? Enumerable.Empty<string>());
			m_timer.Tick += OnTick;
			m_timer.Start();
		}

		/// <summary>The texts of each dialog answered, in order: its title first.</summary>
		public List<string[]> Dialogs { get; } = new List<string[]>();

		public void Dispose() => m_timer.Dispose();

		private void OnTick(object sender, EventArgs e)
		{
			// The dialog on top, unless it is closing already.
			var form = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
			if (form == null || form.DialogResult != DialogResult.None || m_clickPending)
				return;
			if (form != m_waiting)
			{
				m_waiting = form;
				m_waitingSince = DateTime.Now;
			}
			string answer = m_answers.Count > 0 ? m_answers.Peek() : null;
			var button = answer == null ? null : Buttons(form).FirstOrDefault(b =>
				string.Equals(b.Text.Replace("&", string.Empty), answer, StringComparison.OrdinalIgnoreCase));
			if (button == null ? DateTime.Now - m_waitingSince < CancelAfter
				: !button.Enabled || (IsLoading(form) && DateTime.Now - m_waitingSince < CancelAfter))
				return;

			var texts = new[] { form.Text }.Concat(Texts(form)).Where(t => !string.IsNullOrWhiteSpace(t)).ToArray();
			if (m_lastTexts == null || !texts.SequenceEqual(m_lastTexts))
			{
				Dialogs.Add(texts);
				m_log?.WriteLine("Dialog: " + string.Join(" | ", texts));
				m_lastTexts = texts;
			}
			m_waitingSince = DateTime.Now;
			if (button != null)
			{
				m_answers.Dequeue();
				m_log?.WriteLine("  answered: " + answer);
				// Pressed after this tick, so a dialog the button shows is answered in turn.
				m_clickPending = true;
				form.BeginInvoke(new Action(() => { m_clickPending = false; button.PerformClick(); }));
			}
			else
			{
				m_log?.WriteLine("  answered: Cancel");
				form.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>A dialog still loading its list: a grid shown with no rows yet.</summary>
		private static bool IsLoading(Control parent) =>
			parent.Controls.Cast<Control>().Any(c => c.Visible && ((c is DataGridView grid && grid.Rows.Count == 0) || IsLoading(c)));

		private static IEnumerable<string> Texts(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				if (!control.Visible)
					continue;
				if (control is Label || control is TextBoxBase)
					yield return control.Text;
				foreach (var text in Texts(control))
					yield return text;
			}
		}

		private static IEnumerable<Button> Buttons(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is Button button && button.Visible)
					yield return button;
				foreach (var inner in Buttons(control))
					yield return inner;
			}
		}
	}
}
