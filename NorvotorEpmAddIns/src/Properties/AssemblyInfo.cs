using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Norvotor.Epm.Addins")]
[assembly: AssemblyDescription("NORVOTOR EPM add-in for Microsoft Project")]
[assembly: AssemblyProduct("NORVOTOR EPM")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: ComVisible(false)]
[assembly: InternalsVisibleTo("Norvotor.Epm.Addins.Tests")]
