using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using Bricscad.Runtime;
using Microsoft.Win32;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace RalnoVel.TelriRex.AutoCADLoader
{
  /// <summary>
  /// Results come from the CAD host when it is running, else from the registry search path of the
  /// current profile.
  /// </summary>
  public static class BrxFileFinder
  {
    /// <summary>
    ///   Looks in registry for CurVer variable, ie current AutoCAD version
    /// </summary>
    public const string CURVER = "CURVER";
    /// <summary>
    ///   Looks in registry for CurProfile variable, ie current profile
    /// </summary>
    public const string CURPROFILE = "CurProfile";
    /// <summary>
    ///   Profiles path
    /// </summary>
    public const string PROFILES = "Profiles";
    /// <summary>
    ///   The profile is stored under key Config
    /// </summary>
    public const string CONFIG = "Config";
    /// <summary>
    ///   The search path is stored under key SRCHPATH
    /// </summary>
    public const string SRCHPATH = "SRCHPATH";

    /// <summary>
    /// Find file 
    /// if AutoCAD is loaded then use AutoCADs FindFile method
    /// else use FindFileUsingRegistry
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string FindFile(string name)
    {
      string rv = string.Empty;

      // Exceptions from the host or the registry are swallowed, so callers receive an empty string
      // rather than an error and must treat empty as "not found".
      try
      {
        var hostAppServices = HostApplicationServices.Current;

        if (hostAppServices != null)
        {
          rv = hostAppServices.FindFile(
            name
            , HostApplicationServices.WorkingDatabase
            , FindFileHint.Default
          );

          Debug.WriteLine("FindFile : " + name + " = " + rv);
        }
        else
        {
          rv = FindFileUsingRegistry(name);
          Debug.WriteLine("FindFileUsingRegistry : " + name + " = " + rv);
        }
      }
      catch (System.Exception)
      {
        // maybe the functions are not available yet
      }

      return rv;
    }

    public static string FindFileUsingRegistry(string name)
    {
      // Get the search path from the registry
      string[] SearchPaths = SearchPathList;

      if (SearchPaths == null)
        return string.Empty;

      // Folders are tried in the order they appear in SRCHPATH, so an earlier folder wins over a
      // later one holding the same file name.
      foreach (var SearchPath in SearchPaths)
      {
        // Entries that are blank or name a folder that no longer exists are skipped, so a stale
        // SRCHPATH entry does not stop the search.
        if (string.IsNullOrWhiteSpace(SearchPath) || !System.IO.Directory.Exists(SearchPath))
          continue;

        // The name is used as a search pattern, so wildcards in it match several files; only the
        // top folder is searched, and the first match returned depends on the file system order.
        string[] Files = System.IO.Directory.GetFiles(SearchPath, name);

        if (Files != null)
        {
          if (Files.Length > 0)
            return Files[0];
        }
      }
      return string.Empty;
    }

    /// <summary>
    ///   The path to where the registry variable are stored
    /// </summary>
    public static string RootKeyPath
    {
      get
      {
        //
        // Use the various registry variables to derive the
        // search path for AutoCAD
        //         
        ////HKEY_CURRENT_USER\Software\Bricsys\BricsCAD\V20x64\CurrentProfile
        ////HKEY_CURRENT_USER\Software\Bricsys\BricsCAD\V20x64\en-US\Profiles

        string ver = "20";

        // A 32-bit process gets no suffix, giving "V20" instead of "V20x64", so the key read
        // depends on the process bitness.
        string bits = (Environment.Is64BitProcess ? "x64" : "");

        var versionPart = string.Format("V{0}{1}", ver, bits);
        var RootKeyPath = string.Format($@"Software\Bricsys\BricsCAD\{versionPart}");

        return RootKeyPath;
      }

    }

    /// <summary>
    ///   Returns the path to id to the current language 
    /// </summary>
    public static string CurrentLanguageKeyPath
    {
      get
      {
        var RootPath = RootKeyPath;

        if (RootPath == null)
          return null;

        // Each step returns null when a key or value is absent, and the callers pass that null on,
        // so FindFileUsingRegistry returns an empty string for a missing profile.
        using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(RootPath))
        {
          if (rk == null)
            return null;

          object curVer = rk.GetValue(CURVER);
          if (curVer == null)
            return null;

          // CURVER holds the name of the language subkey, e.g. "en-US", giving
          // Software\Bricsys\BricsCAD\V20x64\en-US.
          var CurrentLanguageKeyPath = Path.Combine(RootPath, curVer.ToString());
          return CurrentLanguageKeyPath;
        }
      }
    }

    /// <summary>
    /// Returns the path to the current profile key
    /// </summary>
    public static string CurrentProfileKeyPath
    {
      get
      {
        var LanguagePath = CurrentLanguageKeyPath;
        if (LanguagePath == null)
          return null;

        var LanguageProfilesPath = Path.Combine(LanguagePath, PROFILES);

        using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(LanguageProfilesPath))
        {
          if (rk == null)
            return null;

          object curProf = rk.GetValue(CURPROFILE);
          if (curProf == null)
            return null;

          var CurrentProfileKeyPath = Path.Combine(
            LanguageProfilesPath
            , curProf.ToString()
          );

          return CurrentProfileKeyPath;
        }
      }
    }

    /// <summary>
    ///   Returns the search path from the registry
    /// </summary>
    public static string SearchPathText
    {
      get
      {
        var ProfilePath = CurrentProfileKeyPath;
        if (ProfilePath == null)
          return null;

        var ConfigPath = Path.Combine(ProfilePath, CONFIG);

        using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(ConfigPath))
        {
          if (rk == null)
            return null;

          var SrchPath = rk.GetValue(SRCHPATH);
          if (SrchPath == null)
            return null;

          return SrchPath.ToString();
        }
      }
    }

    public static string[] SearchPathList
    {
      get
      {
        var SearchPath = SearchPathText;

        if (SearchPath == null)
          return null;

        // Splitting on ';' keeps empty entries, e.g. "C:\a;;C:\b;" gives four items, two empty;
        // the search loop skips those.
        return SearchPath.Split(";".ToCharArray());
      }
    }
  }

}
