/*
 * Runs up to two timed buff slots. Order picks a slot, and ReOrder applies the buff through
 * BuffEffect with +1 and starts a per-slot pair of coroutines that count down about 30 minutes.
 * When the count ends or is_use is cleared, the effect is reversed with -1 and the slot is hidden.
 * UI_buffTxt stays enabled while any slot is in use, and clicking it opens a time list for a few
 * seconds. Order has to run before any effect, because it is where CS_uiManager is found.
 */
using UnityEngine;
using System.Collections;

public class UseBuffManager : Root_Common
{
    public UISprite UI_buffTxt;
    public GameObject GObj_buffViewWindow;

    GameObject[] GObj_buffList;
    public UISprite[] UI_buffList;
    public UILabel[] UI_buffTime;

    /// <summary>
    /// Marks which of the two slots holds a running buff; clearing an entry stops that slot's timer
    /// at its next check.
    /// </summary>
    public bool[] is_use;
    public bool is_buffListView;

    public bool is_orderType; // false: no_1, true: no_2

    public BuffList Buff_no1 = BuffList.NULL, Buff_no2 = BuffList.NULL;

    /// <summary>
    /// Column 0 counts down whole minutes and column 1 the seconds within the current minute;
    /// f_bufftime gathers frame time per slot until a full second has passed.
    /// </summary>
    public int[,] i_buffTime; //[index][Time][Sec]
    public float[] f_bufftime;

    UIManager CS_uiManager;
    SoundManger CS_soundManager;

    public void Awake()
    {
        if (this.UI_buffTxt == null)
        {
            this.UI_buffTxt = this.GetComponent<UISprite>();
        }
        this.UI_buffTxt.enabled = false;
        GObj_buffViewWindow.SetActive(false);

        is_use = new bool[2];
        is_use[0] = false; is_use[1] = false;

        GObj_buffList = new GameObject[2];
        // Each slot's icon sits under the slot object, and that parent stays hidden until a buff
        // is ordered.
        GObj_buffList[0] = this.UI_buffList[0].transform.parent.gameObject;
        GObj_buffList[0].SetActive(false);
        GObj_buffList[1] = this.UI_buffList[1].transform.parent.gameObject;
        GObj_buffList[1].SetActive(false);

        i_buffTime = new int[2, 2];
        f_bufftime = new float[2];
        is_orderType = false;
    }

    public void Order(BuffList _selectType, string Str_name)
    {
        if(!this.UI_buffTxt.enabled)
        {
            this.UI_buffTxt.enabled = true;
        }
        if(this.CS_uiManager == null)
        {
            this.CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        }

        // A free slot 0 is used first, then a free slot 1; with both busy, the slot alternates on
        // every call. For example, after filling 0 and then 1, is_orderType is true, so the third
        // order flips it and replaces slot 0, and the fourth replaces slot 1.
        if (this.is_use[0] && this.is_use[1])
        {
            if (!is_orderType)
            {
                is_orderType = true;
            }
            else
            {
                is_orderType = false;
            }
        }
        else if (!this.is_use[0])
        {
            is_orderType = false;
        }
        else if (!this.is_use[1])
        {
            is_orderType = true;
        }

        ReOrder(_selectType, Str_name);
    }

    void ReOrder(BuffList _selectType, string Str_name)
    {
        int i_index = 0;
        if (this.is_orderType)
        {
            i_index = 1;
        }

        is_use[i_index] = true;
        // When both slots already hold a buff, the effect of the one being replaced is removed
        // first, so the bonuses do not stack.
        if (Buff_no1 != BuffList.NULL && Buff_no2 != BuffList.NULL)
        {
            Buff_Init(i_index);
        }

        if (i_index == 0)
        {
            Buff_no1 = _selectType;
            BuffEffect(this.Buff_no1, 1);
        }
        else
        {
            Buff_no2 = _selectType;
            BuffEffect(this.Buff_no2, 1);
        }

        this.UI_buffList[i_index].spriteName = Str_name.ToString();
        // Resets the slot to 30:00. The outer timer loop takes one minute off before each
        // 60-second pass, so the display starts at 29 : 59 and the slot ends after 30 passes.
        i_buffTime[i_index, 0] = 30;
        i_buffTime[i_index, 1] = 0;
        f_bufftime[i_index] = 0;

        // Timers start only when the slot was hidden; on a replacement the running coroutines pick
        // up the reset values. The seconds fall below 0 at the next full second, which ends the
        // current pass, and the outer loop restarts from 29 : 59.
        if (!this.GObj_buffList[i_index].activeSelf)
        {
            this.GObj_buffList[i_index].SetActive(this.is_use[i_index]);

            if (i_index == 0)
            {
                StartCoroutine(this.UseBuffTimer_no1());
            }
            else
            {
                StartCoroutine(this.UseBuffTimer_no2());
            }
        }
    }

