using UnityEngine;
using System.Collections;

/// <summary>
/// Asks the ad network for a rewarded video in the pause screen's ad flows (revival by ad, the
/// loading page's ad offer) and starts UIManager's result coroutine. UIManager keeps this object
/// inactive outside those flows.
/// </summary>
public class ADMediationManager : Root_Common
{
    public UIManager CS_uiManager;

    bool is_revival;

    public void LoadVideo_Revival()
    {
        is_revival = true;
        StartCoroutine(LoadVideo());
    }

    public void LoadingADView()
    {
        is_revival = false;
        StartCoroutine(LoadVideo());
    }

    IEnumerator LoadVideo()
    {
        if (CS_uiManager == null)
            CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();

        // UIManager starts its Searching loop right after this call; the video is asked for a
        // frame later so that the result ends that loop instead of coming before it.
        yield return null;

        RewardedVideoAd.Request(VideoClosed);
    }

    void VideoClosed(bool is_finished)
    {
        // The results run on UIManager, because they switch this object off when they end.
        if (is_revival)
        {
            if (is_finished)
                CS_uiManager.StartCoroutine(CS_uiManager.REvival_AD_Call());
            else
                CS_uiManager.StartCoroutine(CS_uiManager.Revival_AD_NotAD());
        }
        else
        {
            if (is_finished)
                CS_uiManager.StartCoroutine(CS_uiManager.LoadingADView_Success());
            else
                CS_uiManager.StartCoroutine(CS_uiManager.LoadingADView_Fail());
        }
    }
}
