/*
 * Handles the command line: when the first argument is the SendTo switch and at least one file
 * name follows, those names are passed to MessageHelper.TrySendSendToMessage; with no arguments,
 * "/?" or any other input, Main returns without acting.
 */
using RalnoVel.TelriRex.Business;
using System;
using System.Collections.Generic;

namespace RalnoVel.TelriRex.Shell
{
    public static class Program
    {
        private const string SEND_TO = "/SendTo";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            if ((args.Length == 0) || (args[0] == "/?"))
            {
                return;
            }
            else if (SendTo(args))
            {
                return;
            }
        }

        /// <summary>
        /// Needs at least two arguments and a case-insensitive "/SendTo" first; "/sendto a.txt
        /// b.txt" yields the list a.txt, b.txt.
        /// </summary>
        private static bool SendTo(string[] args)
        {
            if (args.Length < 2)
            {
                return false;
            }
            else if (!args[0].Equals(SEND_TO, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            var fileNamesList = new List<string>();
            for (int i = 1; i < args.Length; i++)
                fileNamesList.Add(args[i]);
            MessageHelper.TrySendSendToMessage(fileNamesList);
            return true;
        }
    }
}