    IEnumerator UseBuffTimer_no1()
    {
        while (is_use[0])
        {
            this.i_buffTime[0, 0]--;
            yield return StartCoroutine(this.UseBuffTimer_no1_second());

            if (this.i_buffTime[0, 0] <= 0)
            {
                break;
            }
        }

        // Runs on normal expiry and also after is_use[0] is cleared, for example by
        // DieEffect_BuffInit. It reverses the effect and frees the slot, and hides the buff
        // indicator only if slot 1 is also empty.
        Buff_Init(0);

        Buff_no1 = BuffList.NULL;
        if (!this.is_use[1])
        {
            this.UI_buffTxt.enabled = false;
        }
        if (this.is_use[0])
        {
            this.is_use[0] = false;
        }
        this.GObj_buffList[0].SetActive(this.is_use[0]);
    }

    IEnumerator UseBuffTimer_no1_second()
    {
        // Each pass counts 59 down to 0 and breaks when the count would go below 0, which is 60
        // one-second steps; the label updates only while the list window is open.
        this.i_buffTime[0, 1] = 59;

        while (this.is_use[0])
        {
            if (this.is_buffListView)
            {
                this.UI_buffTime[0].text = string.Format("{0:D2} : {1:D2}", this.i_buffTime[0, 0], this.i_buffTime[0, 1]);
            }

            this.f_bufftime[0] += Time.deltaTime;
            yield return null;

            if (this.f_bufftime[0] >= 1.0f)
            {
                // Time beyond one second is dropped when the total resets to 0, so a long frame
                // counts as a single second.
                this.f_bufftime[0] = 0f;

                this.i_buffTime[0, 1]--;
                if (this.i_buffTime[0, 1] < 0)
                {
                    this.i_buffTime[0, 1] = 0;
                    break;
                }
 
            }
        }
    }

    /// <summary>
    /// Same countdown as slot 0, using row 1 of i_buffTime and f_bufftime and releasing Buff_no2.
    /// </summary>
    IEnumerator UseBuffTimer_no2()
    {
        while (is_use[1])
        {
            this.i_buffTime[1, 0]--;
            yield return StartCoroutine(this.UseBuffTimer_no2_second());

            if (this.i_buffTime[1, 0] <= 0)
            {
                break;
            }
        }

        Buff_Init(1);

        Buff_no2 = BuffList.NULL;
        if (!this.is_use[0])
        {
            this.UI_buffTxt.enabled = false;
        }
        if (this.is_use[1])
        {
            this.is_use[1] = false;
        }
        this.GObj_buffList[1].SetActive(this.is_use[1]);
    }

    IEnumerator UseBuffTimer_no2_second()
    {
        this.i_buffTime[1, 1] = 59;
        while (this.is_use[1])
        {
            if (this.is_buffListView)
            {
                this.UI_buffTime[1].text = string.Format("{0:D2} : {1:D2}", this.i_buffTime[1, 0], this.i_buffTime[1, 1]);
            }

            this.f_bufftime[1] += Time.deltaTime;
            yield return null;

            if (this.f_bufftime[1] >= 1.0f)
            {
                this.f_bufftime[1] = 0f;

                this.i_buffTime[1, 1]--;
                if (this.i_buffTime[1, 1] < 0)
                {
                    this.i_buffTime[1, 1] = 0;
                    break;
                }
            }


        }
    }

