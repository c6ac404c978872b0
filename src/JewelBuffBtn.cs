/*
 * Button of the jewel buff shop: every click plays the button sound, then Yes and No send their
 * answer to JewelBuffManager.SelectBuff_Result, while every other type picks that buff through
 * SelectBuffMenu.
 */
using UnityEngine;

public class JewelBuffBtn : Root_Common
{
    public JewelBuffList Type = JewelBuffList.Gold100;
    public JewelBuffManager CS_JewelBuffManager;
    SoundManger CS_soundManager;

    void OnClick()
    {
        if (this.CS_soundManager == null)
        {
            this.CS_soundManager = GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>();
        }
        this.CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);


        switch (Type)
        {
            case JewelBuffList.Btn_Yes:
            case JewelBuffList.Btn_No:
                {
                    // Yes and No buttons sit two levels below the manager and buff buttons three;
                    // the manager is looked up once and then cached, unless it is set in the
                    // inspector.
                    if(this.CS_JewelBuffManager == null)
                    {
                        CS_JewelBuffManager = base.transform.parent.parent.GetComponent<JewelBuffManager>();
                    }
                    this.CS_JewelBuffManager.SelectBuff_Result(Type);
                }
                break;

            default:
                {
                    if(this.CS_JewelBuffManager == null)
                    {
                        CS_JewelBuffManager = base.transform.parent.parent.parent.GetComponent<JewelBuffManager>();
                    }
                    this.CS_JewelBuffManager.SelectBuffMenu(Type);
                }
                break;
        }
    }
}
