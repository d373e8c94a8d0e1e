// Stand-in for AutoCAD: AcadHost, a short example host. It loads plug-ins as AutoCAD does (their
// IExtensionApplication.Initialize runs, their [CommandMethod]/[LispFunction] methods are registered),
// opens or creates a drawing of the stand-in's own format, and runs commands and LISP functions by
// name, answering their prompts with the answers given on the command line.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace AcadStandIn
{
    internal static class Program
    {
        private const string Usage =
@"AcadHost (stand-in for AutoCAD) - options, done in order:
  --load <plugin.dll>        load a plug-in (NETLOAD): Initialize runs, its commands are registered,
                             then what it queued runs
  --support <folder>         add a folder to the support path (file searches)
  --new                      start a new drawing
  --dwg <file.dwg>           open a drawing of the stand-in's format
  --select <handle,...>      set the selection made before the next command (hex handles)
  --command <NAME>           run a command; the answers that follow are its prompt answers
  --click <name>             click a button or menu item (by name) of a palette shown: what it queues runs;
                             the answers that follow are its prompt answers
  --lisp <NAME> [<arg>...]   call a LISP function with the arguments (until the next option);
                             ""(code . value)"" is a dotted pair (a value with its DXF group code)
  --answer <text>, -a <text> answer the next prompt of the command, LISP function or plug-in load
                             before it (""dialog:..."" drives a dialog, ""msgbox:Button"" answers a message box)
  --save [<file.dwg>]        save the current drawing (under its name, or the file given)
  --list                     list the registered commands and LISP functions
Exit code: 0, or 1 when a command, LISP function or plug-in failed.";

        private sealed class Step
        {
            public string Option;
            public string Value;
            public List<string> Args = new List<string>();
            public List<string> Answers = new List<string>();
        }

        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length == 0 || args.Contains("--help") || args.Contains("-h"))
            {
                Console.WriteLine(Usage);
                return args.Length == 0 ? 2 : 0;
            }
            List<Step> steps;
            try
            {
                steps = Parse(args);
            }
            catch (ArgumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine(Usage);
                return 2;
            }

            Host.Start();
            foreach (var step in steps)
            {
                if (Host.QuitRequested)
                    break;
                // Prompt answers come from this queue, filled from the command line before the
                // step runs; AutoCAD instead waits for the user to type at the command line or
                // work a dialog.
                foreach (var answer in step.Answers)
                    Host.Answers.Enqueue(answer);
                Run(step);
                if (Host.Answers.Count > 0)
                {
                    Host.Write(Environment.NewLine + "(unused answers: " + string.Join(" | ", Host.Answers) + ")" + Environment.NewLine);
                    Host.Answers.Clear();
                }
            }
            Host.Shutdown();
            Console.WriteLine();
            return Host.Errors.Count > 0 ? 1 : 0;
        }

        private static List<Step> Parse(string[] args)
        {
            var steps = new List<Step>();
            Step last = null;
            for (int i = 0; i < args.Length; i++)
            {
                var option = args[i];
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException(option + " needs a value.");
                switch (option)
                {
                    case "--answer":
                    case "-a":
                        if (last == null || (last.Option != "--command" && last.Option != "--lisp" && last.Option != "--load" && last.Option != "--click"))
                            throw new ArgumentException("--answer follows a --load, --command, --click or --lisp.");
                        last.Answers.Add(Next());
                        break;
                    case "--load":
                    case "--support":
                    case "--dwg":
                    case "--select":
                    case "--command":
                    case "--click":
                        steps.Add(last = new Step { Option = option, Value = Next() });
                        break;
                    case "--lisp":
                        last = new Step { Option = option, Value = Next() };
                        while (i + 1 < args.Length && !args[i + 1].StartsWith("-", StringComparison.Ordinal))
                            last.Args.Add(args[++i]);
                        steps.Add(last);
                        break;
                    case "--save":
                        last = new Step { Option = option };
                        if (i + 1 < args.Length && !args[i + 1].StartsWith("-", StringComparison.Ordinal))
                            last.Value = args[++i];
                        steps.Add(last);
                        break;
                    case "--new":
                    case "--list":
                        steps.Add(last = new Step { Option = option });
                        break;
                    default:
                        throw new ArgumentException("Unknown option " + option);
                }
            }
            return steps;
        }

        private static void Run(Step step)
        {
            try
            {
                switch (step.Option)
                {
                    case "--load":
                        Host.LoadPlugin(step.Value);
                        Host.RunQueuedInput();
                        break;
                    case "--support":
                        Application.SupportPath.Add(System.IO.Path.GetFullPath(step.Value));
                        break;
                    case "--new":
                        Host.NewDrawing();
                        break;
                    case "--dwg":
                        Host.OpenDrawing(step.Value);
                        break;
                    case "--select":
                        var db = Host.Active.Database;
                        var ids = step.Value.Split(',').Select(h =>
                            db.GetObjectId(false, new Autodesk.AutoCAD.DatabaseServices.Handle(Convert.ToInt64(h.Trim(), 16)), 0)).ToArray();
                        Host.Active.Editor.SetImpliedSelection(ids);
                        break;
                    case "--command":
                        Host.RunCommand(step.Value);
                        break;
                    case "--click":
                        Host.Click(step.Value);
                        break;
                    case "--lisp":
                        var result = Host.InvokeLisp(step.Value, step.Args.ToArray());
                        Host.Write(Environment.NewLine + "; result: " + Host.FormatLisp(result) + Environment.NewLine);
                        break;
                    case "--save":
                        var doc = Host.Active;
                        var file = step.Value ?? doc.Name;
                        doc.Database.SaveAs(file, true, Autodesk.AutoCAD.DatabaseServices.DwgVersion.Current, doc.Database.SecurityParameters);
                        Host.Write(Environment.NewLine + "Saved " + doc.Database.Filename + Environment.NewLine);
                        break;
                    case "--list":
                        Host.Write(Environment.NewLine + "Commands: " + string.Join(" ", Host.CommandNames.OrderBy(n => n)) + Environment.NewLine);
                        Host.Write("LISP functions: " + string.Join(" ", Host.LispNames.OrderBy(n => n)) + Environment.NewLine);
                        break;
                }
            }
            catch (Exception ex)
            {
                Host.Errors.Add(ex);
                Host.Write(Environment.NewLine + "Error (" + step.Option + " " + step.Value + "): " + ex + Environment.NewLine);
            }
        }
    }
}
