/*
 * Forwards a click to Btn_UNEQUIPItem on a UI_Items, taken from the parent when none is assigned.
 */
using UnityEngine;

public class Btn_UnEQUIP : MonoBehaviour
{
    public UI_Items CS_Parent;

    void Awake()
    {
        if (CS_Parent == null)
            CS_Parent = transform.parent.GetComponent<UI_Items>();
    }

    void OnClick()
    {
        if (CS_Parent != null)
            CS_Parent.Btn_UNEQUIPItem();
    }
}
