using System.Reflection;
using System.Runtime.CompilerServices;
using BRATEVEL.Assembly;

[assembly: AssemblyCompany("BRATEVEL")]
[assembly: AssemblyProduct("LW_Client300")]
[assembly: AssemblyCopyright("Copyright © BRATEVEL")]
[assembly: AssemblyVersion("3.0.0.0")]
[assembly: AssemblyFileVersion("3.0.0.0")]
[assembly: AssemblyPartNumber("LWC300")]
[assembly: AssemblyAppBuildDate("2026-08-01")]
[assembly: InternalsVisibleTo("LW_Client300.Tests")]
