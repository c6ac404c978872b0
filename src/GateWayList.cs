using UnityEngine;

/// <summary>
/// Builds a pooled grid of floor buttons, i_gatewaySizeX times i_gatewaySizeY, numbered from 1.
/// </summary>
public class GateWayList : Root_Common
{
    //gateway item
    public Transform Trans_items;

    public Memory_Pool Pool_items;
    public GateWayItem[] CS_items;

    public int i_gatewaySizeX;
    public int i_gatewaySizeY;

    float[] f_basePosXY;
    float[] f_posXY; //[0]: x up, [1]: y up

    public Vector3[] Vec3_pos;

    Transform Trans_this;

	void Awake () 
	{
        Trans_this = base.transform;

        f_basePosXY = new float[2];
        // Start position of the first button; each row goes 100 units down.
        f_basePosXY[0] = 124f;
        f_basePosXY[1] = 280f;

        f_posXY = new float[2];
        f_posXY[0] = 0; // x
        f_posXY[1] = -100; // y

        //pos
        Vec3_pos = new Vector3[GateWayListMaxSize()];
        for (int i = 0; i < i_gatewaySizeY; i++)
        {
            for (int j = 0; j < i_gatewaySizeX; j++)
            {
                // Filled row by row; the position depends only on the row i, e.g. row 2 gives
                // y = 280 + (-100 * 2) = 80.
                Vec3_pos[i * i_gatewaySizeX + j] = XYZ(f_basePosXY[0], f_basePosXY[1] + (f_posXY[1] * i), -10f);
            }
        }

        //item instantiate
        Pool_items = new Memory_Pool();
        Pool_items.Create(this.Trans_items.gameObject, GateWayListMaxSize(), Trans_this);

        //setting
        CS_items = new GateWayItem[GateWayListMaxSize()];
        GameObject GObj_item = null;
        for (int i = 0; i < GateWayListMaxSize(); i++)
        {
            GObj_item = Pool_items.Newitem();
            // When the pool hands out fewer than asked, that entry stays null.
            if(GObj_item != null)
            {
                CS_items[i] = GObj_item.GetComponent<GateWayItem>();
                CS_items[i].FloorIndex = i+1;
                CS_items[i].View_CurFloor(false);
                
                GObj_item.transform.localPosition = Vec3_pos[i];
                GObj_item.transform.localScale = Vector3.one;
            }
        }
    }

    public int GateWayListMaxSize()
    {
        return i_gatewaySizeX * i_gatewaySizeY;
    }

    /// <summary>
    /// i_index is the highest unlocked floor counted from 0; floors 1 to i_index+1 are shown and the
    /// rest hidden, e.g. 2 shows three buttons.
    /// </summary>
    public void Init_GateWayList(int i_index)
    {
        i_index++;
        for(int i = 0; i < GateWayListMaxSize(); i++)
        {
            this.CS_items[i].View_CurFloor(i < i_index);
        }
    }
}
