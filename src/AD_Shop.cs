using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the parent of the ad buttons (UIWindowOther with is_ADMediation). A button does what it
/// does without an ad only when its rewarded video was watched to the end.
/// </summary>
public class AD_Shop : Root_Common
{
    public UIManager CS_uiManager;

    UIWindowOtherType Type_request;

    void Awake()
    {
        if (CS_uiManager == null)
            CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
    }

    public void ReQuest_ADVideo(UIWindowOtherType _type)
    {
        Type_request = _type;
        RewardedVideoAd.Request(VideoClosed);
    }

    void VideoClosed(bool is_finished)
    {
        // Without a finished video nothing is granted.
        if (is_finished)
            CS_uiManager.UIWindow_other(Type_request);
    }
}
