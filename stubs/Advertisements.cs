// Stand-in for the ad service (UnityEngine.Advertisements): no ad is fetched or shown, a line is printed
// instead. How the player ends the next video is set by the host (Advertisement.nextResult).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool ready, test;

		/// <summary>How the next video ends; it goes back to Finished once a video has used it.</summary>
		public static ShowResult nextResult = ShowResult.Finished;

		public static void Initialize(string gameId, bool testMode = false)
		{
			ready = true;
			test = testMode;
			Console.WriteLine("ads ready" + (testMode ? " in test mode" : ""));
		}

		public static void Show() => Console.WriteLine(ready ? "ad: " + (test ? "test " : "") + "interstitial shown" : "ad: none, not initialised");

		public static void Show(string placementId, ShowOptions options)
		{
			var result = ShowResult.Failed;
			if (ready)
			{
				Console.WriteLine("ad: video " + placementId + " shown, " + nextResult);
				result = nextResult;
				nextResult = ShowResult.Finished;
			}
			options.resultCallback(result);
		}

		internal static void Reset()
		{
			ready = false;
			nextResult = ShowResult.Finished;
		}
	}
}
