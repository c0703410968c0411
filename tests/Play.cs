using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Launches the game through the host with a fresh settings file, as a first start on a new phone.
public static class Play
{
	public static HostGame Launch()
	{
		UnityEngine.EngineLoop.Quiet = true;
		string prefs = Path.Combine(Path.GetTempPath(), "fhc-test-" + Guid.NewGuid().ToString("N") + ".prefs");
		return new HostGame(prefs);
	}
}
