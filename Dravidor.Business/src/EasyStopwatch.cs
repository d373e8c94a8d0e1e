using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Dravidor.Business
{
    /// <summary>
    /// Times a code block: create it in a using statement; the message is written when it starts
    /// and again with the elapsed time when it is disposed. Nested stopwatches are indented.
    /// </summary>
    public class EasyStopwatch : IDisposable
    {
        static private List<EasyStopwatch> s_list = new List<EasyStopwatch>();

        public Stopwatch Stopwatch { get; private set; }
        public string Message { get; set; }

        /// <summary>
        /// With writeToConsole the lines go to the console, otherwise to the debug output.
        /// </summary>
        public bool WriteToConsole { get; private set; }

        public EasyStopwatch(string message) : this(message, false)
        {
        }

        public EasyStopwatch(string message, bool writeToConsole)
        {
            Stopwatch = new Stopwatch();
            Message = message;
            WriteToConsole = writeToConsole;
            lock (s_list)
                s_list.Add(this);
            Write("+", Message);
            Stopwatch.Start();
        }

        public TimeSpan Elapsed { get { return Stopwatch.Elapsed; } }

        public void Dispose()
        {
            Stopwatch.Stop();
            Write("-", Message + " " + Stopwatch.Elapsed.ToString());
            lock (s_list)
                s_list.Remove(this);
        }

        void Write(string mark, string text)
        {
            int depth;
            lock (s_list)
                depth = s_list.IndexOf(this) + 1;
            string line = new string(mark[0], Math.Max(depth, 1)) + " " + text;
            if (WriteToConsole)
                Console.WriteLine(line);
            else
                Debug.WriteLine(line);
        }
    }
}
