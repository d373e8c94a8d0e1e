/*
 * Saves a report template built from a hand-made ReportTemplateType, fetches it back and checks
 * its field visibility, headers, column order and options as stored. The same type instance is
 * passed to NewReportTemplate and to GetReportTemplate, because fetching takes the type along with
 * the id.
 */
using System;
using System.Linq;
using Dravidor.Business;
using Xunit;

namespace Dravidor.Cooperative.Business.Tests
{
    /// <summary>
    /// A report template saved and read back with the layout that the reporters read
    /// (GetSortedVisibleFields, IsFieldVisible, ToEnumValue).
    /// </summary>
    public sealed class ReportTemplateTests : IDisposable
    {
        readonly TestDatabase m_database = new TestDatabase();

        public void Dispose()
        {
            m_database.Dispose();
        }

        /// <summary>
        /// Each field is added with its number, name, a flag and a header. Option 0 has no default
        /// given, and the type has key 7, an extension and a file dialog filter string.
        /// </summary>
        static ReportTemplateType NewRegisterType()
        {
            var fields = new ReportTemplateFieldTypes();
            fields.Add(1, "Number", true, "No.");
            fields.Add(2, "Title", true, "Title");
            fields.Add(3, "Revision", false, "Rev.");
            var options = new ReportTemplateOptionTypes();
            options.Add(0, "Revisions to show", null, 0);
            return new ReportTemplateType(7, "Register", "XLSX", "Excel workbooks (*.xlsx)|*.xlsx", fields, options);
        }

        [Fact]
        public void Template_SavedAndFetched_KeepsItsColumnsInOrderAndItsOptions()
        {
            var type = NewRegisterType();
            var template = ReportTemplate.NewReportTemplate(type);
            template.Title = "Drawing issue";
            template.Fields.GetField(2).IsVisible = false;
            // Swaps visibility for this template: Title is hidden and Revision is shown.
            template.Fields.GetField(3).IsVisible = true;
            template.Fields.GetField(3).Header = "Revision";
            // Revision before Number.
            template.Fields.MoveField(3, -1);
            template.Fields.MoveField(3, -1);
            // The enum is stored as its int value.
            template.Options.GetOption(0).Value = (int)PageOrientationEnum.Portrait;
            template = template.Save();

            var fetched = ReportTemplate.GetReportTemplate(template.Id, type);
            Assert.Equal("Drawing issue", fetched.TitleOrName);
            // Hidden field 2 is left out, so the visible order reads 3, 1.
            Assert.Equal(new[] { 3, 1 }, fetched.Fields.GetSortedVisibleFields().Select(f => f.Field).ToArray());
            Assert.Equal("Revision", fetched.Fields.GetField(3).Header);
            Assert.False(fetched.Fields.IsFieldVisible(2));
            // A stored option value wins over the default passed in.
            Assert.Equal(PageOrientationEnum.Portrait, fetched.Options.ToEnumValue(0, PageOrientationEnum.Landscape));
            // An option the template does not have gives the default asked for.
            Assert.Equal(PageOrientationEnum.Landscape, fetched.Options.ToEnumValue(9, PageOrientationEnum.Landscape));

            fetched.Fields.GetField(2).IsVisible = true;
            fetched.Save();
            // A visibility change on a fetched template is saved as an update and read back.
            Assert.True(ReportTemplate.GetReportTemplate(template.Id, type).Fields.IsFieldVisible(2));
        }
    }
}
