/*
 * Jewel shop window. JewelShopBtn buttons call JewelShop_SelectItem to store the chosen entry and
 * move a highlight onto it. The buy button calls JewelShop_Buy, which either starts an in-app
 * purchase for a jewel pack or spends UIManager.CharAbillity_Jewel on gold, a skill point or one
 * of three one-time unlocks. Owned unlocks are tinted gray and rechecked each time the window is
 * enabled, and a short message shows when jewels run short.
 */
using UnityEngine;
using System.Collections;

public class JewelShopManager : Root_Common
{
    public GameObject[] GObj_jewelShopList;
    public UISprite UI_selectImage;
    public UISprite[] UI_notBuyItems;

    public JewelShopMenu Cur_SelectMenu = JewelShopMenu.Btn_Buy;

    UIManager CS_uiManager;
    /// <summary>
    /// Static value read and written through ConsumableManager_Jewel; nothing else in this class
    /// uses it.
    /// </summary>
    public static int i_InAppJewel;

    public GameObject Gobj_notEnoughJewel;

    void Awake()
    {
        if(this.CS_uiManager == null)
        {
            this.CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        }
        // Billing is initialised here, before any purchase call from JewelShop_Buy.
        GameBillingManagerExample.init();
    }

    public static int ConsumableManager_Jewel
    {
        get
        {
            return i_InAppJewel;
        }
        set
        {
            i_InAppJewel = value;
        }
    }

    /// <summary>
    /// Static, so jewels can be credited without a shop instance; the balance always changes, and
    /// the display is refreshed only when an object tagged UIManager exists.
    /// </summary>
    public static void AddJewel(int i_value)
    {
        UIManager.CharAbillity_Jewel += i_value;
        GameObject uiGobj = GameObject.FindWithTag("UIManager");
        if(uiGobj != null)
        {
            uiGobj.GetComponent<UIManager>().Jewel_View();
        }
    }

    /// <summary>
    /// Each opening hides the selection highlight and the not-enough message, then re-tints the
    /// one-time items from the UIManager flags.
    /// </summary>
    void OnEnable()
    {
        if(this.UI_selectImage.enabled)
        {
            this.UI_selectImage.enabled = false;
        }
        if(Gobj_notEnoughJewel != null && Gobj_notEnoughJewel.activeSelf)
        {
            Gobj_notEnoughJewel.SetActive(false);
        }

        Init_notUseItemList_Check();
    }

    /// <summary>
    /// Used as the index into UI_notBuyItems, so that array must be filled in this order.
    /// </summary>
    public enum UI_NotBuyItems
    {
        Bag = 0,
        GoldDouble,
        DungeonKey,
    }

    void Init_notUseItemList_Check()
    {
        // A flag of 1 means the item is already owned and its entry is grayed; any other value
        // restores white.
        if (CS_uiManager.CharAbillity_AddBag == 1)
        {
            UI_notBuyItems[(int)UI_NotBuyItems.Bag].color = Color.gray;
        }
        else
        {
            UI_notBuyItems[(int)UI_NotBuyItems.Bag].color = Color.white;
        }

        if (CS_uiManager.CharAbillity_GoldDouble == 1)
        {
            UI_notBuyItems[(int)UI_NotBuyItems.GoldDouble].color = Color.gray;
        }
        else
        {
            UI_notBuyItems[(int)UI_NotBuyItems.GoldDouble].color = Color.white;
        }

        if (CS_uiManager.CharAbillity_DungeonKey == 1)
        {
            UI_notBuyItems[(int)UI_NotBuyItems.DungeonKey].color = Color.gray;
        }
        else
        {
            UI_notBuyItems[(int)UI_NotBuyItems.DungeonKey].color = Color.white;
        }
    }


    public void JewelShop_SelectItem(JewelShopMenu _selectType)
    {
        this.Cur_SelectMenu = _selectType;

        // The highlight moves to the list entry at the enum's integer value, so GObj_jewelShopList
        // must be ordered to match JewelShopMenu.
        this.UI_selectImage.transform.position = GObj_jewelShopList[(int)_selectType].transform.position;
        if(!this.UI_selectImage.enabled)
        {
            this.UI_selectImage.enabled = true;
        }
    }

