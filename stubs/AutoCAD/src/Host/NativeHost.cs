// Stand-in for AutoCAD: the link between the host and the stand-in's native entry points (not an
// AutoCAD API). The accore stand-in of stubs/Win32 exports acStandInSetHost; the host gives it two
// callbacks, so a queued LISP expression (ads_queueexpr) and a command run from native code
// (acedCmdS, with a ResultBuffer's UnmanagedObject) reach the host. Strings are UTF-16.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.DatabaseServices;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace AcadStandIn
{
    internal static class NativeHost
    {
        private const int RTNORM = 5100;
        private const int RTERROR = -5001;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int QueueExpressionCallback(string expression);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int CommandCallback(IntPtr resultBuffer);

        [DllImport("accore.dll", EntryPoint = "acStandInSetHost", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetHost(QueueExpressionCallback queueExpression, CommandCallback command);

        [DllImport("accore.dll", EntryPoint = "acStandInShareHost", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ShareHost(string library);

        // Kept alive as long as the native side may call them.
        private static readonly QueueExpressionCallback _queue = QueueExpression;
        private static readonly CommandCallback _command = Command;

        public static bool Connected { get; private set; }

        public static void Connect()
        {
            try
            {
                SetHost(_queue, _command);
                Connected = true;
            }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }

        /// <summary>
        /// A plug-in's own P/Invoke lines go to the copy of the native stand-in in its folder, which
        /// Mono loads apart from the host's: that copy is given the host too.
        /// </summary>
        public static void Connect(Assembly plugin)
        {
            var library = plugin.Location.Length == 0 ? null : Path.Combine(Path.GetDirectoryName(plugin.Location), "libwin32stub.so");
            if (Connected && File.Exists(library))
                ShareHost(library);
        }

        private static int QueueExpression(string expression)
        {
            Host.QueueInput(CoreApp.DocumentManager.MdiActiveDocument, expression, true);
            return RTNORM;
        }

        private static int Command(IntPtr token)
        {
            var rb = ResultBuffer.FromUnmanaged(token);
            if (rb == null)
                return RTERROR;
            var tokens = rb.AsArray().Select(tv => Convert.ToString(tv.Value, System.Globalization.CultureInfo.InvariantCulture) ?? "").ToList();
            return Host.RunNested(tokens) ? RTNORM : RTERROR;
        }
    }
}
