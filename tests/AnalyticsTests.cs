/*
 * Presses Push in the Entry menu and expects PushDemo to load with only UmengLifeCycle kept, which
 * then reports pause, resume and quit as onPause, onResume and onKillProcess.
 */
using UnityEngine;
using Xunit;

public class AnalyticsTests
{
	[Fact]
	public void AnalyticsHearsTheAppAcrossTheScenesOfTheDemoMenu()
	{
		string output = Scene.Output(() =>
		{
			Scene.Start();
			new GameObject("Entry").AddComponent<Entry>();
			GUI.pressed = "Push";
			Host.Frame();
			GUI.pressed = null;
			Host.Broadcast("OnApplicationPause", true);
			Host.Broadcast("OnApplicationPause", false);
			Host.Broadcast("OnApplicationQuit");
		});
		// GUI.shown still holds the labels drawn in the one frame that ran.
		Assert.Equal(new[] { "AnalyticsEntry", "Push", "Social" }, GUI.shown);
		Assert.Equal(new[] { "UmengLifeCycle" }, GameObject.all.ConvertAll(go => go.name));
		Assert.Contains("analytics: StartWithAppKeyAndChannelId(YOUR_UMENG_APP_KEY, umeng)", output);
		Assert.EndsWith("load level: PushDemo\nanalytics: onPause()\nanalytics: onResume()\nanalytics: onKillProcess()\n".ReplaceLineEndings(), output);
	}
}