    public void JewelShop_Buy()
    {
        // Btn_Buy also serves as "nothing selected", so pressing buy before choosing an entry does
        // nothing.
        if (this.Cur_SelectMenu == JewelShopMenu.Btn_Buy)
        {
            return;
        }

        switch (Cur_SelectMenu)
        {
            // Jewel packs only start a store purchase with a product id; no jewels are added in
            // this method.
            case JewelShopMenu.BuyJewel_10:
                {
                    GameBillingManagerExample.purchase("jewel_10");
                } break;
            case JewelShopMenu.BuyJewel_30:
                {
                    GameBillingManagerExample.purchase("jewel_30");
                } break;
            case JewelShopMenu.BuyJewel_50:
                {
                    GameBillingManagerExample.purchase("jewel_50");
                } break;

            // Rates are 1 jewel for 1000 gold, 5 for 5000, 10 for 10000 and 8 for one skill point.
            // The balance is checked before subtracting, so these branches never take it below
            // zero.
            case JewelShopMenu.BuyGold_1000:
                {
                    if (UIManager.CharAbillity_Jewel >= 1)
                    {
                        UIManager.CharAbillity_Jewel--;
                        this.CS_uiManager.Jewel_View();
                        this.CS_uiManager.CharAbility_Gold += 1000;
                    }
                    else
                    {
                        StartCoroutine(NotEnoughJewel());
                    }
                } break;
            case JewelShopMenu.BuyGold_5000:
                {
                    if (UIManager.CharAbillity_Jewel >= 5)
                    {
                        UIManager.CharAbillity_Jewel-=5;
                        this.CS_uiManager.Jewel_View();
                        this.CS_uiManager.CharAbility_Gold += 5000;
                    }
                    else
                    {
                        StartCoroutine(NotEnoughJewel());
                    }
                } break;
            case JewelShopMenu.BuyGold_10000:
                {
                    if (UIManager.CharAbillity_Jewel >= 10)
                    {
                        UIManager.CharAbillity_Jewel-=10;
                        this.CS_uiManager.Jewel_View();
                        this.CS_uiManager.CharAbility_Gold += 10000;
                    }
                    else
                    {
                        StartCoroutine(NotEnoughJewel());
                    }
                } break;
                
            case JewelShopMenu.BuySkillPoint_1:
                {
                    if (UIManager.CharAbillity_Jewel >= 8)
                    {
                        UIManager.CharAbillity_Jewel-=8;
                        this.CS_uiManager.Jewel_View();

                        // Along with the point, the flag for the new skill point effect is set on
                        // UIManager.
                        this.CS_uiManager.IS_NewSkillPointEffect = true;
                        this.CS_uiManager.CharSkillPoint += 1;
                    }
                    else
                    {
                        StartCoroutine(NotEnoughJewel());
                    }
                } break;

            // One-time unlocks return early when already owned, so no jewels are taken and no
            // message appears. They cost 8 for the bag, 15 for gold double and 8 for the dungeon
            // key, and a purchase grays the entry at once.
            case JewelShopMenu.Buy_Bag:
                {
                    if (CS_uiManager.CharAbillity_AddBag == 1)
                    {
                        return;
                    }

                    if (UIManager.CharAbillity_Jewel >= 8 && CS_uiManager.CharAbillity_AddBag != 1)
                    {
                        UIManager.CharAbillity_Jewel -=8;
                        this.CS_uiManager.Jewel_View();
                        this.CS_uiManager.CharAbillity_AddBag = 1;
                        UI_notBuyItems[(int)UI_NotBuyItems.Bag].color = Color.gray;
                    }
                    else
                    {
                        StartCoroutine(NotEnoughJewel());
                    }
                } break;

            case JewelShopMenu.Buy_GoldDouble:
                {
                    if (CS_uiManager.CharAbillity_GoldDouble == 1)
                    {
                        return;
                    }

                    if (UIManager.CharAbillity_Jewel >= 15 && CS_uiManager.CharAbillity_GoldDouble != 1)
                    {
                        UIManager.CharAbillity_Jewel-=15;
                        this.CS_uiManager.Jewel_View();
                        this.CS_uiManager.CharAbillity_GoldDouble = 1;
                        UI_notBuyItems[(int)UI_NotBuyItems.GoldDouble].color = Color.gray;
                    }
                    else
                    {
                        StartCoroutine(NotEnoughJewel());
                    }
                } break;

            case JewelShopMenu.Buy_DungeonKey:
                {
                    if (CS_uiManager.CharAbillity_DungeonKey == 1)
                    {
                        return;
                    }

                    if (UIManager.CharAbillity_Jewel >= 8 && CS_uiManager.CharAbillity_DungeonKey != 1)
                    {
                        UIManager.CharAbillity_Jewel-=8;
                        this.CS_uiManager.Jewel_View();
                        this.CS_uiManager.CharAbillity_DungeonKey = 1;
                        UI_notBuyItems[(int)UI_NotBuyItems.DungeonKey].color = Color.gray;
                    }
                    else
                    {
                        StartCoroutine(NotEnoughJewel());
                    }
                } break;
        }
    }

    /// <summary>
    /// Shows the not-enough-jewel object for about one second of accumulated frame time, then hides
    /// it.
    /// </summary>
    IEnumerator NotEnoughJewel()
    {
		Gobj_notEnoughJewel.SetActive(true);

        float _f_time = 0f;
        while(_f_time < 1f)
        {
            _f_time += Time.deltaTime;
            yield return null;
        }

        Gobj_notEnoughJewel.SetActive(false);
    }
}
