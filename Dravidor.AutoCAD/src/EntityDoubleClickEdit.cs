/*
 * Provides two commands that block double-clicks are routed to, and the CUI bindings that route
 * them there. Each command first raises the static DoubleClick event with the active document. A
 * subscriber that sets Handled replaces the default action. Otherwise the command queues a
 * built-in AutoCAD command: BEDIT or PROPERTIES for plain blocks, depending on BlockEditLock, and
 * EATTEDIT for attributed blocks. AddCuiDoubleClickItems builds macros from the same command-name
 * constants, so renaming one must keep both sides in step.
 */
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.Runtime;
using System;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Dravidor.AutoCAD
{
	public class EntityDoubleClickEdit
	{
		public const string DRAVIDOR = "Dravidor";
		public const string SOLVITIX_BEDIT = "SOLVITIX_BEDIT";
		public const string SOLVITIX_EATTEDIT = "SOLVITIX_EATTEDIT";
		/// <summary>
		/// Macro prefix that cancels any running command before the custom command name is entered.
		/// </summary>
		public const string CTRLC_CTRLC = "^C^C";

		/// <summary>
		/// Handlers receive the active document as sender; setting Handled on the args suppresses
		/// the default command.
		/// </summary>
		public static event EventHandler<BlockDoubleClickEditEventArgs> DoubleClick;

		private static void OnDoubleClick(Autodesk.AutoCAD.ApplicationServices.Document document, BlockDoubleClickEditEventArgs args)
		{
			DoubleClick?.Invoke(document, args);
		}

		public static string DoubleClickEditDescription => StringsSza.DoubleClickEditDescription;

		[CommandMethod(DRAVIDOR, SOLVITIX_BEDIT, CommandFlags.Session | CommandFlags.UsePickSet | CommandFlags.Redraw)]
		public static void BEdit()
		{
			var document = AcadApp.DocumentManager.MdiActiveDocument;
			if (document == null) return;

			var args = new BlockDoubleClickEditEventArgs(document);
			OnDoubleClick(document, args);
			if (args.Handled)
				return;

			// A nonzero BlockEditLock sends the user to PROPERTIES instead of the block editor. If
			// the value does not parse, TryParse leaves 0 and BEDIT runs. The trailing space in
			// each queued string ends the command name as Enter would.
			string sLock = AcadApp.GetSystemVariable("BlockEditLock").ToString();
			int lockValue = 0;
			int.TryParse(sLock, out lockValue);
			if (lockValue == 0)
				document.SendStringToExecute("_.BEDIT ", true, false, false);
			else
				document.SendStringToExecute("_.PROPERTIES ", true, false, false);
		}

		[CommandMethod(DRAVIDOR, SOLVITIX_EATTEDIT, CommandFlags.Session | CommandFlags.UsePickSet | CommandFlags.Redraw)]
		public static void EAttEdit()
		{
			var document = AcadApp.DocumentManager.MdiActiveDocument;
			if (document == null) return;

			var args = new BlockDoubleClickEditEventArgs(document);
			OnDoubleClick(document, args);
			if (args.Handled)
				return;

			document.SendStringToExecute("_.EATTEDIT ", true, false, false);
		}

		public static void AddCuiDoubleClickItems(CuiDoubleClickItems doubleClickItems)
		{
			// The two entries differ in DXF name and command. For example, the first macro becomes
			// "^C^CSOLVITIX_BEDIT".
			doubleClickItems.Add(new CuiDoubleClickItem("Block", "BlockRef", SOLVITIX_BEDIT, DoubleClickEditDescription, $"{CTRLC_CTRLC}{SOLVITIX_BEDIT}"));
			doubleClickItems.Add(new CuiDoubleClickItem("Attribute Block", "ATTBLOCKREF", SOLVITIX_EATTEDIT, DoubleClickEditDescription, $"{CTRLC_CTRLC}{SOLVITIX_EATTEDIT}"));
		}
	}

	public class BlockDoubleClickEditEventArgs : EventArgs
	{
		public Autodesk.AutoCAD.ApplicationServices.Document Document { get; private set; }
		public bool Handled { get; set; }

		/// <summary>
		/// Handled starts false, so the default command runs unless a handler sets it.
		/// </summary>
		public BlockDoubleClickEditEventArgs(Autodesk.AutoCAD.ApplicationServices.Document document)
		{
			Document = document;
			Handled = false;
		}
	}
}
