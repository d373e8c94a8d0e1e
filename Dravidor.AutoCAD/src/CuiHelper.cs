/*
 * Drives AutoCAD's command line from code. QueueCommand queues a named command as a LISP
 * expression. ReloadCui unloads a menu group and then loads each customisation file again. File
 * dialogs are switched off during the reload, so the load and unload commands read their file
 * names from the command line.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    public static class CuiHelper
    {
        public const string FILEDIA = "FileDia";
        public const string CUILOAD = "_Cuiload";
        public const string CUIUNLOAD = "_CuiUnload";

        public const string COMMAND_START = "(command ";
        public const string COMMAND_END = ") ";

        public static void QueueCommand(string commandName)
        {
            // Backslashes are doubled before quotes are escaped, so the backslash added for each
            // quote is not doubled again; a name such as a"b becomes a\"b inside the LISP string.
            // A null name becomes an empty command name.
            string escapedName = (commandName ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
            string lispString = "(PRINC \"\n\")(COMMAND \"" + escapedName + "\")";
            ArxAPI.ads_queueexpr(lispString);
        }

        public static void ReloadCui(CustomizationSection customisationSection)
        {
            ReloadCui(customisationSection.MenuGroup.Name, new[] { customisationSection.CUIFileName });
        }

        public static void ReloadCui(string menuGroupName, IEnumerable<string> cuiFileNames)
        {
            try
            {
                // With FILEDIA at 0, the commands below take file names as arguments instead of
                // opening a dialog; the finally block sets it back to 1 even if a command throws.
                Application.SetSystemVariable(FILEDIA, 0);

                // Unload the CUI
                ResultBuffer rb = new ResultBuffer();
                rb.Add(new TypedValue(5005, CUIUNLOAD));
                rb.Add(new TypedValue(5005, menuGroupName));
                ArxAPI.acedCmd(rb);

                foreach (var cuiFileName in cuiFileNames)
                {
                    // Load the CUI
                    if (System.IO.File.Exists(cuiFileName))
                    {
                        // Files that do not exist are skipped without notice. A .cui file with the
                        // same base name is deleted before loading, and a failed delete is passed
                        // to Dump while loading continues.
                        var cuixFileName = System.IO.Path.ChangeExtension(cuiFileName, ".cui");
                        if (System.IO.File.Exists(cuixFileName))
                        {
                            try
                            {
                                System.IO.File.Delete(cuixFileName);
                            }
                            catch (Exception ex)
                            {
                                ex.Dump(cuixFileName);
                            }
                        }

                        // The path is wrapped in quotes so a name with spaces reaches the command
                        // as one argument.
                        string fileName = "\"" + cuiFileName + "\"";
                        rb = new ResultBuffer();
                        rb.Add(new TypedValue(5005, CUILOAD));
                        rb.Add(new TypedValue(5005, fileName));
                        ArxAPI.acedCmd(rb);
                    }
                }
            }
            finally
            {
                Application.SetSystemVariable(FILEDIA, 1);
            }
        }
    }
}
