using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// Base of the classes that import the extensions (MEF parts) of the program: on construction
    /// its imports are filled from the assemblies in the program's folder that take part in MEF.
    /// </summary>
    public abstract class ExtensionConsumer
    {
        private static CompositionContainer s_container;
        private static string s_folder;
        private static readonly object s_lock = new object();

        protected ExtensionConsumer()
        {
            Container.SatisfyImportsOnce(this);
        }

        /// <summary>
        /// The folder the extensions are loaded from: the program's folder unless set otherwise
        /// before the first use.
        /// </summary>
        public static string ExtensionFolder
        {
            get { return s_folder ?? AppDomain.CurrentDomain.BaseDirectory; }
            set
            {
                lock (s_lock)
                {
                    s_folder = value;
                    s_container = null;
                }
            }
        }

        private static CompositionContainer Container
        {
            get
            {
                lock (s_lock)
                {
                    if (s_container == null)
                        s_container = new CompositionContainer(new AggregateCatalog(GetCatalogs(ExtensionFolder)));
                    return s_container;
                }
            }
        }

        /// <summary>
        /// One catalog per assembly of the folder that references MEF and whose types load;
        /// other files (native libraries, assemblies missing a dependency) are passed over.
        /// </summary>
        private static IEnumerable<ComposablePartCatalog> GetCatalogs(string folder)
        {
            var catalogs = new List<ComposablePartCatalog>();
            if (!Directory.Exists(folder)) return catalogs;
            string mef = typeof(ExportAttribute).Assembly.GetName().Name;
            foreach (string fileName in Directory.GetFiles(folder, "*.dll").Concat(Directory.GetFiles(folder, "*.exe")))
            {
                try
                {
                    var assemblyName = AssemblyName.GetAssemblyName(fileName);
                    Assembly assembly = Assembly.Load(assemblyName);
                    if (!assembly.GetReferencedAssemblies().Any(a => a.Name == mef)) continue;
                    assembly.GetTypes();
                    catalogs.Add(new AssemblyCatalog(assembly));
                }
                catch (BadImageFormatException)
                {
                }
                catch (FileLoadException)
                {
                }
                catch (FileNotFoundException)
                {
                }
                catch (ReflectionTypeLoadException)
                {
                }
            }
            return catalogs;
        }
    }
}
