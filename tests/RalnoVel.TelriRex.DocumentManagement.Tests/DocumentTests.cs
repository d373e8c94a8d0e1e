/*
 * Tests of the document-management business objects, each run inside a using block of TestDatabase
 * so it works on a new database with the administrator logged in. NewCollection and NewDocument
 * build saved fixtures through DataPortal.Update; the issue tests reuse them. The file tests make
 * folders under the temp path with GUID names, drive the import, copy or parse objects on them,
 * and delete the folders at the end. The last test saves a company, two collections and a
 * document, then checks the document through each list, search, history and renumber factory.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.DocumentManagement.Tests
{
    /// <summary>
    /// Collections and documents are written through the data portal's update path
    /// (DataPortal.Update), behind the licence check that refuses their SaveAsync, and read back
    /// through the factories the document screens call.
    /// </summary>
    public class DocumentTests
    {
        /// <summary>
        /// A document type and class, and a collection of that type owned by the owner (general when
        /// null), read back as the screens load it before documents are added.
        /// </summary>
        internal static DocumentCollection NewCollection(string name, ICompanyInfo company = null, IProjectDriveInfo project = null)
        {
            var type = DocumentCollectionType.NewDocumentCollectionType();
            type.Name = name + " type";
            // DataPortal.Update returns the saved object, so the type is reassigned to keep the Id
            // that is read below.
            type = DataPortal.Update(type);
            // The owner is chosen in order project, company, then general. With a company and no
            // project, for example, a company collection is made. The general case passes the
            // type's entry from DocumentCollectionTypeList, found by the saved Id.
            var collection = project != null ? DocumentCollection.NewProjectDocumentCollection(project, type)
                : company != null ? DocumentCollection.NewCompanyDocumentCollection(company, type)
                : DocumentCollection.NewGeneralDocumentCollection(DocumentCollectionTypeList.GetList().Single(t => t.Id == type.Id));
            collection.Name = name;
            // The absolute folder is the temp path joined with the collection name, so FolderPath
            // is, for example, temp/Acme reports, as the read-back test asserts.
            collection.Folder.FolderType = Dravidor.Cooperative.Business.FolderTypeAPSJF.Absolute;
            collection.Folder.Folder = Path.Combine(Path.GetTempPath(), name);
            // The collection is read back after saving, so values filled in by the read, such as
            // the type name and owner, are present.
            return DocumentCollection.GetDocumentCollection(DataPortal.Update(collection).Id);
        }

        /// <summary>
        /// A document of a new class in the collection, with revisions A and B (B current).
        /// </summary>
        internal static Document NewDocument(DocumentCollection collection, string number, string title1)
        {
            var documentClass = DocumentClass.NewDocumentClass();
            documentClass.Name = number + " class";
            // The class is saved first because Document.NewDocument takes its Id.
            documentClass = DataPortal.Update(documentClass);
            var document = Document.NewDocument(collection, documentClass.Id);
            document.Number = number;
            document.Title1 = title1;
            // The revision file names follow the pattern number, space, code, .docx. The later
            // tests place files named this way, such as D-002 B.docx, to collide with the current
            // revision.
            document.Revision.Code = "A";
            document.Revision.FileName = number + " A.docx";
            var revisionB = document.Revisions.AddNew();
            revisionB.Code = "B";
            revisionB.FileName = number + " B.docx";
            return DataPortal.Update(document);
        }

        /// <summary>
        /// Extract archive of the document files import: 7-Zip's command line (7za.exe beside the
        /// program, stubs/SevenZip) extracts a .zip of two files, whose row gives way to a row for
        /// each file.
        /// </summary>
        [Fact]
        public void ArchiveOfTwoFilesIsExtractedForImport()
        {
            using (new TestDatabase())
            {
                var collection = NewCollection("Archives");
                string source = Path.Combine(Path.GetTempPath(), "telrirex-zip-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(source);
                File.WriteAllText(Path.Combine(source, "A-100.txt"), "a");
                File.WriteAllText(Path.Combine(source, "B-200.txt"), "b");
                // The zip goes beside the source folder, not inside it, so the archive holds only
                // the two text files.
                System.IO.Compression.ZipFile.CreateFromDirectory(source, source + ".zip");
                var importer = DocumentFilesImporter.NewDocumentFilesImporter(collection);

                // The row for the zip is passed to ExtractArchive. Afterwards the file list holds
                // a row for each extracted file, and the zip's row is gone.
                var files = importer.ExtractArchive(importer.Files.AddNew(source + ".zip", false, collection.FolderPath));

                // The names are sorted, so the assertion does not depend on the order of
                // extraction.
                Assert.Equal(new[] { "A-100.txt", "B-200.txt" }, importer.Files.Select(f => Path.GetFileName(f.FileName)).OrderBy(n => n).ToArray());
                Assert.Equal(2, files.Length);
                // DeleteTempFiles removes what the extraction wrote. The source folder and the zip
                // are deleted separately.
                importer.DeleteTempFiles();
                Directory.Delete(source, true);
                File.Delete(source + ".zip");
            }
        }

        /// <summary>
        /// Copy of document files with superseding into the destination folder itself (no category
        /// subfolder): the earlier copy found there is planned for a move to the superseded folder.
        /// </summary>
        [Fact]
        public void EarlierCopyInTheDestinationFolderIsSuperseded()
        {
            using (new TestDatabase())
            {
                var collection = NewCollection("Copies");
                NewDocument(collection, "D-002", "Elevation");
                string destination = Path.Combine(Path.GetTempPath(), "telrirex-copy-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(destination);
                // This file matches the name of D-002's current revision B, so it counts as an
                // earlier copy in the destination.
                File.WriteAllText(Path.Combine(destination, "D-002 B.docx"), "b");
                var options = DocumentFilesCopyOptions.NewDocumentFilesCopyOptions();
                options.DestinationFolder = destination;
                options.SupersedeExistingFiles = true;

                // The copier's plan is read without a further call, so FilesToMove is filled when
                // it is constructed.
                var copier = new DocumentFilesCopier(Documents.GetDocuments(collection), options);

                // Exactly one move is planned, from the destination to the superseded folder under
                // the same file name.
                Assert.Equal(Path.Combine(options.SupersededFolder, "D-002 B.docx"), Assert.Single(copier.FilesToMove).DestinationFilePath);
                Directory.Delete(destination, true);
            }
        }

        /// <summary>
        /// Renaming a file of the document files import to a name that holds no revision code, with
        /// titles taken from before the number: the number is the whole name and no title is set.
        /// </summary>
        [Fact]
        public void FileRenamedToANameWithNoRevisionCodeHasNoTitles()
        {
            using (new TestDatabase())
            {
                var collection = NewCollection("Renames");
                string source = Path.Combine(Path.GetTempPath(), "telrirex-rename-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(source);
                File.WriteAllText(Path.Combine(source, "Site plan_A.txt"), "a");
                var importer = DocumentFilesImporter.NewDocumentFilesImporter(collection);
                var file = importer.Files.AddNew(Path.Combine(source, "Site plan_A.txt"), false, collection.FolderPath);
                // The parse settings are set before RenameFile, so the new name is parsed with
                // them.
                file.ParseRevision = DocumentRevisionParseType.UsePrefixSuffix;
                file.ParseTitles = DocumentTitleParseType.BeforeNumber;

                file.RenameFile(Path.Combine(source, "Roof plan.txt"));

                // Roof plan has no _A suffix, so no revision code is found. The test expects the
                // whole name without its extension as the number and an empty Title1.
                Assert.Equal("Roof plan", file.Number);
                Assert.Equal(string.Empty, file.Title1);
                Directory.Delete(source, true);
            }
        }

        /// <summary>Runs the parse of the document files import on the test's thread.</summary>
        class Parser : DocumentParser
        {
            /// <summary>
            /// DateTime.Now is passed to the base constructor as the parse's date.
            /// </summary>
            public Parser(DocumentCollection collection, DocumentFilesImporter importer) : base(collection, importer, DateTime.Now) { }
            /// <summary>
            /// The protected OnDoWork is called directly with a null argument, so the parse has
            /// finished and its results can be read when Parse returns.
            /// </summary>
            public void Parse() => OnDoWork(new System.ComponentModel.DoWorkEventArgs(null));
        }

        /// <summary>
        /// A file moved by the document files import onto the name of a registered revision file
        /// is skipped as a duplicate: the registered file and the file to import stay as they were.
        /// </summary>
        [Fact]
        public void FileMovedOntoARegisteredRevisionFileIsLeftAlone()
        {
            using (new TestDatabase())
            {
                // A GUID in the name gives the collection a unique folder under the temp path,
                // which the test creates and then deletes.
                var collection = NewCollection("Moves-" + Guid.NewGuid().ToString("N"));
                NewDocument(collection, "D-003", "Section");
                // The collection folder must exist before the registered revision file is written
                // into it.
                Directory.CreateDirectory(collection.FolderPath);
                string registered = Path.Combine(collection.FolderPath, "D-003 B.docx");
                File.WriteAllText(registered, "registered");
                string source = Path.Combine(Path.GetTempPath(), "telrirex-move-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(source);
                File.WriteAllText(Path.Combine(source, "D-003 B.docx"), "new");
                var importer = DocumentFilesImporter.NewDocumentFilesImporter(collection);
                // Marking the row for a move sends it onto the registered file's path in the
                // collection folder, which is what makes it a duplicate.
                importer.Files.AddNew(Path.Combine(source, "D-003 B.docx"), false, collection.FolderPath).IsMoveToDestinationFolder = true;

                var parser = new Parser(collection, importer);
                parser.Parse();

                // The duplicate is reported by the registered file's path. The next two checks
                // show that its content is unchanged and that the source file was not moved.
                Assert.Equal(registered, Assert.Single(parser.DuplicateFileNames));
                Assert.Equal("registered", File.ReadAllText(registered));
                Assert.True(File.Exists(Path.Combine(source, "D-003 B.docx")));
                Directory.Delete(source, true);
                Directory.Delete(collection.FolderPath, true);
            }
        }

        /// <summary>
        /// Saves a company, a general collection and a company collection, then a document with a
        /// related file, and checks what each read factory returns. The general collection, which
        /// has no documents, must be left out of every company or collection query.
        /// </summary>
        [Fact]
        public async Task CollectionsAndDocumentsAreReadBackAndListed()
        {
            using (new TestDatabase())
            {
                // NewCompany returns an unsaved company. It is saved here because the collection
                // and the lists need its Id.
                var company = DataPortal.Update(NewCompany("Acme Engineering"));
                var general = NewCollection("General letters");
                var collection = NewCollection("Acme reports", company);
                Assert.Equal("Acme reports", collection.Name);
                Assert.Equal("Acme reports type", collection.DocumentCollectionTypeName);
                Assert.Equal(OwnerType.Company, collection.OwnerType);
                Assert.Equal("Acme Engineering", collection.Owner);
                Assert.Equal(Path.Combine(Path.GetTempPath(), "Acme reports"), collection.FolderPath);
                Assert.True(collection.CanEdit);
                Assert.Equal(collection.Id, Assert.Single(await DocumentCollectionList.GetCompanyListAsync(company.Id)).Id);
                Assert.Equal(general.Id, Assert.Single(await DocumentCollectionList.GetListAsync(OwnerGroup.General)).Id);

                var saved = NewDocument(collection, "D-001", "Site plan");
                var relatedFile = saved.RelatedFiles.AddNew();
                relatedFile.Code = "X1";
                relatedFile.FileName = "D-001 markup.pdf";
                // The document is saved a second time so the related file added after NewDocument
                // is stored.
                saved = DataPortal.Update(saved);

                var document = await Document.GetDocumentAsync(saved.Id);
                Assert.Equal("D-001", document.Number);
                Assert.Equal("Site plan", document.Title1);
                // Sorting by SortOrder gives A then B, the order the revisions were added.
                Assert.Equal(new[] { "A", "B" }, document.Revisions.OrderBy(r => r.SortOrder).Select(r => r.Code).ToArray());
                Assert.Equal("B", document.Revision.Code);
                Assert.Equal("X1", Assert.Single(document.RelatedFiles).Code);
                Assert.Equal(collection.Id, document.DocumentCollectionId);
                Assert.True(document.CanEdit);
                Assert.Equal("D-001", Assert.Single(await Documents.GetDocumentsAsync(collection)).Number);
                Assert.Empty(Documents.GetDocuments(general));

                var list = await DocumentList.GetListAsync(collection);
                var info = Assert.Single(list);
                Assert.Equal("B", info.RevisionCode);
                // The file path is the collection's FolderPath joined with the current revision's
                // file name.
                Assert.Equal(Path.Combine(collection.FolderPath, "D-001 B.docx"), info.RevisionFilePath);
                Assert.True(info.CanDelete);
                Assert.Single(DocumentList.GetList(OwnerType.Company, company.Id));
                Assert.Empty(DocumentList.GetList(general.Id));

                var search = DocumentSearchOption.NewDocumentSearchOption();
                search.SearchTitle1 = true;
                // The test expects "site" to match "Site plan", so the Title1 search is a partial
                // match that ignores case; "elevation" matches nothing.
                search.Title1 = "site";
                Assert.Equal(saved.Id, Assert.Single(await DocumentList.GetListAsync(search)).Id);
                search.Title1 = "elevation";
                Assert.Empty(DocumentList.GetList(search));

                var revisions = await DocumentRevisionList.GetListAsync(company.Id, collection.Id);
                Assert.Equal(new[] { "A", "B" }, revisions.Select(r => r.RevisionCode).ToArray());
                // Only B, the last revision added, is flagged current.
                Assert.Equal(new[] { false, true }, revisions.Select(r => r.IsCurrentRevision).ToArray());
                Assert.Equal(new[] { "D-001 A.docx", "D-001 B.docx" },
                    (await DocumentRevisionFileList.GetListAsync(collection.Id)).Select(f => f.FileName).ToArray());
                // Both calls return the Title1 values used in the collection: one entry here,
                // since there is only one document.
                Assert.Equal(new[] { "Site plan" }, DocumentUsedStringValues.GetUsedStringValues(collection.Id, DocumentPropertyTypeEnum.Title1));
                Assert.Equal(new[] { "Site plan" }, Document.GetStringValues(collection.Id, DocumentPropertyTypeEnum.Title1));

                var renumberer = DocumentRenumberer.GetDocumentRenumberer(saved.Id);
                Assert.Equal("D-001", renumberer.OldNumber);
                Assert.Equal(collection.FolderPath, renumberer.Folder);
                // The single review pairs the related file X1 with the current revision B.
                var review = Assert.Single(DocumentRelatedFileReviews.GetDocumentRelatedFileReviews(collection.Id));
                Assert.Equal("X1", review.Code);
                Assert.Equal("B", review.RevisionCode);
            }
        }

        /// <summary>
        /// The company is returned unsaved; the caller saves it through DataPortal.Update.
        /// </summary>
        internal static Company NewCompany(string name)
        {
            var company = Company.NewCompany();
            company.Name = name;
            return company;
        }
    }
}
