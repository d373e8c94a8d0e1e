/*
 * Builds a new database for the report tests and fills it with a fixed project. The static
 * constructor points the settings and data folders at a per-process temporary root before the
 * first instance is made. Each instance then saves a uniquely named connection, makes it current,
 * runs the three embedded scripts and adds the project's rows through one EF context with a single
 * SaveChanges. The public ids let tests find the saved rows. GetFolder makes folders under the
 * same root, and Dispose deletes that root after clearing the cached site configuration.
 */
using System.Linq;
using System;
using System.IO;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using Dravidor.SqlClient.Csla;
using RalnoVel.TelriRex.Business;
using Xunit;
using CoDalEf = Dravidor.Cooperative.DalEf;
using DalEf = RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Reports.Tests
{
    /// <summary>
    /// A new database (the scripts that ship with RalnoVel.TelriRex.DalEf), made the program's
    /// current connection, holding a project saved by the test: job J1 with drawing S-001 (two
    /// revisions, the second issued in out issue 1 to contact Jane Doe), its bolts and its material
    /// schedule, and a document D-001 with one revision, received in transmittal T1 of in issue
    /// IN-1. The drawing's folder is a folder of the test run.
    /// </summary>
    public sealed class ReportDatabase : IDisposable
    {
        /// <summary>
        /// One root per test process, shared by every instance; its Guid name keeps parallel runs
        /// apart.
        /// </summary>
        static readonly string s_root = Path.Combine(Path.GetTempPath(), "ReportsTests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// A static constructor runs before the first instance constructor, so both variables are
        /// set before the connection string list is read below.
        /// </summary>
        static ReportDatabase()
        {
            // Mono's ApplicationData folder is XDG_CONFIG_HOME; the stand-in databases go to TELRIREX_DATA.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(s_root, "AppData"));
            Environment.SetEnvironmentVariable("TELRIREX_DATA", Path.Combine(s_root, "Data"));
        }

        /// <summary>
        /// Each instance draws new ids; ProjectId keys both the ProjectBase and the Project row.
        /// </summary>
        public readonly Guid ProjectId = Guid.NewGuid();
        public readonly Guid DrawingId = Guid.NewGuid();
        public readonly Guid DocumentId = Guid.NewGuid();
        public readonly Guid ContactId = Guid.NewGuid();
        public readonly Guid InIssueId = Guid.NewGuid();

        public ReportDatabase()
        {
            // The connection is saved into the list's folder under the name Test, with a database
            // name of Test plus a fresh Guid, so each instance gets its own database.
            var list = ConnectionStringHelper.GetConnectionStringList();
            var connectionString = ConnectionString.NewConnectionString(list.Folder);
            connectionString.Name = "Test";
            connectionString.MachineName = ".";
            connectionString.InstanceName = "RalnoVel";
            connectionString.DatabaseName = "Test" + Guid.NewGuid().ToString("N");
            connectionString.IntegratedSecurity = true;
            connectionString = connectionString.Save();
            ConnectionStringHelper.CurrentConnectionStringInstance.SaveCurrentConnectionString(connectionString);
            // Invalidating the current instance makes the next read of
            // ConnectionStringHelper.ConnectionString, just below, go through a fresh instance
            // that holds the new connection.
            ConnectionStringHelper.InvalidateCurrentConnectionStringInstance();

            using (var context = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // The scripts run in the listed order, and each must return an empty result, so a
                // failing script stops the constructor before Save runs.
                foreach (var script in new[] { "Schema", "Procedures", "Seed" })
                    Assert.Empty(DatabaseScriptRunnerBase.RunScript(context, ReadScript(script), false));
                Save(context);
            }
            // Cleared after the rows are written, so the site configuration is read again from
            // this database.
            CurrentSiteConfiguration.InvalidateInstance();
        }

        /// <summary>
        /// A folder of the test run.
        /// </summary>
        public string GetFolder(string name)
        {
            // Creating the folder on every call is harmless: the same name gives back the same
            // path.
            var folder = Path.Combine(s_root, "Files", name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A new row with every text column empty, set up by set.
        /// </summary>
        static T Row<T>(Action<T> set) where T : new()
        {
            // Fills each text property with "" and each DateTime property with the current UTC
            // time before set runs, so set only names the columns a test cares about. For example,
            // Contact gets FirstName "Jane" over the "" default, and its other text properties
            // stay "". Nullable DateTime properties are not matched and keep null.
            var row = new T();
            foreach (var property in typeof(T).GetProperties())
            {
                // Properties without a setter are skipped because SetValue would throw on them.
                if (!property.CanWrite) continue;
                if (property.PropertyType == typeof(string)) property.SetValue(row, string.Empty);
                else if (property.PropertyType == typeof(DateTime)) property.SetValue(row, DateTime.UtcNow);
            }
            set(row);
            return row;
        }

        /// <summary>
        /// Every row is added to the one context and written by the single SaveChanges at the end,
        /// so foreign keys between the new rows resolve within one save.
        /// </summary>
        void Save(DalEf.EfDbContext db)
        {
            Guid clientId = Guid.NewGuid(), jobId = Guid.NewGuid(), typeId = Guid.NewGuid();
            Guid firstRevisionId = Guid.NewGuid(), issuedRevisionId = Guid.NewGuid(), scheduleId = Guid.NewGuid(), issueId = Guid.NewGuid(), transmittalId = Guid.NewGuid();
            Guid recipientId = Guid.NewGuid(), collectionTypeId = Guid.NewGuid(), classId = Guid.NewGuid(), collectionId = Guid.NewGuid();

            // The client company is a separate row from the firm's own company, which is renamed
            // below.
            db.Companies.Add(Row<DalEf.Company>(c => { c.Id = clientId; c.Name = "Acme Client"; }));
            // The new database holds the firm's own company and the Default site (RalnoVel.TelriRex.DalEf's seed).
            db.MyCompanies.Select(m => m.Company).Single().Name = "Drafting Co";
            db.Contacts.Add(Row<DalEf.Contact>(c => { c.Id = ContactId; c.FirstName = "Jane"; c.Surname = "Doe"; }));

            db.ProjectBases.Add(Row<CoDalEf.ProjectBase>(p => { p.Id = ProjectId; p.Number = "P100"; p.Name = "Tower"; }));
            // Project, Job and Drawing each reuse the id of their base row, pairing the two tables
            // one to one.
            db.Projects.Add(Row<DalEf.Project>(p => { p.Id = ProjectId; p.CompanyId = clientId; }));
            db.JobBases.Add(Row<CoDalEf.JobBase>(j => { j.Id = jobId; j.ProjectId = ProjectId; j.Number = "J1"; j.Name = "Steelwork"; }));
            db.Jobs.Add(Row<DalEf.Job>(j => { j.Id = jobId; }));
            db.DrawingTypes.Add(Row<DalEf.DrawingType>(t => { t.Id = typeId; t.Name = "Fabrication"; }));
            db.DrawingBases.Add(Row<CoDalEf.DrawingBase>(d => { d.Id = DrawingId; d.JobId = jobId; d.Number = "S-001"; }));
            db.Drawings.Add(Row<DalEf.Drawing>(d =>
            {
                // Title1 and Title2 are set back to null after Row filled them with "", so these
                // two titles are null rather than empty.
                d.Id = DrawingId; d.DrawingTypeId = typeId; d.Folder = GetFolder("Drawings"); d.Title1 = null; d.Title2 = null; d.Title3 = "Beam details"; d.Title4 = "Level 1"; d.DrawnBy = "AB";
            }));
            db.DrawingRevisions.Add(Row<DalEf.DrawingRevision>(r =>
            {
                r.Id = firstRevisionId; r.DrawingId = DrawingId; r.Construction = -1; r.Tender = -1; r.Approval = 0; r.Preliminary = -1; r.WorkInProgress = -1; r.Description = "For approval";
            }));
            db.DrawingRevisions.Add(Row<DalEf.DrawingRevision>(r =>
            {
                // This revision differs from the first in Construction and IsPublicIssue, and it
                // is the one the out transmittal item points to.
                r.Id = issuedRevisionId; r.DrawingId = DrawingId; r.Construction = 0; r.Tender = -1; r.Approval = 0; r.Preliminary = -1; r.WorkInProgress = -1; r.IsPublicIssue = true; r.Description = "For construction";
            }));

            db.Bolts.Add(Row<DalEf.Bolt>(b =>
            {
                b.Id = Guid.NewGuid(); b.DrawingId = DrawingId; b.MemberMark = "B1"; b.Location = "End plate"; b.Quantity = 4; b.Description = "Bolt";
                b.Diameter = 20; b.Length = 60; b.Grade = "8.8"; b.Tension = "S"; b.Treatment = "Galv"; b.ExtraWashers = 2; b.Note1 = "Site";
            }));

            db.MaterialSchedules.Add(Row<DalEf.MaterialSchedule>(s => { s.Id = scheduleId; s.DrawingId = DrawingId; s.Version = 1; }));
            db.MaterialScheduleItems.Add(Row<DalEf.MaterialScheduleItem>(i =>
            {
                i.MaterialScheduleId = scheduleId; i.Line = 1; i.MemberMark = "B1"; i.Quantity = 2; i.Description = "Beam B1"; i.GrossMass = 404;
                i.Source = (int)MaterialScheduleItem.SourceType.Shipping;
            }));
            db.MaterialScheduleItems.Add(Row<DalEf.MaterialScheduleItem>(i =>
            {
                i.MaterialScheduleId = scheduleId; i.Line = 2; i.MemberMark = "B1"; i.ItemTag = "m1"; i.Quantity = 2; i.Description = "310UB40.4"; i.Length = 5000;
                i.GrossItemMass = 202; i.GrossMass = 404; i.Grade = "300"; i.TypeCode = "UB"; i.Source = (int)MaterialScheduleItem.SourceType.Member;
            }));
            db.MaterialScheduleItems.Add(Row<DalEf.MaterialScheduleItem>(i =>
            {
                i.MaterialScheduleId = scheduleId; i.Line = 3; i.MemberMark = "B1"; i.ItemTag = "p1"; i.Quantity = 4; i.Description = "PL10x100"; i.Length = 200;
                i.GrossItemMass = 1.6; i.GrossMass = 6.4; i.Source = (int)MaterialScheduleItem.SourceType.Fitting;
            }));

            db.OutIssues.Add(Row<DalEf.OutIssue>(i => { i.Id = issueId; i.ProjectId = ProjectId; i.Number = 1; i.Date = DateTime.UtcNow; i.Subject = "Construction issue"; }));
            // Built directly rather than through Row, so none of its text or date properties get
            // defaults.
            db.OutIssueRecipients.Add(new DalEf.OutIssueRecipient { Id = recipientId, OutIssueId = issueId });
            db.OutIssueRecipientEmails.Add(Row<DalEf.OutIssueRecipientEmail>(e => { e.OutIssueRecipientId = recipientId; e.ContactId = ContactId; e.Email = "jane@acme.example"; }));
            db.OutTransmittals.Add(new DalEf.OutTransmittal { Id = transmittalId, OutIssueId = issueId, Number = 1 });
            db.OutTransmittalItems.Add(Row<DalEf.OutTransmittalItem>(t =>
            {
                t.Id = Guid.NewGuid(); t.OutTransmittalId = transmittalId; t.DrawingRevisionId = issuedRevisionId; t.FileName = "S-001.dwg"; t.Quantity = 1;
            }));

            db.DocumentCollectionTypes.Add(Row<DalEf.DocumentCollectionType>(t => { t.Id = collectionTypeId; t.Name = "Correspondence"; }));
            db.DocumentClasses.Add(Row<DalEf.DocumentClass>(c => { c.Id = classId; c.Name = "Letter"; }));
            db.DocumentCollections.Add(Row<DalEf.DocumentCollection>(c => { c.Id = collectionId; c.DocumentCollectionTypeId = collectionTypeId; c.ProjectId = ProjectId; c.Name = "Letters"; }));
            db.Documents.Add(Row<DalEf.Document>(d => { d.Id = DocumentId; d.DocumentCollectionId = collectionId; d.DocumentClassId = classId; d.Number = "D-001"; d.Title1 = "Site access"; }));
            // The operator, date, numeric and string rows each reuse DocumentId as their key, one
            // of each for the document.
            db.DocumentOperators.Add(Row<DalEf.DocumentOperator>(d => { d.Id = DocumentId; }));
            db.DocumentDates.Add(Row<DalEf.DocumentDate>(d => { d.Id = DocumentId; }));
            db.DocumentNumerics.Add(Row<DalEf.DocumentNumeric>(d => { d.Id = DocumentId; }));
            db.DocumentStringADs.Add(Row<DalEf.DocumentStringAD>(d => { d.Id = DocumentId; }));
            db.DocumentStringEPs.Add(Row<DalEf.DocumentStringEP>(d => { d.Id = DocumentId; }));
            db.DocumentStringRZs.Add(Row<DalEf.DocumentStringRZ>(d => { d.Id = DocumentId; }));
            Guid documentRevisionId = Guid.NewGuid(), inTransmittalId = Guid.NewGuid();
            db.DocumentRevisions.Add(Row<DalEf.DocumentRevision>(r => { r.Id = documentRevisionId; r.DocumentId = DocumentId; r.Description = "First issue"; }));

            db.InIssues.Add(Row<DalEf.InIssue>(i => { i.Id = InIssueId; i.ProjectId = ProjectId; i.Number = "IN-1"; }));
            db.InTransmittals.Add(Row<DalEf.InTransmittal>(t => { t.Id = inTransmittalId; t.InIssueId = InIssueId; t.Number = "T1"; }));
            // Links the document's only revision to transmittal T1, which belongs to in issue
            // IN-1.
            db.InTransmittalDocumentRevisions.Add(new DalEf.InTransmittalDocumentRevision { InTransmittalId = inTransmittalId, DocumentRevisionId = documentRevisionId });

            db.SaveChanges();
        }

        static string ReadScript(string name)
        {
            // For example, "Schema" reads the resource RalnoVel.TelriRex.DalEf.Scripts.Schema.sql.
            // A missing resource gives a null stream, and StreamReader then throws
            // ArgumentNullException.
            using (var stream = typeof(DalEf.EfDbContext).Assembly.GetManifestResourceStream("RalnoVel.TelriRex.DalEf.Scripts." + name + ".sql"))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        public void Dispose()
        {
            // Clearing the cached site configuration first means the next reader does not keep
            // values loaded from this database.
            CurrentSiteConfiguration.InvalidateInstance();
            // Deleting the root removes every folder from GetFolder along with the AppData and
            // Data folders set by the static constructor.
            if (Directory.Exists(s_root))
                Directory.Delete(s_root, true);
        }
    }
}
