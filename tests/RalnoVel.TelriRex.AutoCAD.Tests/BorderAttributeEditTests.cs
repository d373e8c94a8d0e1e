using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.AutoCAD.Tests
{
    [Collection("AutoCAD")]
    public class BorderAttributeEditTests
    {
        /// <summary>
        /// A tag picked in a CtlBorderAttributeEdit of the border editor (FormBorderEdit's issue
        /// line fields) reaches the new issue line it is bound to.
        /// </summary>
        [Fact]
        public void APickedTagReachesTheBoundIssueLine()
        {
            var border = Border.NewBorder();
            using (var form = new Form())
            {
                var bindIssueLines = new BindingSource { DataSource = border.IssueLines };
                var ctlRevisionCode = new CtlBorderAttributeEdit();
                form.Controls.Add(ctlRevisionCode);
                ctlRevisionCode.Bind(bindIssueLines, BorderIssueLine.RevisionCodeProperty);
                form.Show();
                var line = (BorderIssueLine)bindIssueLines.AddNew();
                bindIssueLines.SetPosition(line);

                // What a pick in the drawing, or OK in the attribute list, sets.
                ctlRevisionCode.TagValue = "REV";

                Assert.Equal("REV", line.RevisionCode);
            }
        }
    }
}
