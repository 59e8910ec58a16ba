using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part and makes the calls that the game's other scripts would make.
/// Arguments: a SystemLanguage name, then BurstlyZoneId names and numbers of seconds that pass.
/// </summary>
class Program {
	static void Main(string[] args) {
		Application.platform = RuntimePlatform.Android;
		Application.systemLanguage = Enum.Parse<SystemLanguage>(args[0]);
		Console.WriteLine("language: " + InternalPlugin.GetLanguage());
		InternalPlugin.ShowDialogResetStatistic();

		// As the engine does, one BurstlySDK instance gets its Update called every frame.
		BurstlySDK burstly = new BurstlySDK();
		MethodInfo update = burstly.GetType().GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic);
		for (int i = 1; i < args.Length; i++) {
			float seconds;
			if (float.TryParse(args[i], out seconds)) {
				Time.deltaTime = seconds;
				update.Invoke(burstly, null);
			} else {
				BurstlySDK.ShowView(Enum.Parse<BurstlyZoneId>(args[i]));
			}
		}
	}
}
