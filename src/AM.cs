/*
 * Keeps one AMScene per scene slot, all created up front, and starts ad loads for them.
 * LoadAdNetworkForScene picks the slot by index, reads its request state for the requested ad
 * type, asks it to load, and on the first load wires its completion and failure events to
 * ConsoliAds.Instance.
 */
using UnityEngine;
public class AM
{     
    /// <summary>
    /// Sized once in the constructor with every slot filled, so valid indices run from 0 to size-1.
    /// </summary>
    AMScene[] sceneList;

    public AM(int size)
    {                
        sceneList = new AMScene[size];
        for (int i = 0; i < size; i++)
        {
            sceneList[i]=new AMScene();
        }
    }

    public void LoadAdNetworkForScene(int sceneIndex, int sceneID, RequestedAdType requestedAdType)
    {
        // An index outside 0 to size-1 throws IndexOutOfRangeException before any state is read.
        AMScene tempAMScene = sceneList[sceneIndex];
        RequestState state = tempAMScene.GetSceneState(requestedAdType);

        // A new load starts only from Completed, Failed or Idle; any other state falls through the
        // switch and nothing is requested. The handlers are added on the first load (Idle) only.
        switch (state)
        {
            case RequestState.Completed:
            case RequestState.Failed:
            case RequestState.Idle:
                {
                    if (requestedAdType == RequestedAdType.InterstitialAd)
                    {
                        tempAMScene.LoadAdNetowrkForScene(sceneIndex, sceneID, requestedAdType);
                        // The load is issued before this check, so a reload after Completed or
                        // Failed reuses the handlers from the Idle load; subscribing again would
                        // stack duplicates and report each result more than once.
                        if (state != RequestState.Idle)
                            break;
                        // Logs, then passes the ad type, scene index and new scene on to
                        // ConsoliAds.
                        tempAMScene.OnInterstitialFetchCompletedWithNewScene += (RequestedAdType adtype, int index, CAScene NewScene) =>
                        {
                            Debug.Log("AMNetworkResponseInterface OnFetchCompletedWithNewScene");
                            ConsoliAds.Instance.UpdateSceneFinishedForAM(adtype, index, NewScene);
                        };

                        tempAMScene.OnInterstitialFetchFailed += ConsoliAds.Instance.UpdateSceneFaildForAM;
                    }
                    else
                    {
                        tempAMScene.LoadAdNetowrkForScene(sceneIndex, sceneID, requestedAdType);
                        if (state != RequestState.Idle)
                            break;
                        tempAMScene.OnRewardedFetchCompletedWithNewScene += (RequestedAdType adtype, int index, CAScene NewScene) =>
                        {
                            Debug.Log("AMNetworkResponseInterface OnFetchCompletedWithNewScene");
                            ConsoliAds.Instance.UpdateSceneFinishedForAM(adtype, index, NewScene);
                        };

                        tempAMScene.OnRewardedFetchFailed += ConsoliAds.Instance.UpdateSceneFaildForAM;
                    }   
                    break;
                }
        }                                                
    }  
}
