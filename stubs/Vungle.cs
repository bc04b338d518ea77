// Stand-in for the Vungle video ad plug-in, not the ad service: playAd prints the video and, when it
// ends, raises VungleManager.OnAdFinishedEvent.
using System;
using UnityEngine;

public class AdFinishedEventArgs
{
}

public static class VungleManager
{
	public static event Action<AdFinishedEventArgs> OnAdFinishedEvent;

	internal static void AdFinished(AdFinishedEventArgs args)
	{
		if (OnAdFinishedEvent != null)
			OnAdFinishedEvent(args);
	}
}

public static class Vungle
{
	public static void init(string androidAppId, string iosAppId) { Debug.Log("ads: video ads ready"); }

	public static void playAd(bool incentivized, string user, int orientation)
	{
		Debug.Log("ads: video ad plays to its end");
		VungleManager.AdFinished(new AdFinishedEventArgs());
	}
}
