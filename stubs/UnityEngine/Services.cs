// Stand-ins for Unity Ads and Unity Analytics (not their code): services that are not here. Each
// call writes a line to standard output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isSupported => true;
		public static bool isInitialized { get; private set; }
		public static bool isShowing => false;

		public static void Initialize(string appId)
		{
			Console.WriteLine("[ads] initialize " + appId);
			isInitialized = true;
		}

		public static bool IsReady(string zoneId) => isInitialized;

		/// <summary>No video service: the show is written out and reported finished.</summary>
		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("[ads] show " + zoneId);
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}

		internal static void Reset() => isInitialized = false;
	}
}

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void StartSDK(string appId) => Console.WriteLine("[analytics] start " + appId);

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
			Console.WriteLine("[analytics] " + customEventName + " " + string.Join(", ", eventData.Select(e => e.Key + "=" + e.Value)));
	}
}
