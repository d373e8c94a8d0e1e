using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// BinaryFormatter for objects of the plug-in. The plug-in's assemblies are loaded by file
    /// (NETLOAD, Assembly.LoadFrom), where the formatter's own lookup by assembly name does not find
    /// them; the binder takes the type from the assembly already loaded under that name.
    /// </summary>
    public class BinaryFormatterWrapper
    {
        private readonly BinaryFormatter m_formatter = new BinaryFormatter { Binder = new LoadedAssemblyBinder() };

        public void Serialize(Stream stream, object graph)
        {
            m_formatter.Serialize(stream, graph);
        }

        public object Deserialize(Stream stream)
        {
            return m_formatter.Deserialize(stream);
        }

        private sealed class LoadedAssemblyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The resolver is also asked for the assemblies of generic arguments.
                return Type.GetType(typeName + ", " + assemblyName, name => FindLoaded(name.Name), null, false);
            }

            private static Assembly FindLoaded(string name)
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    if (string.Equals(assembly.GetName().Name, name, StringComparison.OrdinalIgnoreCase))
                        return assembly;
                try { return Assembly.Load(name); }
                catch (IOException) { return null; }
            }
        }
    }
}
