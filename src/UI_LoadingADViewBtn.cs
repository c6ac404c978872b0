using UnityEngine;

/// <summary>
/// The loading page's ad offer (LoadingPage.UI_loadingADView). A tap marks the offer as taken; the
/// hero's scene load then opens the ad pause once the new scene is in.
/// </summary>
public class UI_LoadingADViewBtn : Root_Common
{
    PlayerControl CS_player;
    UISprite UI_this;

    void Awake()
    {
        if (UI_this == null) { UI_this = GetComponent<UISprite>(); }
    }

    void OnClick()
    {
        // LoadingPage hides the offer on loads to the title.
        if (!UI_this.enabled)
            return;

        if (CS_player == null)
            CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();
        CS_player.LoadingADViewClick = true;
    }
}
