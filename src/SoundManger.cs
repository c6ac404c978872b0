using UnityEngine;
using System.Collections;

/// <summary>
/// The game's sound: the BGM_* types play as the one looping background music on this object's
/// AudioSource, the Effect_* types play once each on a pooled Sound_Effect object, which hands
/// itself back through Rest_EffectSound when its clip ends.
/// </summary>
public class SoundManger : Root_Common
{
    public AudioClip[] AudioClip_bgms;      // AudioStateType order: BGM_Town .. BGM_Dungeon (7)
    public AudioClip[] AudioClip_effects;   // AudioStateType order from Effect_P_Hit on (31)
    public Transform Trans_effectSound;     // prefab: AudioSource + Sound_Effect
    public int i_effectSoundCount = 20;

    AudioSource Audio_bgm;
    Memory_Pool Pool_effectSound;

    bool is_effectSound;                    // effects are off while the hero is dead
    AudioStateType BGM_curType;
    AudioStateType BGM_revivalType;         // the music the death music replaced

    void Awake()
    {
        Audio_bgm = GetComponent<AudioSource>();
        Audio_bgm.loop = true;

        is_effectSound = true;
        BGM_curType = AudioStateType.BGM_Town;
        BGM_revivalType = AudioStateType.BGM_Town;

        Pool_effectSound = new Memory_Pool();
        Pool_effectSound.Create(Trans_effectSound.gameObject, i_effectSoundCount, transform);
    }

    void OnApplicationQuit()
    {
        Pool_effectSound.Dispose();
    }

    public void SoundCenter(AudioStateType _type)
    {
        if (_type < AudioStateType.Effect_P_Hit)
        {
            // Dying keeps the area's music so that revival can bring it back.
            if (_type == AudioStateType.BGM_Death && BGM_curType != AudioStateType.BGM_Death)
                BGM_revivalType = BGM_curType;

            BGM_curType = _type;
            Audio_bgm.clip = AudioClip_bgms[(int)_type];
            Audio_bgm.Play();
            return;
        }

        if (!is_effectSound)
            return;

        // When every effect object is busy, this effect is dropped.
        GameObject _GObj_effectSound = Pool_effectSound.Newitem();
        if (_GObj_effectSound != null)
            _GObj_effectSound.GetComponent<Sound_Effect>().Uesd_EffectSound((int)_type - (int)AudioStateType.Effect_P_Hit);
    }

    public AudioClip Get_EffectSound(int i_index)
    {
        return AudioClip_effects[i_index];
    }

    public void Rest_EffectSound(GameObject GObj_effect)
    {
        Pool_effectSound.RestItem(GObj_effect);
    }

    public void SettingOption(bool is_state)
    {
        is_effectSound = is_state;
    }

    public void RevivalSound()
    {
        SoundCenter(BGM_revivalType);
    }
}
