using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Dravidor.AutoCAD
{
    // This class provides a convenient way to measure the execution time of a code block and display messages in the AutoCAD environment.
    public class AcadEasyStopwatch : IDisposable
    {
        // Static list to keep track of nested AcadEasyStopwatch instances.
        static private List<AcadEasyStopwatch> s_list = new List<AcadEasyStopwatch>();

        // Gets the underlying Stopwatch instance used for time measurement.
        public Stopwatch Stopwatch
        {
            get;
            private set;

        }
        // Gets or sets a message associated with the stopwatch instance.
        public String Message
        {
            get;
            set;

        }
        public AcadEasyStopwatch() : this(String.Empty)
        {
        }
        // Constructor that initializes a new AcadEasyStopwatch instance with a specified message.
        public AcadEasyStopwatch(String message)
        {
            Stopwatch = new Stopwatch();
            Message = message;
            // Registers this instance before writing, so its position in the list sets the nesting
            // depth shown.
            s_list.Add(this);
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            if (doc != null)
            {
                Autodesk.AutoCAD.EditorInput.Editor editor = doc.Editor;
                // Depth is index plus one, e.g. the third open stopwatch prints "+++" before its
                // message.
                int index = s_list.IndexOf(this);
                if (index >= 0)
                {
                    for (int i = 0; i <= index; i++)
                        editor.WriteMessage("+");
                }
                editor.WriteMessage(" " + Message + System.Environment.NewLine);
            }
            // Started last, so the time spent writing the opening line is not counted.
            Stopwatch.Start();
        }
        // Disposes of the AcadEasyStopwatch instance and calculates the elapsed time.
        public void Dispose()
        {
            try
            {
                Stopwatch.Stop();

                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                if (doc != null)
                {
                    Autodesk.AutoCAD.EditorInput.Editor editor = doc.Editor;
                    int index = s_list.IndexOf(this);
                    if (index >= 0)
                    {
                        // Prints as many "-" as the opening line printed "+", so start and end
                        // lines pair up by depth.
                        for (int i = 0; i <= index; i++)
                            editor.WriteMessage("-");
                    }
                    editor.WriteMessage(" " + Message + " " + Stopwatch.Elapsed.ToString() + System.Environment.NewLine);
                }
            }
            catch (Exception exc)
            {
                // A failure while reporting must not escape Dispose; it is only dumped.
                exc.ToString().Dump();
            }
            // Removal happens outside the try, so the instance leaves the list even when reporting
            // fails.
            s_list.Remove(this);
        }
    }
}
