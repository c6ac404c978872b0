using UnityEngine;
using System.Collections;

/// <summary>
/// Plays one effect clip on this object's AudioSource, then hands the object back to SoundManger
/// once the clip has run its length.
/// </summary>
public class Sound_Effect : MonoBehaviour 
{
	private AudioSource audio_obj;	// 이펙트 사운드
	private SoundManger CS_soundMaster;

	#region // Init Setting.

	void Awake()
	{
		if (audio_obj == null) {// 사운드 재생기기를 얻어온다.
			audio_obj =	GetComponent<AudioSource>();
		}
	}

	public void Uesd_EffectSound(int i_effectSoundIndex) // 이펙트 사운드 호출 함수.
	{ 
		if (audio_obj == null) {// 사운드 재생기기를 얻어온다.
			audio_obj =	GetComponent<AudioSource>();
		}
		// Volume is forced to full on every call, so any earlier change to this source never
		// carries over.
		audio_obj.volume = 1;

		if (CS_soundMaster == null) {// 사운드 관리기를 얻어온다.
			CS_soundMaster = GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>();
		}
		audio_obj.clip = CS_soundMaster.Get_EffectSound(i_effectSoundIndex);	// 지정한 이펙트 사운드를 가져오게 한다.
		StartCoroutine(EffectSoundPlay());
	}

	#endregion

	IEnumerator EffectSoundPlay() // 이펙트 사운드 재생후 오브젝트 제거를 해주는 함수.
	{
		GetComponent<AudioSource>().Play();	// 사운드 재생.
		float _f_time = GetComponent<AudioSource>().clip.length;	// 지정된 사운드의 시간을 가져온다.

		// Counts down the clip length in frame time, so the hand-back waits at least the whole
		// clip.
		while (_f_time >= 0) 
		{ 
			_f_time -= Time.deltaTime;
			yield return null;
		}

		// Runs only after the countdown, so the object is never handed back mid-clip.
		CS_soundMaster.Rest_EffectSound(this.gameObject);	// 재생이 끝났으면 사운드를 파괴한다.
	}
}
