#define DEBUG

namespace System
{
    /// <summary>
    /// For Dump extension.
    /// </summary>
    public static class DumpExtensions
    {
        /// <summary>
        /// Only outputs if debug is enabled.
        /// <br/>
        /// e.g "?ExpenseTotal.Dump();".
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static T Dump<T>(this T instance)
        {
            // Debug.WriteLine is conditional on DEBUG, so the define at the top of this file keeps
            // this call even in release builds.
            System.Diagnostics.Debug.WriteLine(instance);

            // Returns the same instance so the call can sit inside an expression without changing
            // its value.
            return instance;
        }

        /// <summary>
        /// Only outputs if debug is enabled.
        /// <br/>
        /// e.g "?ExpenseTotal.Dump("Expense Total");".
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instance"></param>
        /// <param name="labelWithoutColonSpace"></param>
        /// <returns></returns>
        public static T Dump<T>(this T instance, string labelWithoutColonSpace)
        {
            // The label gets ": " appended here, so callers pass it bare, e.g. "Expense Total"
            // prints "Expense Total: 12.5".
            System.Diagnostics.Debug.WriteLine($"{labelWithoutColonSpace}: {instance}");

            return instance;
        }
    }
}
