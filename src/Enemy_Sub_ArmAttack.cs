/*
 * Forwards a player touching this trigger to the sub attack of the enemy on Trans_root, which Init
 * looks up once in Awake.
 */
using UnityEngine;

public class Enemy_Sub_ArmAttack : MonoBehaviour
{
    public Transform Trans_root;


    Enemy_NavMeshMove CS_root;

    Enemy_Boss_knight CS_rootBossKnight;
    // Use this for initialization
    int i_enemyTypeIndex;
    void Awake()
    {
        i_enemyTypeIndex = 0;
        Init();
    }

    /// <summary>
    /// The components are checked in order, so a root with both is treated as Enemy_NavMeshMove
    /// (index 0); a boss knight alone gets index 1.
    /// </summary>
    void Init()
    {
        CS_root = Trans_root.GetComponent<Enemy_NavMeshMove>();

        if(CS_root != null)
        {
            i_enemyTypeIndex = 0;
            return;
        }

        CS_rootBossKnight =
            Trans_root.GetComponent<Enemy_Boss_knight>();

        if(CS_rootBossKnight != null)
        {
            i_enemyTypeIndex = 1;
            return;
        }

    }
    
    void OnTriggerEnter(Collider other)
    {
        
        if(other.CompareTag("Player_"))
        {
            switch(i_enemyTypeIndex)
            {
                case 0:
                    CS_root.SubAttackCall();

                    break;

                case 1:

                    CS_rootBossKnight.SubAttackCall();

                    break;
            }

        }

    }

}
