// Stand-in for PowerPoint: PowerPointHost, a short example host. PowerPoint starts with the TelriRex add-in
// loaded (ThisAddIn starts, its ribbon loads), then the options open presentations, select a shape's text,
// click ribbon buttons by name and save (see OfficeStandIn.HostProgram).
using System;
using System.Linq;
using Microsoft.Office.Tools;
using RalnoVel.TelriRex.PowerPointAddIn;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace OfficeStandIn
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            var application = new PowerPoint.Application();
            return HostProgram.Run("PowerPointHost", args, application, host => new ThisAddIn(new Factory(), host), new HostProgram.Document
            {
                Open = path => application.Presentations.Open(path),
                Save = path => application.ActivePresentation.SaveAs(path ?? application.ActivePresentation.FullName),
                ActiveName = () => application.ActivePresentation.FullName,
                Quit = () =>
                {
                    foreach (PowerPoint.Presentation presentation in application.Presentations)
                        presentation.Close();
                },
                Select = shape => (application.ActivePresentation.Slides.Cast<PowerPoint.Slide>().SelectMany(s => s.Shapes.Cast<PowerPoint.Shape>())
                    .FirstOrDefault(s => s.Name == shape) ?? throw new ArgumentException("No shape named " + shape + ".")).TextFrame.TextRange.Select(),
            });
        }
    }
}
