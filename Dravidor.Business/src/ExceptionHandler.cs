/*
 * Process-wide registry that maps a product name to its exception handler. Registering a name
 * again replaces the earlier handler, and GetInstance returns null for a name never registered
 * rather than throwing.
 */
using System.Collections.Generic;

namespace Dravidor.Business
{
    public static class ExceptionHandler
    {
        static Dictionary<string, IExceptionHandler> s_dictionary = new Dictionary<string, IExceptionHandler>();

        public static void RegisterInstance(string productName, IExceptionHandler instance)
        {
            s_dictionary[productName] = instance;
        }

        public static bool HasInstance(string productName)
        {
            return s_dictionary.ContainsKey(productName);
        }

        public static IExceptionHandler GetInstance(string productName)
        {
            IExceptionHandler instance;
            s_dictionary.TryGetValue(productName, out instance);
            return instance;
        }
    }
}
