/*
 * Pooled pickup for a dropped piece of equipment. Order places it and records its type, its grade
 * and the index that ItemEffect gives them. When the player touches it, the box checks bag space.
 * If there is room, it adds a ring, staff or amulet to the inventory and returns itself to the
 * SpawnManager pool. is_live keeps one box from being collected twice between Order and its
 * return.
 */
using UnityEngine;

public class DropItemBox : Root_Common
{
    SpawnManager CS_spawnMaster;
    ItemEffect CS_itemEffect;
    UIManager CS_uiManager;

    /// <summary>
    /// True from Order until a successful pickup; a pickup refused for a full bag leaves it true,
    /// so touching the box again retries.
    /// </summary>
    bool is_live;

    GameObject GObj_this;

    public ItemType CurItemType;
    public ItemGrade CurItemGrade;

    public int i_itemTypeIndex;
    int i_randomMin;
    int i_randomMax = 100;

    void Start()
    {
        if (CS_spawnMaster == null)
            CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();

        if (CS_itemEffect == null)
            CS_itemEffect = GameObject.FindWithTag("Player_").GetComponent<ItemEffect>();

        if (CS_uiManager == null)
            CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();

        if (GObj_this == null)
            GObj_this = this.gameObject;
    }

    /// <summary> 
    /// 아이템 타입(Item_HP,MP,RING,STAFF,AMULET), 
    /// 아이템 등급(Grade_Normal,Rare,Epic)
    /// </summary>
    public void Order(Vector3 Vec3_spawnPos, ItemType _type, ItemGrade _grade)
    {
        if (CS_itemEffect == null)
            CS_itemEffect = GameObject.FindWithTag("Player_").GetComponent<ItemEffect>();

        if (CS_uiManager == null)
            CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();

        is_live = true;

        transform.position = Vec3_spawnPos;

        CurItemType = _type;
        CurItemGrade = _grade;

        // Needs CS_itemEffect, fetched just above, because Order can run on a freshly spawned
        // instance before its Start.
        i_itemTypeIndex = CS_itemEffect.GetItemIndex(CurItemType, CurItemGrade);
    }

    void OnTriggerEnter(Collider other)
    {
        if (is_live == true && other.CompareTag("Player_"))
        {
            if (CS_itemEffect == null)
                CS_itemEffect = GameObject.FindWithTag("Player_").GetComponent<ItemEffect>();

            if (CS_uiManager == null)
                CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();

            int i_bagSize = 9;  // 일반 가방 칸 수

            // With the bag upgrade the limit becomes 18, so pickups are refused once 18 slots are
            // full.
            if (CS_uiManager.CharAbillity_AddBag == 1)  // 가방확장하기
                i_bagSize = 18;

            // InventoryItemCount is the count less one, so with 9 slots the pickup is refused once
            // all 9 are filled.
            if (CS_itemEffect.InventoryItemCount() + 1 >= i_bagSize)
                return;

            // Cleared before Rest so a second trigger cannot collect the same box again.
            is_live = false;

            Rest();
        }
    }

    void Rest()
    {
        if (CS_spawnMaster == null)
            CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();

        if (CS_itemEffect == null)
            CS_itemEffect = GameObject.FindWithTag("Player_").GetComponent<ItemEffect>();

        // Only equipment goes into the inventory here; any other type just returns to the pool.
        if (CurItemType == ItemType.Item_RING || CurItemType == ItemType.Item_STAFF || CurItemType == ItemType.Item_AMULET)
        {
            CS_uiManager.IS_NewItemEffect = true;
            CS_itemEffect.GetInventory_Item(CurItemType, CurItemGrade, i_itemTypeIndex);
        }
        // 포션은 다른곳에서 처리해준다.


        CS_spawnMaster.RestItem(SpawnList.DropItemBox, GObj_this);
    }
}
