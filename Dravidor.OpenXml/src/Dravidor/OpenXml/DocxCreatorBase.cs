/*
 * Builds a Word document package on a file or stream and fills in its fixed parts in one step.
 * Each constructor creates the package and attaches an empty main part holding a document with an
 * empty body. Create() then adds fonts, settings, section layout, logo, styles, numbering and
 * theme, and finally hands over to the base class. Subclasses change page and header layout by
 * overriding the virtual properties, and they append content to Body. Static helpers convert
 * millimetres, percentages, points and colour values into the units the markup expects.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Dravidor.Business;

namespace Dravidor.OpenXml
{
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
    {
        public const string FOOTER = "Footer";
        public const string GRID_TABLE_5_DARK_ACCENT_1 = "GridTable5Dark-Accent1";
        public const string GRID_TABLE_5_DARK_ACCENT_5 = "GridTable5Dark-Accent5";
        public const string HEADER = "Header";
        public const string HEADING1 = "Heading1";
        public const string HEADING1_CHAR = "Heading1Char";
        public const string HEADING2 = "Heading2";
        public const string HEADING2_CHAR = "Heading2Char";
        public const string LIGHT_SHADING = "LightShading";
        public const string LIST_TABLE_4_ACCENT_1 = "ListTable4-Accent1";
        public const string NORMAL = "Normal";
        public const string NO_SPACING = "NoSpacing";
        public const string TITLE = "Title";
        public const string TITLE_CHAR = "TitleChar";

        protected const string AUTO = "auto";
        protected const string ID_FOOTER = "rIdFooter";
        protected const string ID_HEADER = "rIdHeader";
        protected const string ID_IMAGE = "rIdImage";

        /// <summary>
        /// Converts millimetres to twentieths of a point, rounding up. For example, 10 mm gives
        /// 14400 / 25.4 = 566.9, which becomes 567.
        /// </summary>
        public static int ToDxa(int mm)
        {
            return (int)Math.Ceiling(mm * 72 * 20 / 25.4);
        }

        /// <summary>
        /// Returns fiftieths of a percent, so 50 gives "2500".
        /// </summary>
        public static string ToPct(int percent)
        {
            return (percent * 50).ToString();
        }

        /// <summary>
        /// A font size of 8 points gives "16".
        /// </summary>
        public static string ToHalfPoints(int points)
        {
            return (points * 2).ToString();
        }

        /// <summary>
        /// Returns 255 minus the value as uppercase hex with no padding. For example, 200 gives
        /// "37", 250 gives "5" and 0 gives "FF".
        /// </summary>
        public static string ToTint(int value0To255)
        {
            return (255 - value0To255).ToString("X");
        }

        protected virtual bool HasHeader => true;

        protected virtual bool HasFooter => true;

        protected virtual PaperSizeEnum PaperSize => PaperSizeEnum.A4;

        protected virtual PageOrientationValues PageOrientation => PageOrientationValues.Landscape;

        public WordprocessingDocument Docx { get; protected set; }

        public MainDocumentPart MainDocumentPart { get; protected set; }

        public Document Document { get; protected set; }

        public Body Body { get; protected set; }

        protected virtual int HeaderFontSizeInPoints => 8;

        protected virtual int FooterFontSizeInPoints => 8;

        protected virtual int Column0PercentWidth => 16;

        /// <summary>
        /// With the default first column of 16, this is 84, so the two columns of the project table
        /// always add up to 100 percent.
        /// </summary>
        protected int Column1PercentWidth => 100 - Column0PercentWidth;

        public DocxCreatorBase(Stream stream)
        {
            // This constructor leaves FilePath unset, because the package is written to the
            // caller's stream.
            Docx = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document);
            SetUpDocument();
        }

        public DocxCreatorBase(string path) : base(path)
        {
            // The comparison ignores case, so "a.DOCX" is kept as it is. Both "a.txt" and "a"
            // become "a.docx". The base constructor still receives the path exactly as passed in.
            string extension = Path.GetExtension(path).ToLower();
            if (extension != ".docx")
                path = Path.ChangeExtension(path, ".docx");
            FilePath = path;
            Docx = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document);
            SetUpDocument();
        }

        private void SetUpDocument()
        {
            // Document and Body exist as soon as construction ends, so subclasses can append to
            // Body before calling Create().
            MainDocumentPart = Docx.AddMainDocumentPart();
            Document = new Document();
            Body = new Body();
            MainDocumentPart.Document = Document;
            Document.Append(Body);
        }

        public override void Create()
        {
            // The section properties read the virtual header, footer, paper and orientation
            // settings, so overrides of those take effect here.
            AddFonts();
            AddDocumentSettings();
            AddSectionProperties(HasHeader, HasFooter, PaperSize, PageOrientation);
            AddCompanyLogo();
            AddStyles();
            AddNumberingDefinitions();
            // The theme part is added under the fixed ID_THEME relationship id.
            ThemePart themePart = MainDocumentPart.AddNewPart<ThemePart>(ID_THEME);
            AddThemePart(themePart);
            base.Create();
        }

        public override void Save()
        {
            // Only the main part's document XML is written here.
            Document.Save();
        }

        protected override OpenXmlPackage Package => Docx;

        protected override string Title => string.Empty;

        protected Table AddProjectTable(DateTime date)
        {
            Table table = new Table();
            table.SetDefaultProperties(false);
            TableGrid grid = new TableGrid();
            table.Append(grid);
            // The project and client rows are added only when their value is non-empty. The date
            // row is always added.
            string projectName = GetProjectName();
            if (!string.IsNullOrEmpty(projectName))
            {
                TableRow tableRow = table.AddNewRow();
                _ = tableRow.AddNewCellNoSpacing(StringsBiz.Project, false, true, Column0PercentWidth);
                _ = tableRow.AddNewCellNoSpacing(projectName, true, false, Column1PercentWidth);
            }
            string clientName = GetClientName();
            if (!string.IsNullOrEmpty(clientName))
            {
                TableRow tableRow = table.AddNewRow();
                _ = tableRow.AddNewCellNoSpacing(StringsBiz.Client, false, true, Column0PercentWidth);
                _ = tableRow.AddNewCellNoSpacing(clientName, Column1PercentWidth);
            }
            TableRow row = table.AddNewRow();
            _ = row.AddNewCellNoSpacing(StringsBiz.Date, false, true, Column0PercentWidth);
            // The "f" format writes the full date and short time in the current culture.
            _ = row.AddNewCellNoSpacing(date.ToString("f"), Column1PercentWidth);
            Body.Append(table);
            // A line is appended after the table, and the table is returned so callers can change
            // it further.
            Body.AppendLine();
            return table;
        }

        private void AddFonts()
        {
            // The font table is registered under the fixed relationship id "rIdFontTable", so
            // Create() may add it only once per package.
            FontTablePart part = MainDocumentPart.AddNewPart<FontTablePart>("rIdFontTable");
            Fonts fonts = new Fonts(new OpenXmlElement[]
            {
                new Font
                {
                    Name="Calibri",
                    Panose1Number = new Panose1Number {Val = "020F0502020204030204"},
                    FontCharSet = new FontCharSet {Val = "00"},
                    FontFamily = new FontFamily {Val = FontFamilyValues.Swiss},
                    Pitch = new Pitch {Val = FontPitchValues.Variable},
                    FontSignature = new FontSignature
                    {
                        UnicodeSignature0 = "E10002FF",
                        UnicodeSignature1 = "4000ACFF",
                        UnicodeSignature2 = "00000009",
                        UnicodeSignature3 = "00000000",
                        CodePageSignature0 = "0000019F",
                        CodePageSignature1 = "00000000"
                    }
                }
            })
            {
                // The Ignorable value names the w14 prefix, so a reader that does not know that
                // namespace can skip it. The prefix still has to be declared on the element, which
                // the following call handles.
                MCAttributes = new MarkupCompatibilityAttributes
                {
                    Ignorable = "w14"
                }
            };
            fonts.AddNamespaceDeclarations();
            part.Fonts = fonts;
        }
    }
}
