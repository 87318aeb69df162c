// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no video is to be had here, so no
// video is ever ready.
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
		public static bool IsReady () => false;

		public static void Show (string placementId, ShowOptions options)
		{
			Console.WriteLine ("No video ad to show");
			options?.resultCallback?.Invoke (ShowResult.Failed);
		}
	}
}
