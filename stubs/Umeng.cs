// Stand-in for the Umeng analytics SDK: each call prints what it would report.
using System;
using System.Runtime.CompilerServices;

namespace Umeng
{
	public static class Analytics
	{
		static void Report(string args = "", [CallerMemberName] string call = null)
		{
			Console.WriteLine("analytics: " + call + "(" + args + ")");
		}

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) => Report(appKey + ", " + channelId);

		public static void SetLogEnabled(bool value) => Report(value.ToString());

		public static void Event(string eventId) => Report(eventId);

		public static void onPause() => Report();

		public static void onResume() => Report();

		public static void onKillProcess() => Report();
	}
}
