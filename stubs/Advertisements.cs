// Stand-in for the Unity Ads service: no ad is fetched. A shown video is printed and reported as
// watched to the end, or with the result that a test sets.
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
		public static bool isInitialized;
		/// <summary>What the next video reports.</summary>
		public static ShowResult result = ShowResult.Finished;

		public static void Initialize(string gameId)
		{
			isInitialized = true;
			Console.WriteLine("ads initialised: " + gameId);
		}

		public static bool IsReady(string placement) => isInitialized;

		public static void Show(string placement, ShowOptions options)
		{
			Console.WriteLine("video: " + placement);
			options.resultCallback(result);
		}
	}
}
