/*
 * A trap that reacts when the player enters while it is armed: it plays its animation and sound,
 * reports trap damage through the UI, and re-arms when the clip ends.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Trap : Root_Common
{
    public Animation Ani_this;

    public bool is_hit;



    UIManager CS_uiManager;

    PlayerControl CS_player;



    SoundManger CS_soundManager;
    // Use this for initialization
    void Awake()
    {
        if (CS_uiManager == null)
        {
            CS_uiManager = GameObject.FindWithTag("UIManager")
                .GetComponent<UIManager>();
        }

        if (CS_player == null)
        {
            CS_player = GameObject.FindWithTag("Player_")
                .GetComponent<PlayerControl>();
        }

        if (CS_soundManager == null)
        {
            CS_soundManager = GameObject.FindWithTag("SoundCenter")
                .GetComponent<SoundManger>();
        }

        // Overrides any inspector value with the Animation on this object, and stops it so the
        // trap starts idle.
        Ani_this = GetComponent<Animation>();
        
        Ani_this.Stop();
    }
    
    /// <summary>
    /// Re-arms the trap and stops its animation at once.
    /// </summary>
    public void Order()
    {
        is_hit = false;
        Ani_this.Stop();
    }
    
    IEnumerator Trap_Animation()
    {
        if (!Ani_this.isPlaying)
        {
            Ani_this.Play();
        }

        CS_soundManager.SoundCenter(AudioStateType.Effect_E_Trap);

        // is_hit stays true for one clip length, so the player takes damage at most once per
        // cycle.
        yield return new WaitForSeconds(Ani_this.clip.length);

        Ani_this.Stop();

        is_hit = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if(!is_hit)
        {
            if (other.CompareTag("Player_"))
            {
                is_hit = true;

                StartCoroutine(Trap_Animation());

                CS_uiManager.EnemyDamage(SpawnList.Enemy_Trap_UpDown,
                    EnemyClass.EClass_Null);
                
            }
        }
    }

}
