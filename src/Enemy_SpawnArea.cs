/*
 * A one-shot trigger volume. When the player first enters, it turns off its colliders, optionally
 * shuts a door and reports a locked-room submission to the UI, then asks each active child
 * Enemy_SpawnCall to spawn. Start opens the door, finds the UI and sound managers by tag, and runs
 * Init to collect the child colliders and spawn callers.
 */
using UnityEngine;

public class Enemy_SpawnArea : Root_Common
{


    Transform Trans_this;
    
    public Enemy_SpawnCall[] request_Spawn;
    public bool is_use;
    public BoxCollider[] BoxCollider_this;
    public BoxCollider BoxCollider_main;


    public GameObject GObj_door;
    bool is_subMission_LockedRoom;

    UIManager  CS_uiManager;

    SoundManger CS_soundManager;
    // Use this for initialization
    void Start()
    {
        is_use = false;


        Trans_this = transform;

        if(GObj_door != null)
        {
            Locked_Room(false);
        }

        if(CS_uiManager == null)
        {
            CS_uiManager = 
                GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        }


        if(CS_soundManager == null)
        {
            CS_soundManager =
                GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>();
        }

        Init();
    }

    void Init()
    {
        int _i_sizeCount = 0;
        int _i_listCount = 0;
        int i = 0;

        BoxCollider _CS_BoxCollider;
        Enemy_SpawnCall _CS_call;

        int _i_sizeCount_Spawn = 0;
        int _i_listCount_Spawn = 0;

        // Makes two passes over the direct children: the first counts BoxColliders and
        // Enemy_SpawnCall components to size the arrays, and the second fills the arrays in
        // hierarchy order.
        for (i = 0; i < Trans_this.childCount; i++)
        {
            _CS_BoxCollider = Trans_this.GetChild(i).GetComponent<BoxCollider>();
            _CS_call = Trans_this.GetChild(i).GetComponent<Enemy_SpawnCall>();

            if (_CS_BoxCollider != null)
            {
                _i_sizeCount++;
            }

            if (_CS_call != null)
            {
                _i_sizeCount_Spawn++;
            }
        }

        // This object's own BoxCollider is switched on and off along with the child colliders.
        BoxCollider_main = GetComponent<BoxCollider>();


        BoxCollider_this = new BoxCollider[_i_sizeCount];
        request_Spawn = new Enemy_SpawnCall[_i_sizeCount_Spawn];



        for (i = 0; i < Trans_this.childCount; i++)
        {
            _CS_BoxCollider = Trans_this.GetChild(i).GetComponent<BoxCollider>();

            if (_CS_BoxCollider != null)
            {
                BoxCollider_this[_i_listCount] = _CS_BoxCollider;
                _i_listCount++;
            }

            _CS_call = Trans_this.GetChild(i).GetComponent<Enemy_SpawnCall>();

            if(_CS_call != null)
            {
                request_Spawn[_i_listCount_Spawn] = _CS_call;
                _i_listCount_Spawn++;
            }

        }


        BoxCollider_Order(true);

    }

    /// <summary>
    /// Switches every collected collider and the main one on or off, and gives each one the
    /// SpawnArea tag if it lacks it.
    /// </summary>
    void BoxCollider_Order(bool is_state)
    {
        for (int i = 0; i < BoxCollider_this.Length; i++)
        {
            BoxCollider_this[i].enabled = is_state;

            if (!BoxCollider_this[i].CompareTag("SpawnArea"))
            {
                BoxCollider_this[i].tag = "SpawnArea";
            }
        }

        BoxCollider_main.enabled = is_state;

        if (!BoxCollider_main.CompareTag("SpawnArea"))
        {
            BoxCollider_main.tag = "SpawnArea";
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // is_use makes the area fire only once, and the colliders are also turned off so it cannot
        // trigger again.
        if(!is_use)
        {
            if (other.CompareTag("Player_"))
            {
                if(GObj_door != null)
                {
                    CS_soundManager.SoundCenter(AudioStateType.Effect_LockDoor);
                    // Locking runs before RequestEnemySpawn, so the callers receive true for the
                    // locked-room flag; areas without a door pass false.
                    Locked_Room(true);
                    // The count sent to the UI includes inactive callers, which RequestEnemySpawn
                    // skips.
                    CS_uiManager.SubMission_LockedRoom(request_Spawn.Length,
                        Trans_this);
                }


                is_use = true;
                
                BoxCollider_Order(false);

                RequestEnemySpawn();

            }
        }

    }



    void RequestEnemySpawn()
    {
        for (int i = 0; i < request_Spawn.Length; i++)
        {
            if (request_Spawn[i].gameObject.activeSelf)
            {
                request_Spawn[i].Request_Spawn(is_subMission_LockedRoom);
            }
        }

    }
    

    /// <summary>
    /// An active door means a locked room; false hides the door and clears the flag.
    /// </summary>
    public void Locked_Room(bool is_state)
    {
        is_subMission_LockedRoom = is_state;

        if(GObj_door != null)
        {
            GObj_door.SetActive(is_subMission_LockedRoom);
        }
    }
    
    

}
