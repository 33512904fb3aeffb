/*
 * Drives missions and the level screen through typed commands to check the paths that pay with a
 * rewarded video: the extra-time dialog, the skip-level button, and rewarded-video requests made
 * back to back.
 */
using UnityEngine;
using Xunit;

public class AdTests
{
	[Fact]
	public void AtTwentySecondsTheDialogOffersExtraTime ()
	{
		foreach (string answer in new[] { "Watch", "No" }) {
			var game = Play.Mission (0);
			// 21.5 less the 1.5 s wait gives 20 seconds left, where the dialog must be up with
			// time stopped.
			game.timeLeft = 21.5f;
			Play.Type ("wait 1.5");
			Assert.True (game.needTimeDialog.activeSelf);
			Assert.Equal (0, Time.timeScale);
			Play.Type ("tap " + answer);
			Assert.InRange (game.timeLeft, answer == "Watch" ? 80f : 18.9f, answer == "Watch" ? 81f : 19f);
			Assert.False (game.needTimeDialog.activeSelf);
			Assert.Equal (1, Time.timeScale);
		}
	}

	[Fact]
	public void SkipLevelWatchesTheVideoAndUnlocksTheNextLevel ()
	{
		Play.Start (3, "SelectedLevel", 1);
		Play.Type ("tap SkipLevel");
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockLevel2"));
		Assert.True (Play.Get<LevelManager> ().LevelButtons [2].interactable);
		Play.Mission (0).timeLeft = 1;
		// With one second left, the two-second wait runs out the clock before SkipLevel is tapped;
		// that tap unlocks level 1 and loads scene 3.
		Play.Type ("wait 2", "tap SkipLevel");
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockLevel1"));
		Assert.Equal (3, Engine.loadedScene);
	}

	[Fact]
	public void AdManagerFetchesFromIdleOnlyAndHandsTheAnswerOn ()
	{
		Play.Start (9);
		Play.log.GetStringBuilder ().Clear ();
		var am = new AM (4);
		am.LoadAdNetworkForScene (3, 3, RequestedAdType.RewardedVideoAd);
		// A second request before any step gives no second completion, so after one step the count
		// is 1.
		am.LoadAdNetworkForScene (3, 3, RequestedAdType.RewardedVideoAd);
		Assert.False (ConsoliAds.Instance.IsRewardedVideoAvailable (3));
		Engine.Step (0.1f);
		Assert.True (ConsoliAds.Instance.IsRewardedVideoAvailable (3));
		Assert.Equal (1, Play.Count ("OnFetchCompletedWithNewScene"));
		am.LoadAdNetworkForScene (3, 3, RequestedAdType.RewardedVideoAd);
		Engine.Step (0.1f);
		Assert.Equal (2, Play.Count ("OnFetchCompletedWithNewScene"));
		ConsoliAds.Instance.hasFill = false;
		am.LoadAdNetworkForScene (3, 3, RequestedAdType.RewardedVideoAd);
		Engine.Step (0.1f);
		Assert.False (ConsoliAds.Instance.IsRewardedVideoAvailable (3));
		ConsoliAds.Instance.hasFill = true;
	}
}
