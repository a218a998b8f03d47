using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BRATEVEL.Assembly;

[assembly: AssemblyTitle("LW_Client300")]
[assembly: AssemblyDescription("Thunderstorm detector client")]
[assembly: AssemblyCompany("BRATEVEL")]
[assembly: AssemblyProduct("LW_Client300")]
[assembly: AssemblyCopyright("Copyright © BRATEVEL")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("3.0.0.0")]
[assembly: AssemblyFileVersion("3.0.0.0")]
[assembly: AssemblyPartNumber("LWC300")]
[assembly: AssemblyAppBuildDate("2026-08-01")]
[assembly: InternalsVisibleTo("LW_Client300.Tests")]
