using System;
using System.IO;
using DocumentFormat.OpenXml.Spreadsheet;
using Dravidor.OpenXml;

namespace Dravidor.Office.Tests
{
    /// <summary>A register workbook written the way the program's xlsx reports write theirs.</summary>
    internal sealed class RegisterXlsx : XlsxCreatorBase
    {
        public RegisterXlsx(string path) : base(path)
        {
        }

        public uint OneDecimalStyleIndex { get; private set; }
        public uint OneDecimalStyleIndexAgain { get; private set; }

        public override void Create()
        {
            AddHeader();
            SetHeader(1, 2, "Number", HorizontalAlignmentValues.Left);
            SetHeader(2, 2, "Issued", HorizontalAlignmentValues.Center);
            SetHeader(3, 2, "Mass\\kg", HorizontalAlignmentValues.Right);
            SetSharedText(1, 3, "A-001");
            SetDate(2, 3, new DateTime(2024, 5, 17));
            SetNumber(3, 3, 12.5, HorizontalAlignmentValues.Right);
            SetSharedText(1, 4, "A-001");
            SetNumber(3, 4, 7);
            AddTable(1, 2, 3, 4, false);
            WorksheetPart.SetColumnWidth(1, 18);

            var oneDecimal = GetDefaultStyle();
            oneDecimal.FormatCode.Value = "0.0";
            OneDecimalStyleIndex = WorkbookPart.WorkbookStylesPart.GetStyleIndex(oneDecimal);
            var again = GetDefaultStyle();
            again.FormatCode.Value = "0.0";
            OneDecimalStyleIndexAgain = WorkbookPart.WorkbookStylesPart.GetStyleIndex(again);
            GetCell(3, 4).StyleIndex = OneDecimalStyleIndex;

            base.Create();
        }
    }

    internal static class TempFolder
    {
        public static string Create()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Dravidor.Office.Tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
