/*
 * Routes exception reports to a handler registered for the calling assembly, and otherwise writes
 * them to the active drawing's command line or a message form. Register and Deregister key the
 * shared static dictionary by Assembly.GetCallingAssembly, so ShowException finds a handler only
 * when it is called from the same assembly that registered it.
 */
namespace Dravidor.AutoCAD;

public class MessageTools
{
    protected static Dictionary<Assembly, IMessageTools>? s_toolsDictionary;

    public static void Register(IMessageTools messageTools)
    {
        s_toolsDictionary ??= new();
        var asm = Assembly.GetCallingAssembly();
        s_toolsDictionary[asm] = messageTools;
    }

    public static void Deregister()
    {
        if (s_toolsDictionary is not null)
        {
            var asm = Assembly.GetCallingAssembly();
            s_toolsDictionary.Remove(asm);
            // Dropping the empty dictionary lets ShowException skip the lookup until the next
            // Register.
            if (s_toolsDictionary.Count == 0)
                s_toolsDictionary = null;
        }
    }

    public static void ShowException(Exception ex, string? message = null)
    {
        if (s_toolsDictionary is not null)
        {
            var asm = Assembly.GetCallingAssembly();
            var found = s_toolsDictionary.TryGetValue(asm, out var msgTool);
            if (found && msgTool is not null)
            {
                msgTool.ShowException(ex, message);
                return;
            }
        }

        var str = ex.ToString();
        // The message is prepended with no separator.
        if (!string.IsNullOrEmpty(message))
            str = message + str;
        var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        // With no active document there is no editor to write to.
        if (doc != null)
        {
            var ed = doc.Editor;
            ed.WriteMessage(str + Environment.NewLine);
        }
        else
            FormMessage.Show(str, message);
    }
}
