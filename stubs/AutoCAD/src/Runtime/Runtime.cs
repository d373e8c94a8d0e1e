// Stand-in for AutoCAD: Autodesk.AutoCAD.Runtime (command/LISP attributes, extension applications,
// errors, the module linker, runtime classes).
using System;
using System.Collections.Generic;
using System.IO;

namespace Autodesk.AutoCAD.Runtime
{
    [Flags]
    public enum CommandFlags
    {
        Modal = 0,
        Transparent = 1,
        UsePickSet = 2,
        Redraw = 4,
        NoTileMode = 32,
        NoPaperSpace = 64,
        Session = 2097152,
    }

    /// <summary>Marks a static or instance method as a command the host runs by its global name.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) : this(null, globalName, null, CommandFlags.Modal) { }
        public CommandMethodAttribute(string globalName, CommandFlags flags) : this(null, globalName, null, flags) { }
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags) : this(groupName, globalName, null, flags) { }
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags)
        {
            GroupName = groupName;
            GlobalName = globalName;
            LocalizedNameId = localizedNameId;
            Flags = flags;
        }
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags, string helpTopic)
            : this(groupName, globalName, localizedNameId, flags) { HelpTopic = helpTopic; }

        public string GroupName { get; }
        public string GlobalName { get; }
        public string LocalizedNameId { get; }
        public CommandFlags Flags { get; }
        public string HelpTopic { get; }
        public Type ContextMenuExtensionType { get; set; }
        public string HelpFileName { get; set; }
    }

    /// <summary>Marks a method that takes a ResultBuffer as a LISP function of the given name.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class LispFunctionAttribute : Attribute
    {
        public LispFunctionAttribute(string globalName) : this(globalName, null) { }
        public LispFunctionAttribute(string globalName, string localizedNameId)
        {
            GlobalName = globalName;
            LocalizedNameId = localizedNameId;
        }
        public string GlobalName { get; }
        public string LocalizedNameId { get; }
        public string HelpFileName { get; set; }
        public string HelpTopic { get; set; }
    }

    /// <summary>Names the class that holds an assembly's commands (the host then looks only there).</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class CommandClassAttribute : Attribute
    {
        public CommandClassAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }

    /// <summary>Names the assembly's IExtensionApplication class.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }

    /// <summary>The plug-in's entry points: the host calls Initialize after loading the assembly and Terminate at exit.</summary>
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    public enum LispDataType
    {
        None = 5000,
        Double = 5001,
        Point2d = 5002,
        Int16 = 5003,
        Angle = 5004,
        Text = 5005,
        ObjectId = 5006,
        SelectionSet = 5007,
        Orientation = 5008,
        Point3d = 5009,
        Int32 = 5010,
        Void = 5014,
        ListBegin = 5016,
        ListEnd = 5017,
        DottedPair = 5018,
        Nil = 5019,
        T_atom = 5021,
    }

    public enum ErrorStatus
    {
        OK,
        NotImplementedYet,
        NotApplicable,
        InvalidInput,
        InvalidIndex,
        KeyNotFound,
        DuplicateKey,
        AlreadyInDb,
        InvalidSymbolTableName,
        WrongObjectType,
        WrongDatabase,
        InvalidDwgVersion,
        NotOpenForWrite,
        NotThatKindOfClass,
        FileAccessErr,
        FileNotFound,
        WasErased,
        NullObjectId,
        DuplicateRecordName,
        NotInDatabase,
        NonCoplanarGeometry,
        DegenerateGeometry,
        PointNotOnEntity,
        InvalidOffset,
        NonPlanarEntity,
        CannotExplodeEntity,
        NoActiveTransactions,
        NotTopTransaction,
        LockViolation,
        InvalidPlotInfo,
        DeviceNotFound,
        MediaNotFound,
        LayoutNotCurrent,
    }

    /// <summary>The host's exception: carries an ErrorStatus.</summary>
    [Serializable]
    public class Exception : System.Exception
    {
        public Exception() : this(ErrorStatus.OK) { }
        public Exception(ErrorStatus errorStatus) : this(errorStatus, null) { }
        public Exception(ErrorStatus errorStatus, string message) : base(message ?? ("e" + errorStatus)) { ErrorStatus = errorStatus; }
        public ErrorStatus ErrorStatus { get; }
        public override string ToString() => GetType().FullName + ": e" + ErrorStatus + (Message != "e" + ErrorStatus ? " (" + Message + ")" : "") + Environment.NewLine + StackTrace;
    }

    /// <summary>Base of the host's wrapper objects.</summary>
    public abstract class DisposableWrapper : IDisposable
    {
        [NonSerialized] private bool _disposed;
        public bool IsDisposed => _disposed;
        /// <summary>
        /// Always true in this stub. In AutoCAD it is false when the wrapper does not own its
        /// native object.
        /// </summary>
        public bool AutoDelete => true;
        /// <summary>The native object (the stand-in has none, except a ResultBuffer handed to native code).</summary>
        public virtual IntPtr UnmanagedObject => IntPtr.Zero;
        public void Dispose()
        {
            if (_disposed)
                return;
            Dispose(true);
            _disposed = true;
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing) { }
    }

    public class RXObject : DisposableWrapper, ICloneable
    {
        public virtual object Clone() => MemberwiseClone();
        public RXClass GetRXClass() => RXClass.GetClass(GetType());
        public static RXClass GetClass(Type type) => RXClass.GetClass(type);
    }

    /// <summary>The runtime class of a host object (one per .NET type).</summary>
    public class RXClass : RXObject
    {
        private static readonly Dictionary<Type, RXClass> _classes = new Dictionary<Type, RXClass>();
        private readonly Type _type;

        private RXClass(Type type) { _type = type; }

        public static RXClass GetClass(Type type)
        {
            lock (_classes)
            {
                if (!_classes.TryGetValue(type, out var c))
                    _classes[type] = c = new RXClass(type);
                return c;
            }
        }

        /// <summary>
        /// This stub adds the AcDb prefix to every type and upper-cases the type name for the DXF
        /// name. AutoCAD's names can differ: RXObject is AcRxObject there, and the DXF name of
        /// Polyline is LWPOLYLINE, not POLYLINE.
        /// </summary>
        public string Name => "AcDb" + _type.Name;
        public string DxfName => _type.Name.ToUpperInvariant();
        public string AppName => "ObjectDBX Classes";
        public RXClass MyParent => _type.BaseType == null ? null : GetClass(_type.BaseType);
        public Type GetRuntimeType() => _type;
        public bool IsDerivedFrom(RXClass other) => other._type.IsAssignableFrom(_type);
        public override string ToString() => Name;
    }

    /// <summary>Loads and tracks native modules (the stand-in records them; exports are reached through P/Invoke).</summary>
    public sealed class DynamicLinker
    {
        private readonly List<string> _loaded = new List<string>();

        internal DynamicLinker() { }

        public bool IsModuleLoaded(string moduleName)
        {
            var name = Path.GetFileName(moduleName);
            return _loaded.Exists(m => string.Equals(m, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Loads a module file; throws when the file is not there.</summary>
        public bool LoadModule(string fileName, bool printErrors, bool asCommand)
        {
            var path = fileName;
            if (!File.Exists(path))
                path = ApplicationServices.Core.Application.FindFileOnSearchPath(fileName);
            if (path == null)
                throw new Exception(ErrorStatus.FileNotFound, "Cannot load module " + fileName);
            // This stub loads nothing and only records the file name. AutoCAD loads the native
            // module and runs its initialization.
            var name = Path.GetFileName(path);
            if (!IsModuleLoaded(name))
                _loaded.Add(name);
            return true;
        }

        public bool UnloadModule(string fileName, bool asCommand)
        {
            var name = Path.GetFileName(fileName);
            return _loaded.RemoveAll(m => string.Equals(m, name, StringComparison.OrdinalIgnoreCase)) > 0;
        }

        public string[] GetLoadedModules() => _loaded.ToArray();
        public string ProductKey => @"Software\Autodesk\AutoCAD\StandIn";
    }

    public static class SystemObjects
    {
        public static DynamicLinker DynamicLinker { get; } = new DynamicLinker();
    }
}
