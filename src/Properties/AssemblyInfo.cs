using System.Reflection;
using OpenNOSClient;

[assembly: AssemblyVersion(VersionInfo.AssemblyVersion)]
[assembly: AssemblyFileVersion(VersionInfo.AssemblyFileVersion)]
[assembly: AssemblyCopyright(VersionInfo.AssemblyCopyright)]
