// Stand-in for Office: the common part of the example hosts (WordHost, ExcelHost, PowerPointHost under Hosts/).
// A host is Word, Excel or PowerPoint with one add-in loaded: it opens documents, clicks ribbon controls by
// name and saves, in the order of its options, answering the dialogs the add-in shows with the answers given.
// What the add-in posts to the main thread (the after-save of a save, ...) runs after each option, as Office's
// message loop runs it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Office.Tools;

namespace OfficeStandIn
{
	public static class HostProgram
	{
		/// <summary>What the host application does for an option.</summary>
		public sealed class Document
		{
			public Action<string> Open;
			/// <summary>Saves the active document, under its own name (null) or the one given.</summary>
			public Action<string> Save;
			/// <summary>The full name of the active document.</summary>
			public Func<string> ActiveName;
			/// <summary>Quits without saving.</summary>
			public Action Quit;
			/// <summary>Selects the shape with the name given (a host without shapes to select has none).</summary>
			public Action<string> Select;
		}

		private static string Usage(string name) =>
name + @" (stand-in for Office with the TelriRex add-in loaded) - options, done in order:
  --open <file>          open a document (the add-in checks its lock file)
  --click <name>         click the ribbon button or check box with this name
  --select <shape>       (PowerPoint) click into the text of the shape with this name
  --answer <button>      the button (its text) to press in the next dialog; dialogs with no answer left are cancelled
  --save [<file>]        save the active document (under its name, or the file given)
  --list                 list the ribbon's buttons and check boxes
At the end the host quits without saving. Exit code: 0, or 1 when an option failed.";

		/// <summary>Loads the add-in made by makeAddIn on the host application and runs the options.</summary>
		public static int Run(string name, string[] args, object application, Func<IServiceProvider, AddInBase> makeAddIn, Document document)
		{
			if (args.Length == 0 || args.Contains("--help") || args.Contains("-h"))
			{
				Console.WriteLine(Usage(name));
				return args.Length == 0 ? 2 : 0;
			}
			var steps = new List<KeyValuePair<string, string>>();
			var answers = new List<string>();
			for (int i = 0; i < args.Length; i++)
			{
				string option = args[i];
				bool hasValue = i + 1 < args.Length && !args[i + 1].StartsWith("--", StringComparison.Ordinal);
				switch (option)
				{
					case "--answer":
						if (!hasValue)
							return Fail(name, option + " needs a value.");
						answers.Add(args[++i]);
						break;
					case "--open":
					case "--click":
					case "--select":
						if (!hasValue)
							return Fail(name, option + " needs a value.");
						steps.Add(new KeyValuePair<string, string>(option, args[++i]));
						break;
					case "--save":
						steps.Add(new KeyValuePair<string, string>(option, hasValue ? args[++i] : null));
						break;
					case "--list":
						steps.Add(new KeyValuePair<string, string>(option, null));
						break;
					default:
						return Fail(name, "Unknown option " + option);
				}
			}

			int exitCode = 0;
			var host = new AddInHost(application);
			using (new DialogAnswerer(Console.Out, answers))
			{
				host.Load(makeAddIn(host));
				foreach (var step in steps)
				{
					try
					{
						switch (step.Key)
						{
							case "--open":
								document.Open(Path.GetFullPath(step.Value));
								Console.WriteLine("Opened " + document.ActiveName());
								break;
							case "--click":
								Console.WriteLine("Click " + step.Value);
								host.Click(step.Value);
								break;
							case "--select":
								(document.Select ?? throw new NotSupportedException(name + " has no shapes to select."))(step.Value);
								Console.WriteLine("Selected " + step.Value);
								break;
							case "--save":
								document.Save(step.Value == null ? null : Path.GetFullPath(step.Value));
								Console.WriteLine("Saved " + document.ActiveName());
								break;
							case "--list":
								foreach (var control in host.ControlNames)
									Console.WriteLine("  " + control);
								break;
						}
					}
					catch (Exception ex)
					{
						exitCode = 1;
						Console.WriteLine("Error (" + step.Key + " " + step.Value + "): " + ex);
					}
					RunPending();
				}
				document.Quit();
				host.Unload();
			}
			return exitCode;
		}

		/// <summary>
		/// Runs the message loop while work of the add-in runs on the thread pool (a BackgroundWorker), for at
		/// most 30 s, and once after it, so that what the work posted back to the main thread has run.
		/// </summary>
		private static void RunPending()
		{
			var until = DateTime.Now.AddSeconds(30);
			while (true)
			{
				ThreadPool.GetMaxThreads(out int maxWorkers, out int maxPorts);
				ThreadPool.GetAvailableThreads(out int workers, out int ports);
				bool busy = workers < maxWorkers;
				System.Windows.Forms.Application.DoEvents();
				if (!busy || DateTime.Now > until)
					return;
				Thread.Sleep(10);
			}
		}

		private static int Fail(string name, string message)
		{
			Console.Error.WriteLine(message);
			Console.Error.WriteLine(Usage(name));
			return 2;
		}
	}
}
