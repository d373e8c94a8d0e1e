/*
 * Calls DataGridView's own BeginInit or EndInit on a given grid through reflection. The interface
 * map is looked up once, in a static field. The method is then found by name and invoked.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// Calls DataGridView's own ISupportInitialize methods, which a grid that implements the
    /// interface again hides.
    /// </summary>
    public static class ISupportInitializeHelper
    {
        /// <summary>
        /// The map is built from typeof(DataGridView), so TargetMethods holds DataGridView's
        /// implementations and not a derived grid's implementations.
        /// </summary>
        private static readonly InterfaceMapping s_map = typeof(DataGridView).GetInterfaceMap(typeof(ISupportInitialize));

        public static void InvokeBaseBeginInit(DataGridView grid) => Invoke(grid, nameof(ISupportInitialize.BeginInit));

        public static void InvokeBaseEndInit(DataGridView grid) => Invoke(grid, nameof(ISupportInitialize.EndInit));

        private static void Invoke(DataGridView grid, string name)
        {
            for (int i = 0; i < s_map.InterfaceMethods.Length; i++)
            {
                if (s_map.InterfaceMethods[i].Name != name) continue;
                try
                {
                    s_map.TargetMethods[i].Invoke(grid, null);
                }
                catch (TargetInvocationException ex) when (ex.InnerException != null)
                {
                    // Throws the inner exception, so callers see the grid's own exception rather
                    // than the reflection wrapper.
                    throw ex.InnerException;
                }
                // The method stops at the first name match. A name with no match does nothing.
                return;
            }
        }
    }
}
