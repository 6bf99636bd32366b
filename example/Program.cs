// The host's part: starts the menu scene, clicks the buttons named on the command line in turn and
// prints what each click shows. PlayerPrefs persist in example.prefs between runs.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Host.PrefsFile = "example.prefs";
		MenuScene.Build();
		Host.Run(0.5f);
		Report("start");
		foreach (string name in args) {
			int opened = Host.OpenedURLs.Count;
			if (GameObject.Find(name) == null) {
				Console.WriteLine("no active button named " + name);
				continue;
			}
			MenuScene.Click(name);
			Report(name);
			foreach (string url in Host.OpenedURLs.Skip(opened)) {
				Console.WriteLine("  opened: " + url);
			}
		}
		Host.Quit();
	}

	static void Report(string step) {
		SceneSwitcher switcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		GameObject[] screens = { switcher.MainMenuScene, switcher.LevelSelectionScene, switcher.WeaponSelectionScene, switcher.MoreScene };
		GameObject screen = screens.FirstOrDefault(s => s.activeSelf);
		Console.WriteLine("[" + step + "] screen: " + (screen == null ? "none" : screen.name) + ", cash: " + GameObject.Find("text_total_cash").GetComponent<TextMesh>().text + ", rank: " + GameObject.Find("text_total_rank").GetComponent<TextMesh>().text);
	}
}
