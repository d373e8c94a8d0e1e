/*
 * Checks that e-mail boxes, e-mails with their recipients and attachments, and the lists and
 * searches over them all survive a round trip through a fresh TestDatabase. A company is saved
 * first to own two boxes. One e-mail is live and one is archived, which shows that lists leave out
 * archived e-mails unless asked for them. Finally both e-mails are moved to a second box in one
 * call, and the first box is checked to be empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.DocumentManagement.Tests
{
    /// <summary>
    /// Boxes and e-mails are written through the data portal's update path (DataPortal.Update),
    /// behind the licence check that refuses their SaveAsync, and read back through the factories
    /// the e-mail screens call; moved to another box as the e-mail mover moves them.
    /// </summary>
    public class EmailTests
    {
        [Fact]
        public async Task EmailBoxesAndEmailsAreReadBackAndListed()
        {
            using (new TestDatabase())
            {
                var company = Company.NewCompany();
                company.Name = "Acme Engineering";
                company = DataPortal.Update(company);

                var box = EmailBox.NewCompanyEmailBox(company);
                box.Name = "Acme mail";
                box.Taxonomy = "Tenders";
                // A plain folder string, read back unchanged as FolderPath below.
                box.Folder.Folder = "/data/mail/acme";
                box = DataPortal.Update(box);

                // E-mails are filed into a box as the screens load it.
                var readBox = await EmailBox.GetEmailBoxAsync(box.Id);
                Assert.Equal("Acme mail", readBox.Name);
                Assert.Equal("Tenders", readBox.Taxonomy);
                Assert.Equal(OwnerType.Company, readBox.OwnerType);
                Assert.Equal("Acme Engineering", readBox.Owner);
                Assert.Equal("/data/mail/acme", readBox.FolderPath);
                Assert.True(readBox.CanEdit);

                var email = Email.NewEmail(readBox);
                email.Subject = "Tender documents";
                email.FromAddress = "jane@acme.example";
                email.FromName = "Jane Citizen";
                email.Category = "Tenders";
                email.FileName = "tender.msg";
                var to = email.Recipients.AddNew();
                to.Name = "Bob Builder";
                to.Address = "bob@build.example";
                to.ToCcBcc = EmailToCcBcc.To;
                // The attachment needs only a file name; the count later shows as
                // NumberOfAttachments.
                email.Attachments.AddNew().FileName = "scope.pdf";
                email = DataPortal.Update(email);

                var archived = Email.NewEmail(readBox);
                archived.Subject = "Old news";
                archived.FileName = "old.msg";
                archived.IsArchived = true;
                archived = DataPortal.Update(archived);

                var read = await Email.GetEmailAsync(email.Id);
                Assert.Equal("Tender documents", read.Subject);
                Assert.Equal("Jane Citizen", read.FromName);
                Assert.Equal("Tenders", read.Category);
                Assert.Equal(box.Id, read.EmailBoxId);
                var recipient = Assert.Single(read.Recipients);
                Assert.Equal("bob@build.example", recipient.Address);
                Assert.Equal(EmailToCcBcc.To, recipient.ToCcBcc);
                Assert.Equal("scope.pdf", Assert.Single(read.Attachments).FileName);
                Assert.True(read.CanEdit);

                var list = await EmailList.GetListAsync(box.Id);
                var info = Assert.Single(list);
                Assert.Equal(email.Id, info.Id);
                // ToOneLine shows the recipient's name, not the address.
                Assert.Equal("Bob Builder", info.ToOneLine.ToString());
                Assert.Equal(1, info.NumberOfAttachments);
                // The list without the flag held only the live e-mail; passing true also includes
                // the archived one, giving two.
                Assert.Equal(2, EmailList.GetList(box.Id, true).Count);

                // The owner and box name on the list items are filled by LoadOwnerData, so it runs
                // before those two assertions.
                list.LoadOwnerData();
                Assert.Equal("Acme Engineering", info.Owner);
                Assert.Equal("Acme mail", info.EmailBoxName.Value);

                var search = EmailSearchOption.NewEmailSearchOption();
                search.SearchSubject = true;
                search.Subject = "tender";
                Assert.Equal(email.Id, Assert.Single(await EmailList.GetListAsync(search)).Id);
                search.SearchSelectedEmailBoxesOnly = true;
                // With the selected-boxes flag on, a random box Id matches no box, so the same
                // subject search that found the e-mail now finds nothing.
                search.SelectedEmailBoxIds = new[] { Guid.NewGuid() };
                Assert.Empty(EmailList.GetList(search));

                // Moving e-mails into another box (EmailMover) writes their boxes and file names in one batch.
                var archive = EmailBox.NewCompanyEmailBox(company);
                archive.Name = "Acme archive";
                archive = DataPortal.Update(archive);
                // Each entry maps an e-mail Id to its new file name; the archived e-mail's null
                // turns up as an empty file name in the list.
                Email.UpdateEmailBoxId(archive.Id, new Dictionary<Guid, string> { { email.Id, "2024/tender.msg" }, { archived.Id, null } });
                // The true flag brings in the archived e-mail, and ordering puts the empty name
                // first.
                Assert.Equal(new[] { "", "2024/tender.msg" }, EmailList.GetList(archive.Id, true).Select(e => e.FileName).OrderBy(f => f));
                Assert.Empty(EmailList.GetList(box.Id, true));
            }
        }
    }
}
