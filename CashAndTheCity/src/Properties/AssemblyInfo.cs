using System.Reflection;
using System.Runtime.InteropServices;

// The application object, the About box and the update check read these attributes; the update
// check compares AssemblyVersion with the version in the PAD file.
[assembly: AssemblyTitle("Cash and the City")]
[assembly: AssemblyDescription("Cash flow planner")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("The Cash and the City authors")]
[assembly: AssemblyProduct("Cash and the City")]
[assembly: AssemblyCopyright("Copyright © The Cash and the City authors")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
