/*
 * Trigger zone for an NPC: a collider tagged Player_ entering opens the UIManager window for
 * Menus, and leaving closes it; UIManager is looked up in Start.
 */
using UnityEngine;

public class NPC_Menu : Root_Common
{
    public NPC_Menus Menus;
    UIManager CS_uiManager;

    void Start()
    {
        if (this.CS_uiManager == null)
        {
            this.CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player_"))
        {
            this.CS_uiManager.UINPCWindow(Menus, true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player_"))
        {
            this.CS_uiManager.UINPCWindow(Menus, false);
        }
    }
}
