using System;
using System.IO;
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh world with clean prefs in a file of its own.</summary>
public abstract class Scene
{
	protected Scene (string sceneName = "Scene")
	{
		Host.Reset(sceneName);
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "sniper-tests", Guid.NewGuid() + ".json");
		PlayerPrefs.DeleteAll();
		AnalyticsEvent.Sent.Clear();
	}
}
