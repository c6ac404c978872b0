/*
 * Button in the jewel shop that forwards clicks to a JewelShopManager, found in Awake on its
 * parent, grandparent or great-grandparent. A Btn_Buy button plays the click sound and asks the
 * manager to buy; any other type only selects that entry, without a sound.
 */
using UnityEngine;

public class JewelShopBtn : Root_Common
{
    JewelShopManager CS_jewelManager;
    SoundManger CS_soundManager;

	void Awake () 
	{
        // The search stops at the first ancestor that has the manager, so buttons may sit one to
        // three levels below it.
        if (this.CS_jewelManager == null)
        {
            this.CS_jewelManager = base.transform.parent.GetComponent<JewelShopManager>();
        }
        if (this.CS_jewelManager == null)
        {
            this.CS_jewelManager = base.transform.parent.parent.GetComponent<JewelShopManager>();
        }
        if (this.CS_jewelManager == null)
        {
            this.CS_jewelManager = base.transform.parent.parent.parent.GetComponent<JewelShopManager>();
        }
	}

    public JewelShopMenu This_MenuType = JewelShopMenu.Btn_Buy;

    void OnClick()
    {
        switch (This_MenuType)
        {
            case JewelShopMenu.Btn_Buy:
                {
                    if (this.CS_soundManager == null)
                    {
                        this.CS_soundManager = GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>();
                    }
                    this.CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);

                    this.CS_jewelManager.JewelShop_Buy();
                } break;
            default:
                {
                    this.CS_jewelManager.JewelShop_SelectItem(This_MenuType);
                } break;
        }
    }
}
