using System;
using UnityEngine;

/// <summary>
/// Button methods that show the rewarded video, for extra time or for clearing the level, and raise
/// the matching static event when the video completes.
/// </summary>
public class RewardedVideoHelper : MonoBehaviour
{
	public static int rewardedVideoAd = 2;
	public static event Action onRewardExtraTime;
	public static event Action onClearLevel;
	Action reward;

	void OnEnable ()
	{
		ConsoliAds.onRewardedVideoCompleted += VideoCompleted;
	}

	void OnDisable ()
	{
		ConsoliAds.onRewardedVideoCompleted -= VideoCompleted;
	}

	public void WatchForExtraTime ()
	{
		reward = onRewardExtraTime;
		ConsoliAds.Instance.ShowAd (rewardedVideoAd);
	}

	public void WatchForClearLevel ()
	{
		reward = onClearLevel;
		ConsoliAds.Instance.ShowAd (rewardedVideoAd);
	}

	void VideoCompleted (int placement)
	{
		Action r = reward;
		reward = null;
		r?.Invoke ();
	}
}
