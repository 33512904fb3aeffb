// Stand-in for the ConsoliAds ad SDK: a plain ad service with no network and no real ads. It creates
// the game's AM and has it load each placement's ad; AMScene answers a fetch on a later frame (never
// inside the call), and fails it when the stand-in has no ad to fill (hasFill false). A shown ad is
// reported, used up and loaded again; a rewarded video, shown, reports its completion.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum RequestedAdType
{
	InterstitialAd,
	RewardedVideoAd
}

public enum RequestState
{
	Idle,
	Requested,
	Completed,
	Failed
}

public class CAScene
{
}

public class AMScene
{
	readonly Dictionary<RequestedAdType, RequestState> states = new Dictionary<RequestedAdType, RequestState> ();

	public event Action<RequestedAdType, int, CAScene> OnInterstitialFetchCompletedWithNewScene;
	public event Action<RequestedAdType, int, CAScene> OnRewardedFetchCompletedWithNewScene;
	public event Action<RequestedAdType, int> OnInterstitialFetchFailed;
	public event Action<RequestedAdType, int> OnRewardedFetchFailed;

	public RequestState GetSceneState (RequestedAdType adType)
	{
		return states.TryGetValue (adType, out RequestState s) ? s : RequestState.Idle;
	}

	public void LoadAdNetowrkForScene (int sceneIndex, int sceneID, RequestedAdType adType)
	{
		states [adType] = RequestState.Requested;
		Engine.Later (() => {
			bool fill = ConsoliAds.Instance.hasFill;
			states [adType] = fill ? RequestState.Completed : RequestState.Failed;
			bool interstitial = adType == RequestedAdType.InterstitialAd;
			if (fill)
				(interstitial ? OnInterstitialFetchCompletedWithNewScene : OnRewardedFetchCompletedWithNewScene)?.Invoke (adType, sceneIndex, new CAScene ());
			else
				(interstitial ? OnInterstitialFetchFailed : OnRewardedFetchFailed)?.Invoke (adType, sceneIndex);
		});
	}
}

public class ConsoliAds
{
	static ConsoliAds instance;
	// The placements: 0 the interstitial, 1 the video ad, 2 the rewarded video.
	readonly RequestedAdType[] placements = { RequestedAdType.InterstitialAd, RequestedAdType.InterstitialAd, RequestedAdType.RewardedVideoAd };
	readonly Dictionary<int, CAScene> ready = new Dictionary<int, CAScene> ();
	AM am;

	public bool hasFill = true;
	public static event Action<int> onRewardedVideoCompleted;

	public static ConsoliAds Instance {
		get {
			if (instance == null) {
				instance = new ConsoliAds ();
				instance.am = new AM (instance.placements.Length);
				for (int i = 0; i < instance.placements.Length; i++)
					instance.am.LoadAdNetworkForScene (i, i, instance.placements [i]);
			}
			return instance;
		}
	}

	public void ShowBanner (int placement)
	{
		Debug.Log ("Ad: banner at placement " + placement);
	}

	public bool IsRewardedVideoAvailable (int placement)
	{
		return ready.ContainsKey (placement);
	}

	public void ShowAd (int placement)
	{
		if (!ready.Remove (placement)) {
			Debug.Log ("Ad: none ready at placement " + placement);
			return;
		}
		Debug.Log ("Ad: shown at placement " + placement);
		am.LoadAdNetworkForScene (placement, placement, placements [placement]);
		if (placements [placement] == RequestedAdType.RewardedVideoAd)
			onRewardedVideoCompleted?.Invoke (placement);
	}

	public void UpdateSceneFinishedForAM (RequestedAdType adType, int index, CAScene scene)
	{
		ready [index] = scene;
	}

	public void UpdateSceneFaildForAM (RequestedAdType adType, int index)
	{
		ready.Remove (index);
		Debug.Log ("Ad: no fill at placement " + index);
	}
}
