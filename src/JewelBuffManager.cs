/*
 * Buff shop with three panels in GObj_Menus: a buff list, a confirm panel and a short failure
 * notice. A list button calls SelectBuffMenu, which remembers the buff and shows its image, and
 * Yes or No then calls SelectBuff_Result. On Yes, the cost from BuffCost is taken from the shared
 * UIManager.CharAbillity_Jewel balance, and when there is enough, ReadyOrder passes the matching
 * BuffList value to UseBuffManager.Order.
 */
using UnityEngine;
using System.Collections;

public class JewelBuffManager : Root_Common
{
    public enum BUffMenu
    { 
        List = 0,
        Select,
        Result,
    }

    public GameObject[] GObj_Menus;
    public UISprite UI_selectMenu;

    /// <summary>
    /// Keys indexed by JewelBuffList; they are used as the confirm panel's sprite name and are
    /// passed to UseBuffManager as the slot icon. Only the eight buff entries are filled.
    /// </summary>
    string[] Str_buffName;

    public JewelBuffList curSelectBuffMenu;

    public UseBuffManager CS_useBuffManager;
    UIManager CS_uiManager;

	void Awake () 
	{
        Str_buffName = new string[10];
         Str_buffName[(int)JewelBuffList.Gold100] = "txt_buffshop_gold100".ToString();
         Str_buffName[(int)JewelBuffList.Exp100] = "txt_buffshop_exp100".ToString();
         Str_buffName[(int)JewelBuffList.Life100] = "txt_buffshop_life100".ToString();
         Str_buffName[(int)JewelBuffList.Mana100] = "txt_buffshop_mana100".ToString();
         Str_buffName[(int)JewelBuffList.Gold200] = "txt_buffshop_gold200".ToString();
         Str_buffName[(int)JewelBuffList.Exp200] = "txt_buffshop_exp200".ToString();
         Str_buffName[(int)JewelBuffList.Life200] = "txt_buffshop_life200".ToString();
         Str_buffName[(int)JewelBuffList.Mana200] = "txt_buffshop_mana200".ToString();
	}

    /// <summary>
    /// Every opening resets the window to the list panel; UIManager is found once and kept.
    /// </summary>
    void OnEnable()
    {
        if(this.CS_uiManager == null)
        {
            this.CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        }

        this.GObj_Menus[(int)BUffMenu.List].SetActive(true);
        this.GObj_Menus[(int)BUffMenu.Select].SetActive(false);
        this.GObj_Menus[(int)BUffMenu.Result].SetActive(false);
    }

    public void SelectBuffMenu(JewelBuffList _type)
    {
        this.GObj_Menus[(int)BUffMenu.List].SetActive(false);
        this.GObj_Menus[(int)BUffMenu.Select].SetActive(true);

        this.curSelectBuffMenu = _type;
        this.UI_selectMenu.spriteName = Str_buffName[(int)_type];
    }

    public void SelectBuff_Result(JewelBuffList _type)
    {
        if(_type == JewelBuffList.Btn_Yes)
        {
            // The cost is compared with the balance before anything changes; for example, Exp200
            // costs 3, so a balance of 2 goes to the else branch.
            int i_tempCost = BuffCost(curSelectBuffMenu);
            if (UIManager.CharAbillity_Jewel >= i_tempCost)
            {
                UIManager.CharAbillity_Jewel -= i_tempCost;
                this.CS_uiManager.Jewel_View();


                this.GObj_Menus[(int)BUffMenu.Select].SetActive(false);
                this.GObj_Menus[(int)BUffMenu.List].SetActive(true);

                // BuyBuff
                if (this.CS_useBuffManager != null)
                {
                    // The buff is ordered only when a UseBuffManager is assigned.
                    ReadyOrder();
                }
            }
            else
            {
                    // With too few jewels, the confirm panel closes and the failure notice shows
                    // for about a second before the list comes back.
                    this.GObj_Menus[(int)BUffMenu.Select].SetActive(false);
                    StartCoroutine(SelectBuff_ResultAction());
            }
        }
        else
        {
            // No just returns to the list without spending anything.
            this.GObj_Menus[(int)BUffMenu.Select].SetActive(false);
            this.GObj_Menus[(int)BUffMenu.List].SetActive(true);
        }
    }

    IEnumerator SelectBuff_ResultAction()
    {
        this.GObj_Menus[(int)BUffMenu.Result].SetActive(true);

        // Counts down one second of frame time; the check comes after the yield, so the notice
        // stays up for at least one frame.
        float _f_time = 1f;
        while (true)
        {
            _f_time -= Time.deltaTime;
            yield return null;

            if (_f_time <= 0f)
            {
                break;
            }
        }

        this.GObj_Menus[(int)BUffMenu.Result].SetActive(false);
        this.GObj_Menus[(int)BUffMenu.List].SetActive(true);
    }

    /// <summary>
    /// Buffs ending in 100 cost 1 jewel and those ending in 200 cost 3; any other value also
    /// returns 1.
    /// </summary>
    int BuffCost(JewelBuffList _type)
    {
        switch (_type)
        {
            case JewelBuffList.Gold100:
            case JewelBuffList.Exp100:
            case JewelBuffList.Life100:
            case JewelBuffList.Mana100:
                {
                    return 1;
                }
            case JewelBuffList.Gold200:
            case JewelBuffList.Exp200:
            case JewelBuffList.Life200:
            case JewelBuffList.Mana200:
                {
                    return 3;
                }
        }
        return 1;
    }
    

    // Order to UseBuffManager
    void ReadyOrder()
    {
        // Maps each shop entry to its Jewel counterpart in BuffList; an unmatched value stays
        // BuffList.NULL, which UseBuffManager.BuffEffect has no case for, so no effect is applied.
        BuffList Type = new BuffList();
        Type = BuffList.NULL;

        switch (curSelectBuffMenu)
        {
            case JewelBuffList.Gold100:
                Type = BuffList.JewelGold100;
                break;
            case JewelBuffList.Exp100:
                Type = BuffList.JewelExp100;
                break;
            case JewelBuffList.Life100:
                Type = BuffList.JewelLife100;
                break;
            case JewelBuffList.Mana100:
                Type = BuffList.JewelMana100;
                break;
            case JewelBuffList.Gold200:
                Type = BuffList.JewelGold200;
                break;
            case JewelBuffList.Exp200:
                Type = BuffList.JewelExp200;
                break;
            case JewelBuffList.Life200:
                Type = BuffList.JewelLife200;
                break;
            case JewelBuffList.Mana200:
                Type = BuffList.JewelMana200;
                break;
        }
        
        this.CS_useBuffManager.Order(Type, Str_buffName[(int)curSelectBuffMenu]);
    }
}
