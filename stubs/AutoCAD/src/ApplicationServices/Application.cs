// Stand-in for AutoCAD: Autodesk.AutoCAD.ApplicationServices(.Core).Application, the host's static
// entry point: documents, system variables, dialogs, support path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        private static Database _workingDatabase;

        private static readonly Dictionary<string, object> _sysvars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "FILEDIA", (short)1 }, { "CMDECHO", (short)1 }, { "CMDDIA", (short)1 }, { "ATTREQ", (short)1 }, { "ATTDIA", (short)0 },
            { "EXPERT", (short)0 }, { "SDI", (short)0 }, { "PICKFIRST", (short)1 }, { "OSMODE", 4133 }, { "ORTHOMODE", (short)0 },
            { "ACADVER", "24.1s (stand-in)" }, { "PRODUCT", "AutoCAD" }, { "PROGRAM", "acad" }, { "LOCALE", "ENU" },
            { "DBMOD", (short)0 }, { "PROXYNOTICE", (short)0 }, { "SECURELOAD", 0 }, { "TRUSTEDPATHS", "" },
            { "MENUNAME", MainCustomizationFile() }, { "LISPSYS", (short)1 }, { "UNDOCTL", (short)1 }, { "NOMUTT", (short)0 },
            { "BACKGROUNDPLOT", (short)0 }, { "PUBLISHCOLLATE", (short)1 }, { "TEXTEVAL", (short)0 }, { "VISRETAIN", (short)1 },
            { "XREFNOTIFY", (short)2 }, { "DEMANDLOAD", (short)3 }, { "INSUNITS", (short)4 }, { "MEASUREMENT", (short)1 },
            { "BLOCKEDITLOCK", (short)0 }, { "REFEDITNAME", "" },
        };

        /// <summary>
        /// AutoCAD's MENUNAME names the user's main customization file (without its extension) by its full path, in
        /// the user's support folder under the roaming application data (Mono's: XDG_CONFIG_HOME), not the current folder.
        /// </summary>
        private static string MainCustomizationFile()
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk", "AutoCAD", "Support");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, "acad");
        }

        /// <summary>Folders searched for support files (the stand-in's support path).</summary>
        public static List<string> SupportPath { get; } = new List<string>();

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>
        /// Fixed at 24.1 in this stub, whereas AutoCAD reports the version of the release that is
        /// running.
        /// </summary>
        public static Version Version => new Version(24, 1);
        public static Window MainWindow { get; } = new Window("AutoCAD stand-in");
        /// <summary>
        /// Always true in this stub; AutoCAD gives false while a command or other activity is in
        /// progress.
        /// </summary>
        public static bool IsQuiescent => true;

        internal static Database WorkingDatabaseOrNull => _workingDatabase ?? DocumentManager.MdiActiveDocument?.Database;
        internal static void SetWorkingDatabase(Database db) { _workingDatabase = db; }

        internal static string FindFileOnSearchPath(string fileName)
        {
            var name = Path.GetFileName(fileName);
            foreach (var dir in new[] { Environment.CurrentDirectory }.Concat(SupportPath))
            {
                var candidate = Path.Combine(dir, name);
                if (File.Exists(candidate))
                    return Path.GetFullPath(candidate);
            }
            return null;
        }

        /// <summary>A system variable; those kept by the drawing come from the current document.</summary>
        public static object GetSystemVariable(string name)
        {
            var doc = DocumentManager.MdiActiveDocument;
            var db = doc?.Database;
            switch (name.ToUpperInvariant())
            {
                case "DWGNAME": return doc == null ? "" : Path.GetFileName(doc.Name);
                case "DWGPREFIX": return doc == null ? "" : (Path.GetDirectoryName(doc.Name) ?? "") + Path.DirectorySeparatorChar;
                case "DWGTITLED": return (short)(doc != null && doc.IsNamedDrawing ? 1 : 0);
                case "CTAB": return db == null ? "Model" : LayoutManager.Current.CurrentLayout;
                case "TILEMODE": return (short)(db != null && db.TileMode ? 1 : 0);
                case "CVPORT": return (short)(db == null || db.TileMode ? 2 : db._header.PaperSpaceViewportActive ? 2 : 1);
                case "CLAYER": return db == null ? "0" : ((SymbolTableRecord)db.Get(db.Clayer._handle)).Name;
                case "DIMSCALE": return db?.Dimscale ?? 1.0;
                case "LTSCALE": return db?.Ltscale ?? 1.0;
                case "PDMODE": return db?.Pdmode ?? 0;
                case "EXTMIN": return db?.Extmin ?? new Geometry.Point3d();
                case "EXTMAX": return db?.Extmax ?? new Geometry.Point3d();
                case "DATE": return DateTime.Now.ToOADate() + 2415018.5;
                case "CDATE": return double.Parse(DateTime.Now.ToString("yyyyMMdd.HHmmss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                case "READONLY": return (short)(doc != null && doc.IsReadOnly ? 1 : 0);
            }
            return _sysvars.TryGetValue(name, out var value) ? value : null;
        }

        public static void SetSystemVariable(string name, object value)
        {
            var db = DocumentManager.MdiActiveDocument?.Database;
            switch (name.ToUpperInvariant())
            {
                case "CTAB": LayoutManager.Current.CurrentLayout = Convert.ToString(value, CultureInfo.InvariantCulture); break;
                case "TILEMODE": if (db != null) db.TileMode = Convert.ToInt32(value, CultureInfo.InvariantCulture) != 0; break;
                case "CLAYER":
                    if (db != null)
                    {
                        var table = db.Get<LayerTable>(db.LayerTableId);
                        db.Clayer = table[Convert.ToString(value, CultureInfo.InvariantCulture)];
                    }
                    break;
                case "DIMSCALE": if (db != null) db.Dimscale = Convert.ToDouble(value, CultureInfo.InvariantCulture); break;
                case "PDMODE": if (db != null) db.Pdmode = Convert.ToInt32(value, CultureInfo.InvariantCulture); break;
                default:
                    if (!_sysvars.ContainsKey(name))
                        throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "eInvalidInput: unknown system variable " + name);
                    // Any variable in the table takes any value here, read-only ones such as
                    // ACADVER and PRODUCT included, unlike AutoCAD, which refuses writes to
                    // read-only system variables.
                    _sysvars[name] = value;
                    break;
            }
            SystemVariableChanged?.Invoke(null, new SystemVariableChangedEventArgs(name, true));
        }

        /// <summary>The stand-in shows alerts on its console.</summary>
        public static void ShowAlertDialog(string message) => AcadStandIn.Host.Write("** Alert: " + message + Environment.NewLine);

        public static DialogResult ShowModalDialog(Form formToShow) => ShowModalDialog(null, formToShow, true);
        public static DialogResult ShowModalDialog(IWin32Window owner, Form formToShow) => ShowModalDialog(owner, formToShow, true);
        /// <summary>
        /// The persist argument and AutoCAD's saving of the dialog's size and position are ignored
        /// in this stub.
        /// </summary>
        public static DialogResult ShowModalDialog(IWin32Window owner, Form formToShow, bool persist) =>
            AcadStandIn.Host.ShowDialog(formToShow, owner);
        public static void ShowModelessDialog(Form formToShow) => ShowModelessDialog(null, formToShow, true);
        /// <summary>
        /// Here too persist is ignored, and the form is shown without the placement AutoCAD would
        /// keep for it.
        /// </summary>
        public static void ShowModelessDialog(IWin32Window owner, Form formToShow, bool persist) => formToShow.Show(owner);

        public static event EventHandler Idle;
        public static event EventHandler QuitWillStart;
        public static event EventHandler BeginQuit;
        public static event SystemVariableChangedEventHandler SystemVariableChanged;
        public static event EventHandler EnterModal;
        public static event EventHandler LeaveModal;

        internal static void RaiseIdle() => Idle?.Invoke(null, EventArgs.Empty);
        internal static void RaiseQuit()
        {
            QuitWillStart?.Invoke(null, EventArgs.Empty);
            BeginQuit?.Invoke(null, EventArgs.Empty);
        }
        internal static void RaiseModal(bool enter) => (enter ? EnterModal : LeaveModal)?.Invoke(null, EventArgs.Empty);

        /// <summary>
        /// Only sets a flag that the host's step loop checks before each next step, so the running
        /// step finishes; AutoCAD's Quit starts closing the application.
        /// </summary>
        public static void Quit() => AcadStandIn.Host.QuitRequested = true;
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void SystemVariableChangedEventHandler(object sender, SystemVariableChangedEventArgs e);

    public class SystemVariableChangedEventArgs : EventArgs
    {
        public SystemVariableChangedEventArgs(string name, bool changed) { Name = name; Changed = changed; }
        public string Name { get; }
        public bool Changed { get; }
    }

    /// <summary>A host window (the stand-in has none on screen: a handle of zero).</summary>
    public class Window
    {
        internal Window(string text) { Text = text; }
        /// <summary>
        /// Always zero in this stub, where AutoCAD gives the handle of its main window, so code
        /// that uses it as a parent window or passes it to Win32 calls gets no real window.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public System.Drawing.Point DeviceIndependentLocation { get; set; }
        public System.Drawing.Size DeviceIndependentSize { get; set; }
        /// <summary>
        /// Does nothing in this stub; AutoCAD moves the focus to its main window.
        /// </summary>
        public void Focus() { }
    }

    /// <summary>The host application (the full one; the same as Core.Application with the dialog helpers).</summary>
    public static class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;
        public static Version Version => Core.Application.Version;
        public static Window MainWindow => Core.Application.MainWindow;
        public static bool IsQuiescent => Core.Application.IsQuiescent;
        public static object GetSystemVariable(string name) => Core.Application.GetSystemVariable(name);
        public static void SetSystemVariable(string name, object value) => Core.Application.SetSystemVariable(name, value);
        public static void ShowAlertDialog(string message) => Core.Application.ShowAlertDialog(message);
        public static System.Windows.Forms.DialogResult ShowModalDialog(System.Windows.Forms.Form formToShow) => Core.Application.ShowModalDialog(formToShow);
        public static System.Windows.Forms.DialogResult ShowModalDialog(System.Windows.Forms.IWin32Window owner, System.Windows.Forms.Form formToShow) => Core.Application.ShowModalDialog(owner, formToShow);
        public static System.Windows.Forms.DialogResult ShowModalDialog(System.Windows.Forms.IWin32Window owner, System.Windows.Forms.Form formToShow, bool persist) => Core.Application.ShowModalDialog(owner, formToShow, persist);
        public static void ShowModelessDialog(System.Windows.Forms.Form formToShow) => Core.Application.ShowModelessDialog(formToShow);
        public static void ShowModelessDialog(System.Windows.Forms.IWin32Window owner, System.Windows.Forms.Form formToShow, bool persist) => Core.Application.ShowModelessDialog(owner, formToShow, persist);
        public static void Quit() => Core.Application.Quit();

        public static event EventHandler Idle { add => Core.Application.Idle += value; remove => Core.Application.Idle -= value; }
        public static event EventHandler QuitWillStart { add => Core.Application.QuitWillStart += value; remove => Core.Application.QuitWillStart -= value; }
        public static event EventHandler BeginQuit { add => Core.Application.BeginQuit += value; remove => Core.Application.BeginQuit -= value; }
        public static event SystemVariableChangedEventHandler SystemVariableChanged { add => Core.Application.SystemVariableChanged += value; remove => Core.Application.SystemVariableChanged -= value; }
    }

    /// <summary>The document's transaction manager (the database's, with the graphics calls).</summary>
    public class TransactionManager : DatabaseServices.TransactionManager
    {
        internal TransactionManager(Database db) : base(db) { }
    }
}
