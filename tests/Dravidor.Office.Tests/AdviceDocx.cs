using System;
using DocumentFormat.OpenXml.Wordprocessing;
using Dravidor.OpenXml;

namespace Dravidor.Office.Tests
{
    /// <summary>An advice document: a title, a field showing the document's title property, the project table and a bullet.</summary>
    internal sealed class AdviceDocx : DocxCreatorBase
    {
        public AdviceDocx(string path) : base(path)
        {
        }

        public override void Create()
        {
            HasNumbersOrBullets = true;
            Body.Append("Transmittal 42", TITLE);
            Body.Append(new Paragraph(new SimpleField(new Run(new Text("old title"))) { Instruction = " DOCPROPERTY CT_Title \\* MERGEFORMAT " }));
            AddProjectTable(new DateTime(2024, 5, 17));
            var bullet = new Paragraph();
            bullet.AppendBullet("Drawing S-101");
            Body.Append(bullet);
            base.Create();
        }
    }

}
