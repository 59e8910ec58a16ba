using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part and makes the calls that the game's other scripts would make.
/// Arguments: a SystemLanguage name, then BurstlyZoneId names.
/// </summary>
class Program {
	static void Main(string[] args) {
		Application.platform = RuntimePlatform.Android;
		Application.systemLanguage = Enum.Parse<SystemLanguage>(args[0]);
		Console.WriteLine("language: " + InternalPlugin.GetLanguage());
		InternalPlugin.ShowDialogResetStatistic();
		for (int i = 1; i < args.Length; i++) {
			BurstlySDK.ShowView(Enum.Parse<BurstlyZoneId>(args[i]));
		}
	}
}
