using System.Reflection;
using System.Resources;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("Dravidor.Windows")]
[assembly: AssemblyDescription("Windows Base")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Dravidor.Dravidor")]
[assembly: AssemblyProduct("Dravidor.Windows")]
[assembly: AssemblyCopyright("Copyright © Dravidor 2013")]
[assembly: AssemblyTrademark("Dravidor.Windows")]
[assembly: AssemblyCulture("")]

// Version information for an assembly consists of the following four values:
//
// Major Version
// Minor Version
// Build Number
// Revision
//
[assembly: AssemblyVersion("8.3.0.0")]
[assembly: AssemblyInformationalVersion("9.0.0.0")]

[assembly: NeutralResourcesLanguage("en-US")]
