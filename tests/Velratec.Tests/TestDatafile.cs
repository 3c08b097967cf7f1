using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Method)]
	sealed class ModuleInitializerAttribute : Attribute { }
}

namespace TomShane.Velratec.Tests
{
	static class TestDatafile
	{
		// the program's classes read their data through Context, which opens only on an initialized data file:
		// every test run starts on a fresh one in a temporary folder
		[ModuleInitializer]
		internal static void Open()
		{
			Datafile.Initialize(Path.Combine(Path.GetTempPath(), "velratec-tests-" + Guid.NewGuid().ToString("N"), Datafile.FileName));
		}
	}
}
