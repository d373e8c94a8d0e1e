using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using Dravidor.Business;

namespace Dravidor.Business
{
    /// <summary>
    /// Resolves assemblies that failed to bind, either from the executing assembly's folder or from
    /// the ones already loaded.
    /// </summary>
    public static class SerializationWorkaround
    {
        /// <summary>
        /// Call early inside a Main() method.
        /// </summary>
        public static void Init()
        {
            // Must be attached before anything that could trigger a failed bind, which is why it
            // has to be called early.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveEventHandler);
        }

        /// <summary>
        /// Names being resolved right now. Load calls made inside the handler can raise the event
        /// again for the same name. The list is not locked.
        /// </summary>
        static List<string> s_recurs = new List<string>();

        static Assembly ResolveEventHandler(object sender, ResolveEventArgs args)
        {
            // This handler is called only when the common language runtime tries to bind to the assembly and fails.

            var assemblyName = args.Name;

            // Avoid circular recursion
            if (s_recurs.Contains(assemblyName))
                return null;

            // Every path after this point that returns must first remove the name, or later
            // resolves of it will always fail. The early return of an already loaded assembly
            // does that removal too.
            s_recurs.Add(assemblyName);

            // If the assembly has already been loaded
            {
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                foreach (var assembly in assemblies)
                    if (assembly.FullName == assemblyName)
                    {
                        s_recurs.Remove(assemblyName);
                        return assembly;
                    }
            }

            Assembly assemblyToLoad = null;
            var executingAssembly = Assembly.GetExecutingAssembly();
            var path = Path.GetDirectoryName(executingAssembly.Location);

            // Try to load by filename - split out the filename of the full assembly name and append the base path of the original assembly.
            // Format "AssemblyName, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null, processorArchitecture=MSIL"
            var split = args.Name.Split(',');
            // The simple name comes first. split[2] is expected to be "Culture=xx", so with
            // "neutral" satellite assemblies are looked up in a folder named "neutral".
            var assemblyPath = split[0];
            string culture;
            if (split.Length < 3)
                culture = null;
            else
                culture = split[2].Substring(split[2].IndexOf('=') + 1);

            string dllFileName = assemblyPath + ".dll";
            string dllFullPath;

            // Satellite assemblies (*.resources) sit in a sub-folder named after the culture.
            if (culture != null && assemblyPath.EndsWith(".resources"))
            {
                var fullFolderPath = Path.Combine(path, culture);
                dllFullPath = Path.Combine(fullFolderPath, dllFileName);
            }
            else
            {
                dllFullPath = Path.Combine(path, dllFileName);
            }

            try
            {
                if (File.Exists(dllFullPath))
                    assemblyToLoad = Assembly.LoadFrom(dllFullPath);
                else
                    assemblyToLoad = Assembly.Load(assemblyName);
            }
            catch
            {
                // A failed load is logged and null is returned, so the runtime then raises its own
                // load error.
                assemblyName.Dump("Could not load");
            }

            s_recurs.Remove(args.Name);

            return assemblyToLoad;
        }
    }
}
