/*
 * Checks the game's scripts by running them against the stub engine and comparing the
 * "class.method(args)" lines that the stub prints for each static Java call. The tests share
 * static settings such as platform, language, the cooldown and the version flag, so each one sets
 * the values it depends on.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// One class, since the scripts keep static state; each test reads what the Java side was sent.
/// </summary>
public class ScriptTests {
	const string activity = "com/dortador/spiderjackfree/SpiderJackActivity";

	/// <summary>
	/// Sends console output to a fresh writer, runs the action and returns everything it printed.
	/// </summary>
	static string JavaCalls(Action action) {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		action();
		// Trim drops the trailing newline, so a call that sends nothing to Java compares equal to
		// "".
		return output.ToString().Trim();
	}

	[Fact]
	public void GetLanguageFollowsTheDeviceOnAndroidOnly() {
		Application.platform = RuntimePlatform.Android;
		Application.systemLanguage = SystemLanguage.Korean;
		Assert.Equal("ko", InternalPlugin.GetLanguage());
		Application.systemLanguage = SystemLanguage.Unknown;
		Assert.Equal("en", InternalPlugin.GetLanguage());
		Application.platform = RuntimePlatform.WindowsPlayer;
		Application.systemLanguage = SystemLanguage.Korean;
		Assert.Equal("en", InternalPlugin.GetLanguage());
	}

	[Fact]
	public void ShowDialogResetStatisticSendsTheDeviceLanguage() {
		Application.platform = RuntimePlatform.Android;
		Application.systemLanguage = SystemLanguage.German;
		// German is expected to arrive on the Java side as "de".
		Assert.Equal(activity + ".ShowDialogResetStatistic(de)", JavaCalls(InternalPlugin.ShowDialogResetStatistic));
	}

	[Fact]
	public void ShowViewShowsAndHidesBanners() {
		Assert.Equal(activity + ".UnityShowAd(1, 2)", JavaCalls(() => BurstlySDK.ShowView(BurstlyZoneId.BannerID2)));
		Assert.Equal(activity + ".UnityShowAd(1, 0)", JavaCalls(() => BurstlySDK.ShowView(BurstlyZoneId.BannerHide)));
		// Each call frees its local references, or the VM's table of 512 fills up.
		for (int i = 0; i < 600; i++) {
			// Each call goes through the stub's counter of 512 live local references, so 600 calls
			// would make the stub throw if each one kept a reference.
			JavaCalls(() => BurstlySDK.ShowView(BurstlyZoneId.BannerHide));
		}
	}

	[Fact]
	public void InterstitialCooldownRunsOutFrameByFrame() {
		BurstlySDK.timeBeforeDisplayAD = 0;
		Assert.Equal(activity + ".UnityShowAd(2, 5)", JavaCalls(() => BurstlySDK.ShowView(BurstlyZoneId.InterstitialID5)));
		BurstlySDK burstly = new BurstlySDK();
		MethodInfo update = typeof(BurstlySDK).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic);
		// Two updates of 50 seconds each (100 in all) must leave interstitials blocked, and a
		// third update (150 in all) must let InterstitialID1 through.
		Time.deltaTime = 50;
		update.Invoke(burstly, null);
		update.Invoke(burstly, null);
		for (int i = 0; i < 600; i++) {
			Assert.Equal("", JavaCalls(() => BurstlySDK.ShowView(BurstlyZoneId.InterstitialID1)));
		}
		update.Invoke(burstly, null);
		Assert.Equal(activity + ".UnityShowAd(2, 1)", JavaCalls(() => BurstlySDK.ShowView(BurstlyZoneId.InterstitialID1)));
	}

	[Fact]
	public void FullVersionDialogAndAdsReachOneActivity() {
		Define.freeVersion = false;
		try {
			string dialog = JavaCalls(InternalPlugin.ShowDialogResetStatistic);
			string ad = JavaCalls(() => BurstlySDK.ShowView(BurstlyZoneId.BannerID1));
			// Taking the text before the last '.' keeps only the Java class that received the
			// call.
			Assert.Equal("com/dortador/spiderjack/SpiderJackActivity", dialog.Substring(0, dialog.LastIndexOf('.')));
			Assert.Equal("com/dortador/spiderjack/SpiderJackActivity", ad.Substring(0, ad.LastIndexOf('.')));
		} finally {
			// Restored in finally because the flag is static and the other tests expect the free
			// version.
			Define.freeVersion = true;
		}
	}
}
