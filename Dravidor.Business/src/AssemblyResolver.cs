using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Dravidor.Business
{
    public class AssemblyResolver : IDisposable
    {
        public string ThisPath { get; private set; }
        public string ThisFolder { get; private set; }
        public List<string> SearchPaths { get; private set; }
        private bool m_isDisposed = false;


        public AssemblyResolver(Assembly thisAssembly, IEnumerable<string> searchPaths = null)
        {
            // Subscribing to AssemblyResolve means Resolve runs only after the runtime's own
            // probing has failed.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Resolve);
            this.SearchPaths = new List<string>();

            string codeBase = thisAssembly.Location;
            ThisPath = codeBase;
            ThisFolder = Path.GetDirectoryName(ThisPath);
            ThisFolder = PathHelper.GetFinalPathName(ThisFolder, true); // True: Ignore Error if path doesn't exist (if called in declaration context this.Location might not exist).

            // The empty entry stands for ThisFolder and always comes before any caller-supplied
            // path.
            SearchPaths.Add(String.Empty); // First add mirror path from this DLL.

            if (searchPaths != null)
                SearchPaths.AddRange(searchPaths);
        }


        // Try to resolve a missing assembly.
        private Assembly Resolve(object sender, ResolveEventArgs args)
        {
            AssemblyName assemblyName = new AssemblyName(args.Name);

            // Try to load from known search paths.
            return this.TryLoadAssembly(assemblyName.Name);
        }


        /// <summary>
        /// Try to load assembly from known directories (search paths).
        /// </summary>
        /// <param name="name">Name of assembly without extension.</param>
        /// <returns>The Assembly or null of not found among the known directories.</returns>
        public Assembly TryLoadAssembly(string name)
        {
            // First check that the assembly isn't already loaded into the appdomain - e.g. it was loaded from another location or in another way.
            Assembly loadedAssembly = GetLoadedAssembly(name);
            // Reusing the loaded assembly avoids loading a second copy of the same name from
            // another file.
            if (loadedAssembly != null)
                return loadedAssembly;

            // Only ".dll" files are probed, so an ".exe" dependency is not found here.
            string fileName = name + ".dll";
            return this.TryLoadSearchPaths(fileName);
        }


        /// <summary>
        /// Try to load assembly from known directories (search paths).
        /// </summary>
        /// <param name="fileName">File name of the assembly including extension.</param>
        /// <returns>The Assembly or null of not found among the known directories.</returns>
        public Assembly TryLoadSearchPaths(string fileName)
        {
            foreach (string path in SearchPaths)
            {
                // A failure on one path is swallowed so the remaining paths are still tried.
                try
                {
                    // A file name that exists relative to the current working directory wins on
                    // every iteration, before any search path is used.
                    string filePath = fileName;
                    // If the file does not exist directly, build the path now.
                    // Accepted path types:
                    // 1. File is found directly.
                    // 2. Path is empty. Using Path.Combine with empty string gives errors.
                    // 3. Path is rooted. E.g. C:\Source\...
                    // 4. Path is relative to DLL file, e.g. Plugins, Client or Test.
                    if (!File.Exists(filePath))
                    {
                        if (String.IsNullOrEmpty(path)) // 2.
                            filePath = Path.Combine(ThisFolder, fileName);
                        else
                        {
                            if (Path.IsPathRooted(path))  // 3.
                                filePath = Path.Combine(path, fileName);
                            else // 4.
                            {
                                // E.g. ThisFolder "C:\App", path "Plugins" and file "Foo.dll" give
                                // "C:\App\Plugins\Foo.dll".
                                filePath = Path.Combine(ThisFolder, path);
                                filePath = Path.Combine(filePath, fileName);
                            }
                        }
                    }

                    if (File.Exists(filePath))
                        return Assembly.LoadFrom(filePath);
                }
                catch (Exception ex) { ex.Dump(); } // Note: ignore exceptions when trying to find the right file path.
            }

            // Null tells the runtime this handler could not resolve the name.
            return null;
        }


        /// <summary>
        /// Get a reference to an already loaded assembly.
        /// </summary>
        /// <param name="name">Name of assembly without extension.</param>
        /// <returns>The already loaded Assembly or null.</returns>
        public static Assembly GetLoadedAssembly(string name)
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in assemblies)
            {
                AssemblyName n = assembly.GetName();
                // Case-insensitive match on the simple name; the first loaded assembly with that
                // name is returned, whatever its version.
                if (String.Compare(n.Name, name, true) == 0)
                    return assembly;
            }

            return null;
        }


        #region IDisposable

        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            Dispose(true);
            // Take this object off the finalization queue.
            GC.SuppressFinalize(this);
        }


        // Detaches the resolve handler from the current application domain.
        protected virtual void Dispose(bool isDisposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.m_isDisposed)
            {
                // Note disposing has been done.
                m_isDisposed = true;

                // A new delegate for the same method and instance compares equal, so this removes
                // the handler added in the constructor.
                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(Resolve);
            }
        }

        #endregion
    }
}
