/*
 * Tracks AutoCAD activity for one drawing: the constructor creates the event queue and the editor
 * and database event objects, and hooks the document's command start, end and cancel events. A
 * stack of booleans lets commands switch tracking off for their own duration. State combines that
 * stack with the global active and reference-edit flags. For QSAVE, the start time is recorded
 * when the command starts; when it ends, the user is offered a save of the model if the model was
 * not saved since then. Finish tears all of this down, and a second call does nothing because
 * Document is then null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;

namespace RalnoVel.TelriRex.AutoCAD
{
    public class TelriRexDocumentEvents
    {
        public Document Document { get; set; }
        public TelriRexDatabaseEvents DatabaseEvents { get; set; }
        /// <summary>
        /// Nesting stack of tracking overrides: only the top entry counts, and an empty stack means
        /// tracking is on.
        /// </summary>
        internal Stack<bool> States { get; set; }
        public TelriRexEventQueue Queue { get; set; }
        public TelriRexEditorEvents EditorEvents { get; set; }
        public TelriRexDocumentEvents(Document document)
        {
            // Queue and States are assigned before this is handed to the editor and database event
            // objects.
            Document = document;
            States = new Stack<bool>();
            Queue = new TelriRexEventQueue();
            EditorEvents = new TelriRexEditorEvents(this);
            DatabaseEvents = new TelriRexDatabaseEvents(this);
            AddCommandEvents();
        }

        public void Finish()
        {
            // Document is set to null at the end, so this guard makes repeated calls harmless.
            if (Document == null)
                return;

            if (EditorEvents != null)
            {
                EditorEvents.Dispose();
                EditorEvents = null;
            }

            if (DatabaseEvents != null)
            {
                DatabaseEvents.Finish();
                DatabaseEvents = null;
            }

            RemoveCommandEvents();
            States.Clear();
            Document = null;
        }

        public void PushState(bool state)
        {
            States.Push(state);
        }

        /// <summary>
        /// Ignores a pop on an empty stack, so an end or cancel without a matching start cannot
        /// throw.
        /// </summary>
        public void PopState()
        {
            if (States.Count > 0)
                States.Pop();
        }

        /// <summary>
        /// Drops every pushed override and sets the global flag, which affects all documents, not
        /// just this one.
        /// </summary>
        public void ClearState(bool state)
        {
            States.Clear();
            TelriRexEvents.IsActive = state;
        }

        /// <summary>
        /// False whenever tracking is off globally or a reference edit is open; otherwise the most
        /// recent pushed value, or true when nothing is pushed.
        /// </summary>
        public bool State
        {
            get
            {
                if (!TelriRexEvents.IsActive)
                    return false;

                if (TelriRexEvents.IsInRefEdit)
                    return false;

                if (States.Count > 0)
                    return States.Peek();

                return true;
            }
        }

        public void AddToQueue(TelriRexEventItem.Type type, Dravidor.AutoCAD.IXData xdata)
        {
            Queue.ToQueue(type, xdata, this);
        }

        protected void AddCommandEvents()
        {
            Document.CommandWillStart += new CommandEventHandler(OnCommandWillStart);
            Document.CommandEnded += new CommandEventHandler(OnCommandEnded);
            Document.CommandCancelled += new CommandEventHandler(OnCommandCancelled);
        }

        /// <summary>
        /// Commands run with tracking switched off: a push on start and a pop on end or cancel
        /// bracket each one.
        /// </summary>
        static readonly string[] s_ignoredCommands = {
      "AUDIT", "HATCH", "ISOLATEOBJECTS", "HIDEOBJECTS", "UNISOLATEOBJECTS" };
        public const string QSAVE = "QSAVE";

        /// <summary>
        /// Case-insensitive match, so "hatch" and "HATCH" are both ignored; a null name matches
        /// nothing and returns false.
        /// </summary>
        public static bool IsIgnoredCommand(string commandName)
        {
            foreach (string s in s_ignoredCommands)
            {
                if (string.Compare(s, commandName, true) == 0)
                    return true;
            }

            return false;
        }

        private void OnCommandWillStart(object o, CommandEventArgs e)
        {
            try
            {
                // Only the start time is stored here; CheckSaveReactor compares it with the
                // model's save time when the command ends.
                if (IsQsave(e.GlobalCommandName))
                {
                    TelriRexDocumentData telrirexDocData = TelriRexDocumentData.Current;
                    if (telrirexDocData != null)
                        telrirexDocData.QsaveStartedTime = DateTime.Now;
                }

                // Balanced by the PopState in OnCommandEnded or OnCommandCancelled, which test the
                // same command name.
                if (IsIgnoredCommand(e.GlobalCommandName))
                    PushState(false);
            }
            catch (System.Exception ex)
            {
                Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
            }
        }

        private void OnCommandEnded(object o, CommandEventArgs e)
        {
            try
            {
                if (IsIgnoredCommand(e.GlobalCommandName))
                    PopState();

                // Runs after the pop, so an ignored command never reaches the save check with its
                // override still pushed.
                if (IsQsave(e.GlobalCommandName))
                    CheckSaveReactor();
            }
            catch (System.Exception ex)
            {
                Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
            }
        }

        private void OnCommandCancelled(object o, CommandEventArgs e)
        {
            try
            {
                if (IsIgnoredCommand(e.GlobalCommandName))
                    PopState();
            }
            catch (System.Exception ex)
            {
                Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
            }
        }

        static bool IsQsave(string commandName)
        {
            return string.Compare(commandName, QSAVE, true) == 0;
        }

        /// <summary>
        /// Prompts only when a current model exists and its last save is older than the QSAVE
        /// start; for example, a model saved after QSAVE started has ModelSaveTime at or past
        /// QsaveStartedTime and returns early.
        /// </summary>
        static void CheckSaveReactor()
        {
            TelriRexDocumentData telrirexDocData = TelriRexDocumentData.Current;
            if (telrirexDocData == null)
                return;

            if (telrirexDocData.Model == null)
                return;

            if (telrirexDocData.ModelSaveTime >= telrirexDocData.QsaveStartedTime)
                return;

            Dravidor.Windows.FormMessage form = new Dravidor.Windows.FormMessage();
            form.Caption = StringsCta.SaveReactorCaption;
            form.InstructionText = StringsCta.SaveReactorInstruction;
            form.MessageText = StringsCta.SaveReactorMessage;
            form.IsYesVisible = true;
            form.IsNoVisible = true;
            // No is the default button, so pressing Enter skips the model save.
            form.SetAcceptButton(Dravidor.Windows.FormMessageStandardButton.No);
            form.SetIconError();

            if (form.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
                return;

            telrirexDocData.SaveModel();
        }

        protected void RemoveCommandEvents()
        {
            try
            {
                // A new delegate built from the same instance and method compares equal to the one
                // that was added, so this unsubscribes the original handlers.
                Document.CommandWillStart -= new CommandEventHandler(OnCommandWillStart);
                Document.CommandEnded -= new CommandEventHandler(OnCommandEnded);
                Document.CommandCancelled -= new CommandEventHandler(OnCommandCancelled);
            }
            catch (System.Exception ex)
            {
                Dravidor.AutoCAD.AutoCADUtilities.ShowException(ex);
            }
        }
    }
}
