using System;
using AcadStandIn;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD.Tests
{
    /// <summary>
    /// A new drawing in the AutoCAD stand-in host with Dravidor.AutoCAD loaded as a plug-in.
    /// </summary>
    public abstract class DrawingFixture : IDisposable
    {
        protected readonly Document Document;
        protected Database Database => Document.Database;

        protected DrawingFixture()
        {
            Host.EchoToConsole = false;
            Host.Start();
            Host.LoadPlugin(typeof(AcadCurve).Assembly.Location);
            Document = Host.NewDrawing();
            Host.Answers.Clear();
            Host.Output.Clear();
            Host.Errors.Clear();
        }

        /// <summary>
        /// Appends the entities to model space and returns their handles (as typed at a prompt).
        /// </summary>
        protected string[] AddToModelSpace(params Entity[] entities)
        {
            var handles = new string[entities.Length];
            using (var autoTransaction = new AutoTransaction(Database))
            {
                var modelSpace = autoTransaction.GetModelSpace(OpenMode.ForWrite);
                for (int i = 0; i < entities.Length; i++)
                {
                    autoTransaction.AddToBlock(modelSpace, entities[i]);
                    handles[i] = entities[i].Handle.ToString();
                }
            }
            return handles;
        }

        public void Dispose()
        {
            Document.CloseAndDiscard();
        }
    }
}
