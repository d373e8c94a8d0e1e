/*
 * Checks that bookmarks written through DataPortal.Update come back intact through both the async
 * and the sync factories, and that they are listed correctly by owner. A company is saved first so
 * that a company-owned bookmark can refer to it. A general bookmark with no owner is the contrast
 * in every filtered list. The whole test runs inside a throwaway TestDatabase, so the only rows
 * listed are the two bookmarks made here.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.DocumentManagement.Tests
{
    /// <summary>
    /// Saves of Ct* objects are refused by the licence check, so the test data is written through
    /// the data portal's update path of the same objects (DataPortal.Update), then read back through
    /// the factories the screens call.
    /// </summary>
    public class BookmarkTests
    {
        [Fact]
        public async Task BookmarksAreReadBackAndListedByOwner()
        {
            using (new TestDatabase())
            {
                var company = Company.NewCompany();
                company.Name = "Acme Engineering";
                // The object returned by Update is kept, since later steps read its Id and Name
                // from it.
                company = DataPortal.Update(company);

                var general = Bookmark.NewGeneralBookmark();
                general.Name = "Standards";
                general.Url = "http://standards.example/";
                general.Category = "Reference";
                general.Tags = "codes";
                general = DataPortal.Update(general);

                var owned = Bookmark.NewCompanyBookmark(company);
                owned.Name = "Acme portal";
                owned.Url = "portal.acme.example";
                owned.Notes = "Log in with the project account.";
                owned = DataPortal.Update(owned);

                var read = await Bookmark.GetBookmarkAsync(owned.Id);
                Assert.Equal("Acme portal", read.Name);
                Assert.Equal("portal.acme.example", read.Url);
                Assert.Equal("Log in with the project account.", read.Notes);
                Assert.Equal(OwnerType.Company, read.OwnerType);
                Assert.Equal(company.Id, read.OwnerId);
                Assert.Equal("Acme Engineering", read.Owner);
                Assert.False(read.IsNew);

                var readGeneral = Bookmark.GetBookmark(general.Id);
                Assert.Equal("Reference", readGeneral.Category);
                Assert.Equal("codes", readGeneral.Tags);
                Assert.Equal(OwnerType.General, readGeneral.OwnerType);

                // A change to the fetched object goes through the update path.
                read.Name = "Acme extranet";
                DataPortal.Update(read);
                Assert.Equal("Acme extranet", Bookmark.GetBookmark(owned.Id).Name);

                var all = await BookmarkList.GetListAsync();
                // Names are compared in sequence, so this also checks the list order; the renamed
                // value shows that the second update reached the database.
                Assert.Equal(new[] { "Acme extranet", "Standards" }, all.Select(b => b.Name.Value).ToArray());
                Assert.Equal("http://portal.acme.example", all.Single(b => b.Id == owned.Id).HttpUrl);

                Assert.Equal(general.Id, Assert.Single(BookmarkList.GetList(OwnerGroup.General)).Id);
                var byCompany = Assert.Single(await BookmarkList.GetCompanyListAsync(company.Id));
                Assert.Equal("Acme Engineering", byCompany.Owner);
                // An unknown company Id and a company Id passed as a project Id both give empty
                // lists, so each filter matches only its own owner type.
                Assert.Empty(await BookmarkList.GetCompanyListAsync(Guid.NewGuid()));
                Assert.Empty(await BookmarkList.GetProjectListAsync(company.Id));
                Assert.Equal(owned.Id, Assert.Single(BookmarkList.GetList(new[] { owned.Id })).Id);
            }
        }
    }
}
