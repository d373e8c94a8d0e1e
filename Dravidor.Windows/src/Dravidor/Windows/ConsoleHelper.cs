/*
 * Records console messages with a timestamp and a severity type, and renders them as text blocks.
 * Each ConsoleMessage formats its text when it is constructed and caches its rendered block the
 * first time ToString is called. ConsoleMessages files each added message into a list for its type
 * and into a combined list kept in insertion order. It also appends each block to a running
 * string, so asking for all four types returns that string without rebuilding it, while any
 * narrower filter walks the combined list again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Dravidor.Business;

namespace Dravidor.Windows
{
    #region ConsoleMessageTypeExtensions

    public static class ConsoleMessageTypeExtensions
    {
        /// <summary>
        /// Returns the label from StringsBiz for the four known types; any other value yields an
        /// empty string.
        /// </summary>
        public static string GetFriendlyName(this ConsoleMessageType value)
        {
            switch(value)
            {
                case ConsoleMessageType.Error: return StringsBiz.Error;
                case ConsoleMessageType.Warning: return StringsBiz.Warning;
                case ConsoleMessageType.Information: return StringsBiz.Information;
                case ConsoleMessageType.Timer: return StringsBiz.Timer;
                default: return string.Empty;
            }
        }
    }
    #endregion

    #region ConsoleMessage

    public class ConsoleMessage
    {
        public string Text { get; private set; }
        public ConsoleMessageType Type { get; private set; }
        public DateTime DateTime { get; private set; }

        /// <summary>
        /// Formats only when arguments were passed, so text with literal braces, such as an
        /// exception dump, is kept as it is instead of making String.Format throw.
        /// </summary>
        void SetText(string text, object[] args)
        {
            if (args != null && args.Length > 0)
                Text = String.Format(text, args);
            else
                Text = text;
        }
        /// <summary>
        /// Cache for the rendered block; it stays valid for the object's life because Text, Type
        /// and DateTime are set only in the constructors.
        /// </summary>
        string m_toString = null;

        public ConsoleMessage(string text, params object[] args)
        {
            SetText(text, args);

            DateTime = DateTime.Now;
            Type = ConsoleMessageType.Information;
        }
        public ConsoleMessage(ConsoleMessageType type, string text, params object[] args)
        {
            SetText(text, args);

            DateTime = DateTime.Now;
            Type = type;
        }
        public ConsoleMessage(Exception ex)
            : this(ConsoleMessageType.Error, ex.ToString())
        {
        }
        /// <summary>
        /// Builds the long time, then the type label unless Type is Information, then the text,
        /// separated by newlines. A Warning with text "Disk low" gives three lines; an Information
        /// message gives two.
        /// </summary>
        public override string ToString()
        {
            if (m_toString == null)
            {
                m_toString = DateTime.ToLongTimeString() + Environment.NewLine;
                if (Type != ConsoleMessageType.Information)
                    m_toString = m_toString + Type.GetFriendlyName() + Environment.NewLine;
                m_toString = m_toString + Text;
            }

            return m_toString;
        }
    }
    #endregion

    #region ConsoleMessages

    public class ConsoleMessages
    {
        List<ConsoleMessage> m_listError = new List<ConsoleMessage>();
        List<ConsoleMessage> m_listWarning = new List<ConsoleMessage>();
        List<ConsoleMessage> m_listInformation = new List<ConsoleMessage>();
        List<ConsoleMessage> m_listTimer = new List<ConsoleMessage>();
        List<ConsoleMessage> m_listAll = new List<ConsoleMessage>();

        /// <summary>
        /// Every block followed by a blank line, kept in step with m_listAll by Add.
        /// </summary>
        string m_allToString = string.Empty;

        public int ErrorCount { get { return m_listError.Count; } }
        public int WarningCount { get { return m_listWarning.Count; } }
        public int InformationCount { get { return m_listInformation.Count; } }
        public int TimerCount { get { return m_listTimer.Count; } }
        public int AllCount { get { return m_listAll.Count; } }

        /// <summary>
        /// Indexes the combined list in insertion order; an index outside 0 to AllCount-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ConsoleMessage this[int index]
        {
            get { return m_listAll[index]; }
        }

        /// <summary>
        /// A type outside the four known cases is stored only in the combined list, so it counts
        /// toward AllCount but toward no per-type count.
        /// </summary>
        public void Add(ConsoleMessage message)
        {
            switch (message.Type)
            {
                case ConsoleMessageType.Error: m_listError.Add(message); break;
                case ConsoleMessageType.Warning: m_listWarning.Add(message); break;
                case ConsoleMessageType.Information: m_listInformation.Add(message); break;
                case ConsoleMessageType.Timer: m_listTimer.Add(message); break;
            }

            m_listAll.Add(message);

            m_allToString = m_allToString + message.ToString() + Environment.NewLine + Environment.NewLine;
        }

        public string ToString(bool showError, bool showWarning, bool showInformation, bool showTimer)
        {
            StringBuilder sb = new StringBuilder();

            // AppendLine below and the doubled Environment.NewLine in Add produce the same text,
            // so the cached string matches what the loop would build.
            if (showError & showWarning & showInformation & showTimer)
            {
                return m_allToString;
            }
            else
            {
                foreach (var message in m_listAll)
                {
                    // A type not listed here matches no case and is always included, whatever the
                    // flags.
                    switch (message.Type)
                    {
                        case ConsoleMessageType.Error: if (!showError) continue; break;
                        case ConsoleMessageType.Warning: if (!showWarning) continue; break;
                        case ConsoleMessageType.Information: if (!showInformation) continue; break;
                        case ConsoleMessageType.Timer: if (!showTimer) continue; break;
                    }

                    sb.AppendLine(message.ToString());
                    sb.AppendLine();
                }

                return sb.ToString();
            }
        }

    }
    #endregion
}
