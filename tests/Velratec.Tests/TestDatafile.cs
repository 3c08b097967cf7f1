using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// The compiler finds this attribute by its full name, so declaring it here lets Open run as a
	/// module initializer: once, before any other code of this assembly, and so before any test.
	/// </summary>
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
			// A new folder name per run means no two runs share a data file.
			Datafile.Initialize(Path.Combine(Path.GetTempPath(), "velratec-tests-" + Guid.NewGuid().ToString("N"), Datafile.FileName));
			// Mono's web client leaves a timer of a connection's idle time (100 s) behind each request to the weather stand-in.
			// When one fires as xunit unloads the tests' domain, the unload can abort Mono's timer thread while it sorts its
			// timers; the abort comes out as an InvalidOperationException and the run hangs (seen in CI). With a second's idle
			// time those timers end long before the last test does.
			ServicePointManager.MaxServicePointIdleTime = 1000;
		}
	}
}
