using System;
using System.Text;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// An error a job hands back to the command that shows it: a title (usually the object it is
    /// about), the formatted text and the exception, if any. Further errors are appended to the
    /// first one.
    /// </summary>
    [Serializable]
    public class Error
    {
        private readonly StringBuilder m_text = new StringBuilder();
        private readonly StringBuilder m_exceptionString = new StringBuilder();

        public Error(string format, params object[] args)
            : this(string.Empty, null, format, args)
        {
        }

        public Error(Exception exception, string format, params object[] args)
            : this(string.Empty, exception, format, args)
        {
        }

        public Error(string title, Exception exception, string format, params object[] args)
        {
            Title = title ?? string.Empty;
            Exception = exception;
            m_text.Append(Format(format, args));
            if (exception != null)
            {
                if (m_text.Length != 0) m_text.AppendLine();
                m_text.Append(exception.Message);
                m_exceptionString.Append(exception.ToString());
            }
        }

        public string Title { get; private set; }

        public Exception Exception { get; private set; }

        public string Text
        {
            get { return m_text.ToString(); }
        }

        public string ExceptionString
        {
            get { return m_exceptionString.ToString(); }
        }

        /// <summary>
        /// Adds the other error's text (under its title when it has one) and exception details.
        /// </summary>
        public void AppendError(Error error)
        {
            if (error == null) return;
            if (m_text.Length != 0) m_text.AppendLine();
            if (error.Title.Length != 0 && error.Title != Title)
                m_text.AppendLine(error.Title);
            m_text.Append(error.Text);
            if (error.ExceptionString.Length != 0)
            {
                if (m_exceptionString.Length != 0) m_exceptionString.AppendLine();
                m_exceptionString.Append(error.ExceptionString);
            }
            if (Exception == null) Exception = error.Exception;
        }

        /// <summary>
        /// Appends error2 to error (which becomes error2 when it was null) and returns the result.
        /// </summary>
        public static Error Append(ref Error error, Error error2)
        {
            if (error2 == null) return error;
            if (error == null) error = error2;
            else error.AppendError(error2);
            return error;
        }

        public override string ToString()
        {
            return Title.Length == 0 ? Text : Title + Environment.NewLine + Text;
        }

        private static string Format(string format, object[] args)
        {
            if (format == null) return string.Empty;
            if (args == null || args.Length == 0) return format;
            return string.Format(format, args);
        }
    }

    /// <summary>
    /// The errors of a job done on several objects, shown together.
    /// </summary>
    [Serializable]
    public class Errors : System.Collections.Generic.List<Error>
    {
        public override string ToString()
        {
            return string.Join(Environment.NewLine + Environment.NewLine, this);
        }
    }
}