    void OnClick()
    {
        // is_buffListView blocks repeated clicks while the window is open and turns on the label
        // updates in the second-counting coroutines.
        if(!is_buffListView)
        {
            this.is_buffListView = true;

            if(this.CS_soundManager == null)
            {
                this.CS_soundManager = GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>();
            }
            this.CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);

            StartCoroutine(BuffListViwer());
        }
    }

    IEnumerator BuffListViwer()
    {
        this.GObj_buffViewWindow.SetActive(is_buffListView);

        float _f_time = 3f;
        // The window closes after about 3 seconds, or earlier once UI_buffTxt is disabled because
        // both slots have expired.
        while (this.UI_buffTxt.enabled)
        {
            _f_time -= Time.deltaTime;
            yield return null;

            if(_f_time < 0)
            {
                break;
            }
        }

        this.is_buffListView = false;
        GObj_buffViewWindow.SetActive(is_buffListView);
    }

    /// <summary>
    /// Clears only the slots' flags; the timer coroutines notice on their next frame, and their
    /// cleanup reverses the effects and hides the slots.
    /// </summary>
    public void DieEffect_BuffInit()
    {
        this.is_use[0] = false;
        this.is_use[1] = false;
    }

    /// <summary>
    /// Removes the effect of the buff currently held in the given slot by replaying BuffEffect with
    /// -1.
    /// </summary>
    void Buff_Init(int i_index)
    {
        if (i_index == 0)
        {
            BuffEffect(this.Buff_no1, -1);
        }
        else
        {
            BuffEffect(this.Buff_no2, -1);
        }
    }

    /// <summary>
    /// i_wearIndex is +1 to apply and -1 to remove, so the same amount is undone later; for
    /// example, JewelGold200 passes 0.4 on order and -0.4 on expiry. Values with no case, such as
    /// BuffList.NULL, change nothing.
    /// </summary>
    void BuffEffect(BuffList _type, int i_wearIndex)
    {
        switch(_type)
        {
            case BuffList.Gold25:
                {
                    this.CS_uiManager.ItemOption_AddGold(i_wearIndex * 0.05f); // + 5% 
                }
                break;
                    
            case BuffList.Gold100:
            {
                this.CS_uiManager.ItemOption_AddGold(i_wearIndex * 0.2f); // + 20% 
            }
            break;

            case BuffList.Exp25:
            {
                this.CS_uiManager.ItemOption_AddEXP(i_wearIndex * 0.05f); // + 5% 
            }
            break;

            case BuffList.Exp100:
            {
                this.CS_uiManager.ItemOption_AddEXP(i_wearIndex * 0.2f); // + 20% 
            }
            break;

            case BuffList.Life25:
            {
                this.CS_uiManager.BuffOption_RecoverHp(i_wearIndex * 0.25f); // + 25%
            }
            break;

            case BuffList.Life100:
            {
                this.CS_uiManager.BuffOption_RecoverHp(i_wearIndex * 1.0f); // + 100%
            }
            break;
                    
            case BuffList.Mana25:
            {
                this.CS_uiManager.BuffOption_RecoverMp(i_wearIndex * 0.25f); // + 25%
            }
            break;
                    
            case BuffList.Mana100:
            {
                this.CS_uiManager.BuffOption_RecoverMp(i_wearIndex * 1.0f); // + 100%
            }
            break;

            case BuffList.Rush10:
            {
                this.CS_uiManager.ItemOption_Rush(i_wearIndex * 0.05f); // + 5%
            }
            break;
                
            case BuffList.Rush25:
            {
                this.CS_uiManager.ItemOption_Rush(i_wearIndex * 0.1f); // + 10%
            }
            break;
                    
            // The Jewel buffs bought in JewelBuffManager: the 100 variants use the same amounts as
            // Gold100, Exp100, Life100 and Mana100, and the 200 variants double them.
            case BuffList.JewelGold100:
                {
                    this.CS_uiManager.ItemOption_AddGold(i_wearIndex * 0.2f);
                }
                break;

            case BuffList.JewelExp100:
                {
                    this.CS_uiManager.ItemOption_AddEXP(i_wearIndex * 0.2f);
                }
                break;

            case BuffList.JewelLife100:
                {
                    this.CS_uiManager.BuffOption_RecoverHp(i_wearIndex * 1.0f);
                }
                break;

            case BuffList.JewelMana100:
                {
                    this.CS_uiManager.BuffOption_RecoverMp(i_wearIndex * 1.0f);
                }
                break;

            case BuffList.JewelGold200:
                {
                    this.CS_uiManager.ItemOption_AddGold(i_wearIndex * 0.4f);
                }
                break;

            case BuffList.JewelExp200:
                {
                    this.CS_uiManager.ItemOption_AddEXP(i_wearIndex * 0.4f);
                }
                break;

            case BuffList.JewelLife200:
                {
                    this.CS_uiManager.BuffOption_RecoverHp(i_wearIndex * 2.0f);
                }
                break;

            case BuffList.JewelMana200:
                {
                    this.CS_uiManager.BuffOption_RecoverMp(i_wearIndex * 2.0f);
                }
                break;
        }
    }
}
