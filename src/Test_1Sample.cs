/*
 * Camera script that fades out whatever lies in front of it: each LateUpdate it raycasts forward
 * and moves the materials of every hit renderer toward collisionAlpha using Shader_use. Each
 * Update it brings faded materials that were not hit this frame back toward full alpha, then
 * restores Shader_BG. The two lists are the shared state between those passes. The script also
 * mirrors the lightning settings, copies them into Lightning_'s static fields before each bolt
 * call, and offers presets that adjust those settings.
 */
using UnityEngine;
using System.Collections.Generic;

public class Test_1Sample : Root_Common
{
	public Transform target;

	public float distance = 7f;
	
	public Transform _t;

	public LayerMask collisionAlphaLayers = new LayerMask();
	public float collisionAlpha = .15f;
	public float collisionFadeSpeed = 10f;

	public Shader Shader_BG;
	public Shader Shader_use;

	public List<Material> _fadedMats = new List<Material>();
	public List<Material> _activeFadedMats = new List<Material>();
					
	void Start () 
	{		
		GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;
		_t = transform;
        if (target == null)
        {
            // If target is unset, an object tagged "Player_" must exist, or the .transform access
            // throws.
            target = GameObject.FindWithTag("Player_").transform;
        }
	}

	void Update () 
	{
		foreach (Material m in _fadedMats)
		{
			if(_activeFadedMats.Contains(m))
			{continue;}

			// The lerp stalls a few float steps short of 1, so an alpha approximately 1 restores
			// Shader_BG.
			if(Mathf.Approximately(m.color.a, 1))
			{
				m.shader = Shader_BG;
				_fadedMats.Remove(m);
				// Removing from a list during foreach breaks its enumerator, so the loop stops
				// here and at most one material is restored per frame.
				break;
			}
			Color c = m.color;
			c.a = 1;
			// The lerp moves alpha part of the remaining gap each frame; at 60 fps with speed 10
			// that is 0.016 × 10 ≈ 16%.
			m.color = Color.Lerp( m.color, c, Time.deltaTime * collisionFadeSpeed);
		}
	}

	void LateUpdate ()
	{	
		if(target) 
		{
			Ray _ray = new Ray(_t.position, _t.forward);
			// The ray goes along the camera's forward axis for distance units; target only decides
			// whether the fade runs at all.
			RaycastHit[] _hits = Physics.RaycastAll(_ray, distance, collisionAlphaLayers);	
													
			// Clearing each frame means Update restores anything that was not hit on this pass.
			_activeFadedMats.Clear();
													
			foreach (RaycastHit _h in _hits)
			{
				Renderer _r = _h.transform.GetComponent<Renderer>();
				if (_r)
				{
					// Renderer.materials returns the renderer's own material instances, so fading
					// does not change the shared material assets.
					Material[] _mats = _r.materials;
					foreach (Material m in _mats)
					{
						m.shader = Shader_use;
						Color c = m.color;
						c.a = collisionAlpha;
						m.color = Color.Lerp( m.color, c, Time.deltaTime * collisionFadeSpeed);
						_activeFadedMats.Add(m);
						if(!_fadedMats.Contains(m))
						{ _fadedMats.Add(m); }
					}
				}
			}
		} 
	}
	
	/// <summary>
	/// Mirror of Lightning_'s static settings; CallLightning copies them across before each bolt.
	/// </summary>
	public int _generations = 6, _count = 1;
	public float _duration = 0.12f, _chaosFactor = 0.1f, _trunkWidth = 0.05f, _forkedness = 0.1f, _glowIntensity = 0.1f;
	public float _growthMultiplier, _fadePercent = 0.15f, _glowWidthSlider;   

	public void CallLightning(Transform Trans_other ,Vector3 Vec3_s, Vector3 Vec3_e)
	{
		// Generations is re-drawn on every call, so the value set by LightningLVEffect is
		// overwritten.
		_generations = iRand(6, 10);
		DigitalRuby.ThunderAndLightning.Lightning_.generations = _generations;
		DigitalRuby.ThunderAndLightning.Lightning_.count = _count;
		DigitalRuby.ThunderAndLightning.Lightning_.duration = _duration;
		DigitalRuby.ThunderAndLightning.Lightning_.chaosFactor = _chaosFactor;
		DigitalRuby.ThunderAndLightning.Lightning_.trunkWidth = _trunkWidth;
		DigitalRuby.ThunderAndLightning.Lightning_.forkedness = _forkedness;
		DigitalRuby.ThunderAndLightning.Lightning_.glowIntensity = _glowIntensity;		
		DigitalRuby.ThunderAndLightning.Lightning_.growthMultiplier = _growthMultiplier;
		DigitalRuby.ThunderAndLightning.Lightning_.fadePercent = _fadePercent;
		DigitalRuby.ThunderAndLightning.Lightning_.glowWidthSlider = _glowWidthSlider;

        DigitalRuby.ThunderAndLightning.Lightning_.CallLightning(Trans_other, Vec3_s, Vec3_e);
	}

    public void LightningLVEffect(int i_index)
    {
        // Case 0 resets every setting, while cases 1 and 2 change only some fields on top of the
        // current values, and other indices change nothing.
        switch (i_index)
        {
            case 0:
                _generations = 6;
                _count = 1;
                _duration = 0.12f;
                _chaosFactor = 0.1f;
                _trunkWidth = 0.05f;
                _forkedness = 0.1f;
                _glowIntensity = 0.1f;
                _growthMultiplier = 0.0f;
                _fadePercent = 0.15f;
                _glowWidthSlider = 0.0f;
                break;
            case 1:
                _forkedness = 0.44f;
                break;
            case 2:
                _forkedness = 0.74f;
                _trunkWidth = 0.1f;
                break;
        }
    }
}
