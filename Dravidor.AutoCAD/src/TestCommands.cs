/*
 * Two diagnostic commands for the curve geometry code. SBZ_CurveState asks for two curves and
 * prints how CurveState classifies the first against the second. SBZ_OutlineTrace traces outlines
 * through the selected curves, using the plane those curves define, and shows each outline as
 * transient graphics one at a time, waiting for the user between outlines. Both commands read the
 * entities inside an AutoTransaction and report exceptions instead of letting them escape the
 * command.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Dravidor.AutoCAD
{
    public class TestCommands
    {
        [Autodesk.AutoCAD.Runtime.CommandMethod("SBZ_CurveState")]
        public void TestCurveState()
        {
            try
            {
                Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;

                PromptEntityOptions pEntityOptions1 = new PromptEntityOptions("Pick curve 1");
                pEntityOptions1.SetRejectMessage("Only curves allowed");
                // With exact match off, any entity derived from Curve is accepted; other entities
                // get the reject message and the user is asked again.
                pEntityOptions1.AddAllowedClass(typeof(Curve), false);
                PromptEntityResult pEntityResult1 = editor.GetEntity(pEntityOptions1);
                if (pEntityResult1.Status != PromptStatus.OK) return;

                // This is the same options object, not a copy, so the changed message and the
                // curve filter both apply to the second pick.
                PromptEntityOptions pEntityOptions2 = pEntityOptions1;
                pEntityOptions2.Message = "Pick curve 2";
                PromptEntityResult pEntityResult2 = editor.GetEntity(pEntityOptions2);
                if (pEntityResult2.Status != PromptStatus.OK) return;

                using (AutoTransaction autoTransaction = new AutoTransaction())
                {
                    Transaction transaction = autoTransaction.Transaction;
                    Curve curve1 = transaction.GetObject(pEntityResult1.ObjectId, OpenMode.ForRead) as Curve;
                    Curve curve2 = transaction.GetObject(pEntityResult2.ObjectId, OpenMode.ForRead) as Curve;
                    // If either object fails the Curve cast, the command ends without output.
                    if (curve1 == null || curve2 == null) return;

                    CurveState.State state = CurveState.CalcState(curve1, curve2);
                    // Each state has its own message; a state not listed here prints nothing.
                    switch (state)
                    {
                        case CurveState.State.Undefined:
                            editor.WriteLine("\nUnable to determine state.");
                            break;
                        case CurveState.State.Enclosed:
                            editor.WriteLine("\nCurve 1 is enclosed by curve2");
                            break;
                        case CurveState.State.EnclosedTouching:
                            editor.WriteLine("\nCurve 1 touches and is enclosed by curve2");
                            break;
                        case CurveState.State.Encloser:
                            editor.WriteLine("\nCurve 1 encloses curve 2");
                            break;
                        case CurveState.State.EncloserTouching:
                            editor.WriteLine("\nCurve 1 touches and encloses curve 2");
                            break;
                        case CurveState.State.Overlapping:
                            editor.WriteLine("\nBoth curves overlap each other.");
                            break;
                        case CurveState.State.OutsidesTouching:
                            editor.WriteLine("\nCurve 1 touches outside curve 2");
                            break;
                        case CurveState.State.Separate:
                            editor.WriteLine("\nBoth curves are separate");
                            break;
                        case CurveState.State.Same:
                            editor.WriteLine("\nBoth curves are similar");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown through MessageTools instead of propagating out of the
                // command.
                MessageTools.ShowException(ex, null);
            }
        }

        [Autodesk.AutoCAD.Runtime.CommandMethod("SBZ_OutlineTrace")]
        public void TestOutlineTrace()
        {
            // The editor is fetched before the try, so the catch block can write the exception to
            // the command line.
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;

            try
            {
                PromptSelectionOptions options = new PromptSelectionOptions();
                // Duplicate picks are not allowed, so no object appears twice in the selection.
                options.AllowDuplicates = false;
                options.MessageForAdding = "Select curves";
                PromptSelectionResult result = editor.GetSelection(options);
                if (result.Status != PromptStatus.OK) return;

                using (AutoTransaction autoTransaction = new AutoTransaction())
                {
                    Transaction transaction = autoTransaction.Transaction;
                    DBObjectCollection curves = new DBObjectCollection();
                    foreach (SelectedObject selectedObject in result.Value)
                    {
                        DBObject obj = transaction.GetObject(selectedObject.ObjectId, OpenMode.ForRead);
                        Curve curve = obj as Curve;
                        // Objects that are not curves are skipped; if no curves remain, the
                        // command ends.
                        if (curve != null)
                            curves.Add(curve);
                    }

                    if (curves.Count == 0) return;

                    // The plane computed from the curves supplies the normal passed to the tracer.
                    // The plane, the tracer and the traced results are each disposed by their own
                    // using block.
                    using (Plane plane = AcadCurve.CalcPlane(curves))
                    {
                        using (OutlineTracer outlineTracer = new OutlineTracer(curves, plane.Normal, 0.1))
                        {
                            using (OutlineTracerCurves outlineTracerCurves = outlineTracer.TraceOutlines())
                            {
                                foreach (OutlineTracerCurve curve in outlineTracerCurves)
                                {
                                    // A new transient set is made for each outline and disposed at
                                    // the end of its iteration, before the next outline is added.
                                    using (TransientEntities transients = new TransientEntities())
                                    {
                                        // Closed outlines get colour index 6 and open ones get 5,
                                        // so the two kinds can be told apart.
                                        int colourIndex = curve.IsClosed ? 6 : 5;
                                        transients.Add(curve.Curves, colourIndex, null, true);

                                        // Enter moves on to the next outline; a cancel or any
                                        // other non-OK status ends the command.
                                        PromptResult pResult = editor.GetString("Press enter...");
                                        if (pResult.Status != PromptStatus.OK)
                                            return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                editor.WriteNewLine(ex.ToString());
            }
        }
    }
}
