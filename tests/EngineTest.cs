using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: the engine's state and the game's shared values start afresh, and the
/// services forget the listeners of earlier tests' scenes.
/// </summary>
public abstract class EngineTest {
	static object[] startValues;

	protected EngineTest() {
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs");
		Host.Reset();
		Host.SetScreen(800, 480);
		FieldInfo[] shared = typeof(GameConstants).GetFields(BindingFlags.Static | BindingFlags.Public);
		// Taken once, on the first run with no saved PlayerPrefs.
		startValues = startValues ?? shared.Select(f => f.GetValue(null)).ToArray();
		for (int i = 0; i < shared.Length; i++) {
			shared[i].SetValue(null, startValues[i]);
		}
		Assembly services = typeof(ConsoliAds).Assembly;
		foreach (FieldInfo f in services.GetTypes().Where(t => t.Namespace != "UnityEngine").SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))) {
			if (typeof(Delegate).IsAssignableFrom(f.FieldType)) {
				f.SetValue(null, null);
			}
		}
		Prime31.GoogleIAB.ResetOwnedPurchases();
	}

	/// <summary>A new active object, under parent when one is given.</summary>
	protected static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.SetParent(parent.transform, false);
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
}
