// Stand-in for AutoCAD: Autodesk.AutoCAD.ApplicationServices documents (an open drawing with its
// editor) and the document collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public enum DocumentLockMode
    {
        NotLocked = 0,
        Write = 1,
        ProtectedAutoWrite = 2,
        AutoWrite = 4,
        Read = 8,
        ExclusiveProtectedAutoWrite = 16,
    }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);
    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);
    public delegate void DocumentBeginCloseEventHandler(object sender, DocumentBeginCloseEventArgs e);
    public delegate void UnknownCommandEventHandler(object sender, UnknownCommandEventArgs e);

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(string globalCommandName) { GlobalCommandName = globalCommandName; }
        public string GlobalCommandName { get; }
    }

    public class UnknownCommandEventArgs : EventArgs
    {
        public UnknownCommandEventArgs(string globalCommandName) { GlobalCommandName = globalCommandName; }
        public string GlobalCommandName { get; }
    }

    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public class DocumentBeginCloseEventArgs : EventArgs
    {
        public bool Vetoed { get; private set; }
        public void Veto() { Vetoed = true; }
    }

    public sealed class DocumentLock : IDisposable
    {
        private readonly Document _document;
        internal DocumentLock(Document document, DocumentLockMode mode) { _document = document; _document._locks.Push(mode); }
        public void Dispose()
        {
            if (_document._locks.Count > 0)
                _document._locks.Pop();
        }
    }

    public sealed class DocumentWindow : Window
    {
        internal DocumentWindow(string text) : base(text) { }
    }

    public sealed class Document : IDisposable
    {
        private readonly Database _database;
        internal readonly Stack<DocumentLockMode> _locks = new Stack<DocumentLockMode>();
        private string _name;
        private bool _readOnly;
        private readonly Hashtable _userData = new Hashtable();

        internal Document(Database database, string name, bool isNamed, bool readOnly)
        {
            _database = database;
            _name = name;
            IsNamedDrawing = isNamed;
            _readOnly = readOnly;
            Editor = new Editor(this);
            Window = new DocumentWindow(Path.GetFileName(name));
        }

        public Database Database => _database;
        public Editor Editor { get; }
        public string Name => _name;
        public bool IsNamedDrawing { get; private set; }
        public bool IsReadOnly => _readOnly;
        public bool IsActive => Core.Application.DocumentManager.MdiActiveDocument == this;
        public bool IsDisposed { get; private set; }
        public DocumentWindow Window { get; }
        public Hashtable UserData => _userData;
        public string CommandInProgress { get; internal set; } = "";
        public TransactionManager TransactionManager => (TransactionManager)_database.TransactionManager;

        public DocumentLock LockDocument() => new DocumentLock(this, DocumentLockMode.Write);
        /// <summary>
        /// The command names and the prompt flag are ignored and the lock is always granted,
        /// whereas AutoCAD can refuse a conflicting lock with a lock-violation error.
        /// </summary>
        public DocumentLock LockDocument(DocumentLockMode lockMode, string globalCommandName, string localCommandName, bool promptIfFails) =>
            new DocumentLock(this, lockMode);
        public DocumentLockMode LockMode() => _locks.Count == 0 ? DocumentLockMode.NotLocked : _locks.Peek();
        /// <summary>
        /// The flag is ignored and the newest lock on the stack is reported either way, while in
        /// AutoCAD it decides whether locks held by the calling context count.
        /// </summary>
        public DocumentLockMode LockMode(bool bIncludeMyLocks) => LockMode();

        /// <summary>Reopens the drawing read-only (the changes stay in memory).</summary>
        public void DowngradeDocOpen(bool bPromptForSave)
        {
            // Only the read-only flag changes and the prompt flag is ignored, whereas AutoCAD
            // reopens the drawing read-only and, when asked, prompts to save pending changes
            // first.
            _readOnly = true;
        }

        /// <summary>
        /// Only clears the flag, whereas AutoCAD reopens the drawing for writing.
        /// </summary>
        public void UpgradeDocOpen() { _readOnly = false; }

        /// <summary>Queues text for the command line, run by the host after the current command.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) =>
            AcadStandIn.Host.QueueInput(this, command, echoCommand);

        /// <summary>Closes the document without saving.</summary>
        public void CloseAndDiscard() => Core.Application.DocumentManager.Close(this);

        /// <summary>Saves the drawing under the name and closes it.</summary>
        public void CloseAndSave(string fileName)
        {
            _database.SaveAs(fileName, DwgVersion.Current);
            Core.Application.DocumentManager.Close(this);
        }

        internal void SetName(string name) { _name = name; IsNamedDrawing = true; Window.Text = Path.GetFileName(name); }

        public event CommandEventHandler CommandWillStart;
        public event CommandEventHandler CommandEnded;
        public event CommandEventHandler CommandCancelled;
        public event CommandEventHandler CommandFailed;
        public event UnknownCommandEventHandler UnknownCommand;
        public event CommandEventHandler LispWillStart;
        public event EventHandler LispEnded;
        public event EventHandler LispCancelled;
        public event DocumentBeginCloseEventHandler BeginDocumentClose;
        public event EventHandler CloseWillStart;
        public event EventHandler CloseAborted;
        public event EventHandler ImpliedSelectionChanged;

        internal void RaiseCommandWillStart(string name) => CommandWillStart?.Invoke(this, new CommandEventArgs(name));
        internal void RaiseCommandEnded(string name) => CommandEnded?.Invoke(this, new CommandEventArgs(name));
        internal void RaiseCommandCancelled(string name) => CommandCancelled?.Invoke(this, new CommandEventArgs(name));
        internal void RaiseCommandFailed(string name) => CommandFailed?.Invoke(this, new CommandEventArgs(name));
        internal void RaiseUnknownCommand(string name) => UnknownCommand?.Invoke(this, new UnknownCommandEventArgs(name));
        internal void RaiseLispWillStart(string name) => LispWillStart?.Invoke(this, new CommandEventArgs(name));
        internal void RaiseLispEnded() => LispEnded?.Invoke(this, EventArgs.Empty);
        internal bool RaiseBeginClose()
        {
            var args = new DocumentBeginCloseEventArgs();
            BeginDocumentClose?.Invoke(this, args);
            if (args.Vetoed)
            {
                CloseAborted?.Invoke(this, EventArgs.Empty);
                return false;
            }
            CloseWillStart?.Invoke(this, EventArgs.Empty);
            return true;
        }
        internal void RaiseImpliedSelectionChanged() => ImpliedSelectionChanged?.Invoke(this, EventArgs.Empty);

        public void Dispose() { IsDisposed = true; }

        public override string ToString() => "Document(" + _name + ")";
    }

    public sealed class DocumentCollection : IEnumerable
    {
        private readonly List<Document> _documents = new List<Document>();
        private Document _active;
        private int _untitled;

        internal DocumentCollection() { }

        public int Count => _documents.Count;
        public bool IsApplicationContext { get; internal set; } = true;
        public Document CurrentDocument => _active;

        public Document MdiActiveDocument
        {
            get => _active;
            set
            {
                if (value == _active)
                    return;
                if (value != null && !_documents.Contains(value))
                    throw new Runtime.Exception(ErrorStatus.InvalidInput, "The document is not open.");
                if (_active != null)
                    DocumentToBeDeactivated?.Invoke(this, new DocumentCollectionEventArgs(_active));
                if (value != null)
                    DocumentToBeActivated?.Invoke(this, new DocumentCollectionEventArgs(value));
                _active = value;
                Core.Application.SetWorkingDatabase(null);
                if (value != null)
                {
                    DocumentBecameCurrent?.Invoke(this, new DocumentCollectionEventArgs(value));
                    DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs(value));
                }
            }
        }

        public IEnumerator GetEnumerator() => _documents.ToList().GetEnumerator();

        public Document GetDocument(Database db) => _documents.FirstOrDefault(d => d.Database == db);

        private Document AddDocument(Database db, string name, bool named, bool readOnly)
        {
            var doc = new Document(db, name, named, readOnly);
            _documents.Add(doc);
            DocumentCreated?.Invoke(this, new DocumentCollectionEventArgs(doc));
            MdiActiveDocument = doc;
            return doc;
        }

        /// <summary>Opens a drawing file of the stand-in (an open one is made current).</summary>
        public Document Open(string fileName) => Open(fileName, false, null);
        public Document Open(string fileName, bool forReadOnly) => Open(fileName, forReadOnly, null);
        public Document Open(string fileName, bool forReadOnly, string password)
        {
            var full = Path.GetFullPath(fileName);
            var open = _documents.FirstOrDefault(d => string.Equals(d.Name, full, StringComparison.OrdinalIgnoreCase));
            if (open != null)
            {
                MdiActiveDocument = open;
                return open;
            }
            var db = new Database(false, false);
            db.ReadDwgFile(full, FileShare.ReadWrite, true, password);
            return AddDocument(db, full, true, forReadOnly);
        }

        /// <summary>A new drawing (from a template drawing of the stand-in when one is named).</summary>
        public Document Add(string templateFileName)
        {
            Database db;
            if (!string.IsNullOrEmpty(templateFileName) && File.Exists(templateFileName))
            {
                db = new Database(false, false);
                db.ReadDwgFile(templateFileName, FileShare.Read, true, null);
            }
            else
                db = new Database(true, false);
            var name = Path.Combine(Environment.CurrentDirectory, "Drawing" + (++_untitled) + ".dwg");
            return AddDocument(db, name, false, false);
        }

        internal void Close(Document doc)
        {
            if (!_documents.Contains(doc))
                return;
            if (!doc.RaiseBeginClose())
                return;
            DocumentToBeDestroyed?.Invoke(this, new DocumentCollectionEventArgs(doc));
            _documents.Remove(doc);
            if (_active == doc)
            {
                _active = null;
                MdiActiveDocument = _documents.LastOrDefault();
            }
            DocumentDestroyed?.Invoke(this, new DocumentDestroyedEventArgs(doc.Name));
            doc.Dispose();
        }

        public void CloseAll()
        {
            foreach (var doc in _documents.ToList())
                Close(doc);
        }

        public object ExecuteInApplicationContext(ExecuteInApplicationContextCallback callback, object data)
        {
            callback(data);
            return null;
        }

        public event DocumentCollectionEventHandler DocumentCreated;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;
        public event DocumentDestroyedEventHandler DocumentDestroyed;
        public event DocumentCollectionEventHandler DocumentActivated;
        public event DocumentCollectionEventHandler DocumentBecameCurrent;
        public event DocumentCollectionEventHandler DocumentToBeActivated;
        public event DocumentCollectionEventHandler DocumentToBeDeactivated;
    }

    public delegate void ExecuteInApplicationContextCallback(object userData);
    public delegate void DocumentDestroyedEventHandler(object sender, DocumentDestroyedEventArgs e);

    public class DocumentDestroyedEventArgs : EventArgs
    {
        public DocumentDestroyedEventArgs(string fileName) { FileName = fileName; }
        public string FileName { get; }
    }
}
