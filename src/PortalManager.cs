using UnityEngine;
using System.Collections;

/// <summary>
/// The portal home: the gauge (UIManager.UI_portal) fills over f_portalTime and then the hero goes
/// to Town. Until the last f_invincibleTime of the charge, Portal_Cancle stops it.
/// </summary>
public class PortalManager : Root_Common
{
    public float f_portalTime = 3f;
    public float f_invincibleTime = 0.5f;

    UIManager CS_uiManager;
    PlayerControl CS_player;

    bool is_charge;
    bool is_invincible;

    public bool Invincible
    {
        get { return is_invincible; }
    }

    public void PortalGuageState(bool is_state)
    {
        // Looked up at first use: at boot the HUD and the hero are made after this object.
        if (CS_uiManager == null)
            CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        if (CS_player == null)
            CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();

        StopAllCoroutines();
        is_charge = is_state;
        is_invincible = false;

        CS_uiManager.UI_portal.fillAmount = 0f;
        CS_uiManager.UI_portal.gameObject.SetActive(is_charge);

        if (is_charge)
            StartCoroutine(PortalCharge());
    }

    public void Portal_Cancle()
    {
        // A move or a hit reaches here with or without a charge running.
        if (is_charge)
            PortalGuageState(false);
    }

    IEnumerator PortalCharge()
    {
        float _f_time = 0f;

        while (_f_time < f_portalTime)
        {
            yield return null;
            _f_time += Time.deltaTime;

            CS_uiManager.UI_portal.fillAmount = Mathf.Clamp01(_f_time / f_portalTime);
            if (_f_time >= f_portalTime - f_invincibleTime)
                is_invincible = true;
        }

        is_charge = false;
        is_invincible = false;
        CS_uiManager.UI_portal.gameObject.SetActive(false);
        CS_player.MoveScene(SceneType.Home_Town, false);
    }
}
