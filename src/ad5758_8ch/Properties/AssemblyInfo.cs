using System.Reflection;

[assembly: AssemblyTitle("ad5758_8ch")]
[assembly: AssemblyVersion("1.0.0.0")]
