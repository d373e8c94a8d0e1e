// Stand-in for CSLA .NET (Csla.dll, Csla.Windows.dll): ApplicationContext (user, context manager,
// property-changed mode), the Windows Forms context manager, CslaPrincipal, SmartDate's string
// conversion, Utilities and the resource texts the callers name. Own code written from the callers.
using System;
using System.Collections;
using System.Globalization;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;

namespace Csla
{
    public static class ApplicationContext
    {
        public enum PropertyChangedModes
        {
            /// <summary>PropertyChanged for the changed property only (Windows Forms re-reads the rest).</summary>
            Windows,
            /// <summary>PropertyChanged for every property the rules affected.</summary>
            Xaml
        }

        private static Core.IContextManager s_contextManager = new ThreadContextManager();

        public static PropertyChangedModes PropertyChangedMode { get; set; } = PropertyChangedModes.Windows;

        /// <summary>Keeps the current user; the Windows Forms one shares it among all threads.</summary>
        public static Core.IContextManager ContextManager
        {
            get => s_contextManager;
            set => s_contextManager = value ?? new ThreadContextManager();
        }

        /// <summary>The current user; an unauthenticated principal until one is set.</summary>
        public static IPrincipal User
        {
            get => ContextManager.GetUser() ?? new Security.CslaPrincipal(new GenericIdentity(string.Empty));
            set => ContextManager.SetUser(value);
        }

        private sealed class ThreadContextManager : Core.IContextManager
        {
            public IPrincipal GetUser() => Thread.CurrentPrincipal;
            public void SetUser(IPrincipal principal) => Thread.CurrentPrincipal = principal;
        }
    }

    /// <summary>Date helpers.</summary>
    public struct SmartDate
    {
        /// <summary>
        /// Text to date: empty gives DateTime.MinValue; "t"/"today"/".", "+"/"tomorrow" and
        /// "-"/"yesterday" are relative to today; anything else is parsed in the current culture.
        /// </summary>
        public static DateTime StringToDate(string value)
        {
            string text = (value ?? string.Empty).Trim();
            switch (text.ToLowerInvariant())
            {
                case "":
                    return DateTime.MinValue;
                case "t":
                case "today":
                case ".":
                    return DateTime.Today;
                case "+":
                case "tomorrow":
                    return DateTime.Today.AddDays(1);
                case "-":
                case "yesterday":
                    return DateTime.Today.AddDays(-1);
            }
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime date))
                return date;
            throw new ArgumentException("String value can not be converted to a date: " + value);
        }
    }

    public static class Utilities
    {
        /// <summary>The item type of a list type (IList&lt;T&gt;, an indexer, an array), or null.</summary>
        public static Type GetChildItemType(Type listType)
        {
            if (listType.IsArray) return listType.GetElementType();
            foreach (Type face in listType.GetInterfaces())
                if (face.IsGenericType && face.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>))
                    return face.GetGenericArguments()[0];
            if (typeof(IList).IsAssignableFrom(listType))
            {
                var indexer = listType.GetProperty("Item", new[] { typeof(int) });
                if (indexer != null && indexer.PropertyType != typeof(object)) return indexer.PropertyType;
            }
            return null;
        }
    }
}

namespace Csla.Properties
{
    /// <summary>Texts of the messages the callers take from here.</summary>
    public static class Resources
    {
        public static string NothingNotValid => "Argument must not be Nothing (null)";
        public static string NoSuchValueExistsException => "No such value exists:";
        public static string ErrorReadingValueException => "Error reading value:";
    }
}

namespace Csla.Core
{
    /// <summary>Where ApplicationContext keeps the current user.</summary>
    public interface IContextManager
    {
        IPrincipal GetUser();
        void SetUser(IPrincipal principal);
    }
}

namespace Csla.Windows
{
    /// <summary>Windows Forms: one user for the whole program, whatever thread asks.</summary>
    public class ApplicationContextManager : Core.IContextManager
    {
        private static IPrincipal s_user;

        public IPrincipal GetUser() => s_user;

        public void SetUser(IPrincipal principal) => s_user = principal;
    }
}

namespace Csla.Security
{
    /// <summary>Base class of the program's principals.</summary>
    [Serializable]
    public class CslaPrincipal : ClaimsPrincipal
    {
        private readonly IIdentity m_identity;

        public CslaPrincipal(IIdentity identity)
            : base(identity)
        {
            m_identity = identity;
        }

        /// <summary>The identity it was given (ClaimsPrincipal keeps only a ClaimsIdentity copy).</summary>
        public override IIdentity Identity => m_identity;
    }
}
