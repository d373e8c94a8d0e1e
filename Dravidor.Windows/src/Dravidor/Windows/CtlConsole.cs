/*
 * Shows a log of console messages in a read-only black text box, with four toggle buttons that
 * filter errors, warnings, information and timer messages and show their counts. Messages go into
 * a ConsoleMessages list, and every access to it locks on that list. m_count records how many
 * entries have been handed to the display. AddMessage shows a message at once when nothing is
 * pending, while the Async variants and any backlog go to a background worker. The worker waits
 * briefly, appends the whole backlog in one UI call and is restarted on completion while more
 * remain. Toggling a filter rebuilds the full text from the list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
	public class CtlConsole : UserControlBase
	{
		/// <summary>
		/// Holds the instance returned by Instance, which is replaced by a new one after it has
		/// been disposed.
		/// </summary>
		private static CtlConsole s_instance;
		private const string CONSOLAS = "Consolas";
		private const string COURIER_NEW = "Courier New";
		private const string LUCIDA_CONSOLE = "Lucida Console";
		private Panel pnlTop;
		private Panel pnlMain;
		private ChkCheckBox chkTimers;
		private ChkCheckBox chkMessages;
		private ChkCheckBox chkWarnings;
		private ChkCheckBox chkErrors;
		private TxtTextBox txtText;
		private BackgroundWorker backgroundWorker;

		public static CtlConsole Instance
		{
			get
			{
				if (!CtlConsole.InstanceExists)
					s_instance = new CtlConsole();
				return CtlConsole.s_instance;
			}
		}

		public static bool InstanceExists
		{
			get
			{
				return CtlConsole.s_instance != null && !CtlConsole.s_instance.IsDisposed;
			}
		}
				
		/// <summary>
		/// The four label texts are captured in the constructor, and each count is written in front
		/// of them, e.g. "3 errors".
		/// </summary>
		private string m_errors = null;
		private string m_warnings = null;
		private string m_messages = null;
		private string m_timers = null;
		/// <summary>
		/// Created lazily by the ConsoleMessages property, and also used as the lock object for the
		/// message list.
		/// </summary>
		private ConsoleMessages s_messages = null;
		/// <summary>
		/// Holds the index of the next message not yet handed to the display. The worker starts
		/// reading from here.
		/// </summary>
		private int m_count = 0;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The label texts must be captured after InitializeComponent sets them and before the
		/// Set...CountText calls overwrite them. Otherwise later updates would stack counts, e.g.
		/// "0 0 errors".
		/// </summary>
		public CtlConsole()
			: base()
		{
			this.InitializeComponent();
			this.SetFixedWidthFont();
			m_errors = this.chkErrors.Text;
			m_warnings = this.chkWarnings.Text;
			m_messages = this.chkMessages.Text;
			m_timers = this.chkTimers.Text;
			this.SetErrorCountText();
			this.SetWarningCountText();
			this.SetMessageCountText();
			this.SetTimerCountText();
			this.SetText();
			this.backgroundWorker.RunWorkerAsync();
		}

		#region ConsoleMessages

		public ConsoleMessages ConsoleMessages
		{
			get
			{
				if (s_messages == null)
					s_messages = new ConsoleMessages();
				return s_messages;
			}
		}

		#endregion

		#region AddMessage

		/// <summary>
		/// caughtUp is tested and m_count advanced inside the same lock as Add, so a message is
		/// claimed either here or by the worker, never both. With m_count 5 and AllCount 5 the
		/// message becomes entry 5, m_count becomes 6 and it is shown directly. With AllCount 7, it
		/// waits with entries 5 and 6 for the worker.
		/// </summary>
		public void AddMessage(ConsoleMessage message)
		{
			bool caughtUp;
			lock (this.ConsoleMessages)
			{
				caughtUp = m_count == this.ConsoleMessages.AllCount;
				this.ConsoleMessages.Add(message);
				if (caughtUp)
					m_count = this.ConsoleMessages.AllCount;
			}
			// While earlier messages still wait for the worker, this one is left to it as well,
			// so the order is kept.
			if (caughtUp)
				OnMessageAdded(message);
			else
				this.StartBackgroundWorker();
		}

		/// <summary>
		/// Adds under the lock and leaves all UI work to the worker, so the caller never touches
		/// the text box.
		/// </summary>
		public void AddMessageAsync(ConsoleMessage message)
		{
			lock (this.ConsoleMessages)
			{
				this.ConsoleMessages.Add(message);
			}
			this.StartBackgroundWorker();
		}

		/// <summary>
		/// A failure while building or adding the message is shown through FormMessage.ShowError
		/// instead of being thrown. The exception overload of AddMessage below does not catch, so
		/// failures there reach the caller.
		/// </summary>
		public void AddMessage(string text, params object[] args)
		{
			try
			{
				this.AddMessage(new ConsoleMessage(text, args));
			}
			catch (System.Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void AddMessageAsync(string text, params object[] args)
		{
			try
			{
				this.AddMessageAsync(new ConsoleMessage(text, args));
			}
			catch (System.Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void AddMessage(ConsoleMessageType type, string text, params object[] args)
		{
			try
			{
				this.AddMessage(new ConsoleMessage(type, text, args));
			}
			catch (System.Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void AddMessageAsync(ConsoleMessageType type, string text, params object[] args)
		{
			try
			{
				this.AddMessageAsync(new ConsoleMessage(type, text, args));
			}
			catch (System.Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void AddMessage(System.Exception ex)
		{
			this.AddMessage(new ConsoleMessage(ex));
		}

		public void AddMessageAsync(System.Exception ex)
		{
			try
			{
				this.AddMessageAsync(new ConsoleMessage(ex));
			}
			catch (System.Exception e)
			{
				FormMessage.ShowError(e);
			}
		}

		/// <summary>
		/// Invoke blocks until the UI thread has run the call. Without a text box handle the
		/// message is skipped, although m_count already counts it. Count labels update even when
		/// the message's type is filtered out.
		/// </summary>
		private void OnMessageAdded(ConsoleMessage message)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(() => { this.OnMessageAdded(message); }));
				System.Threading.Thread.Sleep(0);
			}
			else
			{
				if (!this.txtText.IsHandleCreated)
					return;
				if (this.IsMessageTypeDisplayed(message.Type))
					this.txtText.AppendText(message.ToString() + System.Environment.NewLine + System.Environment.NewLine);
				this.SetTextCaretLocation();
				switch (message.Type)
				{
					case ConsoleMessageType.Error: this.SetErrorCountText(); break;
					case ConsoleMessageType.Warning: this.SetWarningCountText(); break;
					case ConsoleMessageType.Information: this.SetMessageCountText(); break;
					case ConsoleMessageType.Timer: this.SetTimerCountText(); break;
				}
			}
		}

		#endregion

		#region SetText & SetCaretLocation

		/// <summary>
		/// Replaces the whole text with every message that passes the four current filters.
		/// </summary>
		private void SetText()
		{
			lock (this.ConsoleMessages)
			{
				this.txtText.Text = this.ConsoleMessages.ToString(this.chkErrors.Checked, this.chkWarnings.Checked, this.chkMessages.Checked, this.chkTimers.Checked);
			}
		}

		private void SetTextAndCaretLocation()
		{
			this.SetText();
			this.SetTextCaretLocation();
		}

		private void SetTextCaretLocation()
		{
			this.txtText.SelectionStart = this.txtText.TextLength;
			this.txtText.ScrollToCaret();
		}

		#endregion

		#region SetErrorCountText

		/// <summary>
		/// The parameterless form reads the live count. The overload lets the worker pass counts
		/// captured under the lock, so labels match the batch it appends.
		/// </summary>
		private void SetErrorCountText()
		{
			this.SetErrorCountText(this.ConsoleMessages.ErrorCount);
		}

		private void SetErrorCountText(int count)
		{
			this.chkErrors.Text = count.ToString() + " " + m_errors;
		}

		#endregion

		#region SetWarningCountText

		private void SetWarningCountText()
		{
			this.SetWarningCountText(this.ConsoleMessages.WarningCount);
		}

		private void SetWarningCountText(int count)
		{
			this.chkWarnings.Text = count.ToString() + " " + m_warnings;
		}

		#endregion

		#region SetMessageCountText

		private void SetMessageCountText()
		{
			this.SetMessageCountText(this.ConsoleMessages.InformationCount);
		}

		private void SetMessageCountText(int count)
		{
			this.chkMessages.Text = count.ToString() + " " + m_messages;
		}

		#endregion

		#region SetTimerCountText

		private void SetTimerCountText()
		{
			this.SetTimerCountText(this.ConsoleMessages.TimerCount);
		}

		private void SetTimerCountText(int count)
		{
			this.chkTimers.Text = count.ToString() + " " + m_timers;
		}

		#endregion

		/// <summary>
		/// Types outside the four handled here are never displayed.
		/// </summary>
		private bool IsMessageTypeDisplayed(ConsoleMessageType type)
		{
			switch (type)
			{
				case ConsoleMessageType.Error: return this.chkErrors.Checked;
				case ConsoleMessageType.Warning: return this.chkWarnings.Checked;
				case ConsoleMessageType.Information: return this.chkMessages.Checked;
				case ConsoleMessageType.Timer: return this.chkTimers.Checked;
				default: return false;
			}
		}

		#region ChkChanged

		/// <summary>
		/// With no errors in the list, toggling the filter would not change the text, so the
		/// rebuild is skipped.
		/// </summary>
		private void OnChkErrorsCheckedChanged(object sender, EventArgs e)
		{
			lock (this.ConsoleMessages)
			{
				if (this.ConsoleMessages.ErrorCount == 0)
					return;
			}
			this.SetTextAndCaretLocation();
		}

		private void OnChkWarningsCheckedChanged(object sender, EventArgs e)
		{
			lock (this.ConsoleMessages)
			{
				if (this.ConsoleMessages.WarningCount == 0)
					return;
			}
			this.SetTextAndCaretLocation();
		}

		private void OnChkMessagesCheckedChanged(object sender, EventArgs e)
		{
			lock (this.ConsoleMessages)
			{
				if (this.ConsoleMessages.InformationCount == 0)
					return;
			}
			this.SetTextAndCaretLocation();
		}

		private void OnChkTimersCheckedChanged(object sender, EventArgs e)
		{
			lock (this.ConsoleMessages)
			{
				if (this.ConsoleMessages.TimerCount == 0)
					return;
			}
			this.SetTextAndCaretLocation();
		}

		#endregion

		#region SetFixedWidthFont

		/// <summary>
		/// When a family is not installed, Font substitutes another, so comparing FontFamily.Name
		/// tests availability. Consolas is already the designer font. If no candidate is found,
		/// that font stays.
		/// </summary>
		private void SetFixedWidthFont()
		{
			Font font = new Font(CtlConsole.CONSOLAS, 9.0f);
			if (font.FontFamily.Name == CtlConsole.CONSOLAS)
				return;
			font = new Font(CtlConsole.LUCIDA_CONSOLE, 9.0f);
			if (font.FontFamily.Name == CtlConsole.LUCIDA_CONSOLE)
			{
				this.txtText.Font = font;
			}
			else
			{
				font = new Font(CtlConsole.COURIER_NEW, 9.0f);
				if (font.FontFamily.Name == CtlConsole.COURIER_NEW)
				{
					this.txtText.Font = font ;
				}
			}
		}

		#endregion

		#region backgroundWorker

		/// <summary>
		/// RunWorkerAsync throws while the worker is busy, hence the IsBusy check. A busy worker
		/// picks up new messages via its completion handler.
		/// </summary>
		public void StartBackgroundWorker()
		{
			if (this.backgroundWorker.IsBusy == false)
				this.backgroundWorker.RunWorkerAsync();
		}

		/// <summary>
		/// The 475 ms pause lets messages arriving in that window be appended together in one
		/// batch.
		/// </summary>
		private void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			System.Threading.Thread.Sleep(475);
			this.ProcessConsoleMessages();
		}

		/// <summary>
		/// Restarts the worker when messages were added after its snapshot, so none are left
		/// undisplayed.
		/// </summary>
		private void BackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			System.Windows.Forms.Application.DoEvents();
			int count = this.ConsoleMessages.AllCount;
			if (m_count == count)
				return;
			this.StartBackgroundWorker();
		}

		/// <summary>
		/// Copies the pending range and the four counts under the lock, then formats and updates
		/// the UI outside it. With m_count 3 and AllCount 6, entries 3 to 5 are taken and m_count
		/// becomes 6. A single message goes through OnMessageAdded.
		/// </summary>
		private void ProcessConsoleMessages()
		{
			StringBuilder builder;
			int errorCount;
			int warningCount;
			int informationCount;
			int timerCount;
			ConsoleMessages consoleMessages = this.ConsoleMessages;
			List<ConsoleMessage> list = new List<ConsoleMessage>();
			lock (consoleMessages)
			{
				int allCount = consoleMessages.AllCount;
				if (m_count == allCount)
					return;
				int i = m_count;
				// Clamps a negative m_count so indexing starts at the first entry.
				if (i < 0)
					i = 0;
				while (i < allCount)
					list.Add(consoleMessages[i++]);
				m_count = allCount;
				errorCount = consoleMessages.ErrorCount;
				warningCount = consoleMessages.WarningCount;
				informationCount = consoleMessages.InformationCount;
				timerCount = consoleMessages.TimerCount;
			}
			if (list.Count == 1)
				this.OnMessageAdded(list[0]);
			else
			{
				builder = new System.Text.StringBuilder();
				foreach (ConsoleMessage message in list)
				{
					if (this.IsMessageTypeDisplayed(message.Type))
					{
						builder.AppendLine(message.ToString());
						builder.AppendLine();
					}
				}
				// Invoke needs created handles. Without them the batch is not shown, though
				// m_count has already moved past it.
				if (this.IsHandleCreated && this.txtText.IsHandleCreated)
				{
					this.Invoke(new MethodInvoker(() =>
					{
						string text = builder.ToString();
						this.txtText.AppendText(text);
						this.SetTextCaretLocation();
						this.SetErrorCountText(errorCount);
						this.SetWarningCountText(warningCount);
						this.SetMessageCountText(informationCount);
						this.SetTimerCountText(timerCount);
					}));
				}
			}
		}
		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// The timers toggle starts unchecked while the other three start checked. pnlMain is added
		/// before pnlTop, so pnlTop docks first and pnlMain fills the space below it.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlTop = new Panel();
			this.chkTimers = new ChkCheckBox();
			this.chkMessages = new ChkCheckBox();
			this.chkWarnings = new ChkCheckBox();
			this.chkErrors = new ChkCheckBox();
			this.pnlMain = new Panel();
			this.txtText = new TxtTextBox();
			this.backgroundWorker = new BackgroundWorker();
			this.pnlTop.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop			
			this.pnlTop.Controls.Add(chkTimers);
			this.pnlTop.Controls.Add(chkMessages);
			this.pnlTop.Controls.Add(chkWarnings);
			this.pnlTop.Controls.Add(chkErrors);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(500, 25);
			this.pnlTop.TabIndex = 0;
			// 
			// chkTimers
			// 
			this.chkTimers.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTimers.AutoSize = true;
			this.chkTimers.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkTimers.Location = new System.Drawing.Point(180, 0);
			this.chkTimers.Name = "chkTimers";
			this.chkTimers.Size = new System.Drawing.Size(50, 25);
			this.chkTimers.TabIndex = 3;
			this.chkTimers.Text = "timers";
			this.chkTimers.UseVisualStyleBackColor = true;
			this.chkTimers.CheckedChanged += new System.EventHandler(this.OnChkTimersCheckedChanged);
			// 
			// chkMessages
			// 
			this.chkMessages.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkMessages.AutoSize = true;
			this.chkMessages.Checked = true;
			this.chkMessages.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMessages.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkMessages.Location = new System.Drawing.Point(112, 0);
			this.chkMessages.Name = "chkMessages";
			this.chkMessages.Size = new System.Drawing.Size(68, 25);
			this.chkMessages.TabIndex = 2;
			this.chkMessages.Text = "messages";
			this.chkMessages.UseVisualStyleBackColor = true;
			this.chkMessages.CheckedChanged += new System.EventHandler(this.OnChkMessagesCheckedChanged);
			// 
			// chkWarnings
			// 
			this.chkWarnings.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkWarnings.AutoSize = true;
			this.chkWarnings.Checked = true;
			this.chkWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkWarnings.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkWarnings.Location = new System.Drawing.Point(47, 0);
			this.chkWarnings.Name = "chkWarnings";
			this.chkWarnings.Size = new System.Drawing.Size(65, 25);
			this.chkWarnings.TabIndex = 1;
			this.chkWarnings.Text = "warnings";
			this.chkWarnings.UseVisualStyleBackColor = true;
			this.chkWarnings.CheckedChanged += new System.EventHandler(this.OnChkWarningsCheckedChanged);
			// 
			// chkErrors
			// 
			this.chkErrors.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkErrors.AutoSize = true;
			this.chkErrors.Checked = true;
			this.chkErrors.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkErrors.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkErrors.Location = new System.Drawing.Point(0, 0);
			this.chkErrors.Name = "chkErrors";
			this.chkErrors.Size = new System.Drawing.Size(47, 25);
			this.chkErrors.TabIndex = 0;
			this.chkErrors.Text = "errors";
			this.chkErrors.UseVisualStyleBackColor = true;
			this.chkErrors.CheckedChanged += new System.EventHandler(this.OnChkErrorsCheckedChanged);
			// 
			// pnlMain			
			this.pnlMain.Controls.Add(txtText);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 25);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(500, 75);
			this.pnlMain.TabIndex = 1;
			// 
			// txtText
			// 
			this.txtText.BackColor = System.Drawing.Color.Black;
			this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtText.Editable = false;
			this.txtText.Font = new System.Drawing.Font("Consolas", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtText.ForeColor = System.Drawing.Color.Silver;
			this.txtText.Location = new System.Drawing.Point(0, 0);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ReadOnly = true;
			this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtText.Size = new System.Drawing.Size(500, 75);
			this.txtText.TabIndex = 0;			
			// 
			// backgroundWorker			
			this.backgroundWorker.DoWork += new DoWorkEventHandler(this.BackgroundWorkerDoWork);
			this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerCompleted);
			// 
			// CtlConsole
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.pnlTop);
			this.Name = "CtlConsole";
			this.Size = new System.Drawing.Size(500, 100);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#endregion
	}
}
