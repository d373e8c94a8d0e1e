using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Csla;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
	public class EmailMoverTests : IClassFixture<LoggedInProgram>
	{
		readonly LoggedInProgram m_program;

		public EmailMoverTests(LoggedInProgram program)
		{
			m_program = program;
		}

		/// <summary>
		/// Two e-mails are moved to a box whose folder already holds the second one's file; the user
		/// cancels at the duplicate prompt. The first e-mail, whose file has moved, is then in the new
		/// box.
		/// </summary>
		[Fact]
		public void CancelAtADuplicateKeepsTheMovedEmailsRecords()
		{
			string root = Path.Combine(Path.GetTempPath(), "telrirex-mover-" + Guid.NewGuid().ToString("N"));
			string fromFolder = Path.Combine(root, "From");
			string toFolder = Path.Combine(root, "To");
			Directory.CreateDirectory(fromFolder);
			Directory.CreateDirectory(toFolder);
			var timer = new Timer { Interval = 200 };
			m_program.Errors.Clear();
			try
			{
				EmailBox from = EmailBox.NewGeneralEmailBox();
				from.Name = "Inbox";
				from.Folder.Folder = fromFolder;
				from = DataPortal.Update(from);
				EmailBox to = EmailBox.NewGeneralEmailBox();
				to.Name = "Filed";
				to.Folder.Folder = toFolder;
				to = DataPortal.Update(to);
				// E-mails are filed into a box as the screens load it.
				from = EmailBox.GetEmailBox(from.Id);
				foreach (string fileName in new[] { "first.msg", "second.msg" })
				{
					Email email = Email.NewEmail(from);
					email.Subject = fileName;
					email.FileName = fileName;
					DataPortal.Update(email);
					File.WriteAllText(Path.Combine(fromFolder, fileName), fileName);
				}
				File.WriteAllText(Path.Combine(toFolder, "second.msg"), "second.msg");
				EmailInfo[] emails = EmailList.GetList(from.Id).OrderBy(e => e.FileName).ToArray();
				EmailBoxInfo toInfo = EmailBoxList.GetList().Single(b => b.Id == to.Id);

				// The user answers the duplicate prompt with Cancel.
				timer.Tick += (sender, e) =>
				{
					foreach (var form in Application.OpenForms.OfType<FormEmailDuplicate>().Where(f => f.Visible).ToArray())
						LoggedInProgram.Click(LoggedInProgram.Field<Control>(form, "btnCancel"));
				};
				timer.Start();
				Assert.False(new EmailMover(toInfo, emails).TryMoveEmailsToEmailBox());

				Assert.True(File.Exists(Path.Combine(toFolder, "first.msg")));
				Assert.Equal(new[] { "first.msg" }, EmailList.GetList(to.Id).Select(e => e.FileName).ToArray());
				Assert.Equal(new[] { "second.msg" }, EmailList.GetList(from.Id).Select(e => e.FileName).ToArray());
				Assert.True(m_program.Errors.Count == 0, string.Join(Environment.NewLine, m_program.Errors));
			}
			finally
			{
				timer.Dispose();
				m_program.Errors.Clear();
				try { Directory.Delete(root, true); } catch { }
			}
		}
	}
}
