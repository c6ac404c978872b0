/*
 * Plays a shader dissolve on this object's renderer for a fire, ice or lightning skill, then
 * configures the MeshExploder on the same object and explodes it, while capping explosions across
 * all instances. LimitedExplode_Type is the entry point: it fills cached references if needed,
 * runs the skill's dissolve coroutine, and restores the original shader afterwards. Each dissolve
 * coroutine ends in LimitedExplode_, which shakes the player camera and explodes only when the
 * shared timestamp queue allows it.
 */
using System.Collections.Generic; // Queue
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;


public class ExplosionLimit : Root_Common {
  /// <summary>
  /// Length in seconds of the sliding window that the rate limit counts over.
  /// </summary>
  const float interval = 2;
  const int maximumExplosionsPerInterval = 30;
  private PlayerControl CS_player;
  private MeshExploder CS_meshExploder;

  /// <summary>
  /// Shader_this is overwritten in Start with the renderer's own shader, so it can be put back once
  /// the dissolve ends.
  /// </summary>
  public Shader Shader_this, dissolveShader;
  public Texture2D dissolvePattern, dissolvePattern_Color, dissolvePattern_ColorIce;

  float sliceAmount;
  float dissolveSpeed = 1.2f;
  bool dissolve;
  bool is_shielder;
  Renderer Renderer_this;

  /// <summary>
  /// Shared by every instance: the Time.time of each explosion still inside the window, oldest
  /// first; LimitedExplode_ adds only while fewer than 30 are held.
  /// </summary>
  private static Queue<float> explosionTimes = new Queue<float>(maximumExplosionsPerInterval);
  void Start() {
    Shader_this = GetComponent<Renderer>().material.shader;
    Renderer_this = transform.GetComponent<Renderer>();
    if (CS_player == null) {
      // Needs an object tagged Player_ carrying PlayerControl; if none is found, GetComponent is
      // called on null and throws.
      CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();
    }    
  }

  public IEnumerator LimitedExplode_Type(UISkillType _skillType, bool is_shield) {
    is_shielder = is_shield;
    /*
     * When the queue holds more than the maximum number of explosions in interval seconds,
     * skip this explosion.
     */
    if ( explosionTimes.Count > maximumExplosionsPerInterval ) {
      yield break;
    }

    // Covers a call that arrives while Shader_this is still null, such as before Start: a shield
    // reads its MeshRenderer, anything else its SkinnedMeshRenderer.
    if (Shader_this == null) {
      if (!is_shielder) {
        Shader_this = GetComponent<SkinnedMeshRenderer>().material.shader;
      }
      else {
        Shader_this = GetComponent<MeshRenderer>().material.shader;
      }
      Renderer_this = transform.GetComponent<Renderer>();
      CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();
    }
    if (CS_meshExploder == null) {
      CS_meshExploder = GetComponent<MeshExploder>();
    }

    // Skill types other than these three skip both the dissolve and the explosion and only restore
    // the shader.
    switch (_skillType) {
      case UISkillType.Skill_Fire:
        yield return StartCoroutine(DissolveEffect_Fire_Animation());
        break;
      case UISkillType.Skill_Ice:
        yield return StartCoroutine(DissolveEffect_Ice_Animation());
        break;
      case UISkillType.Skill_Lighting:
        yield return StartCoroutine(DissolveEffect_Lightning_Animation());
        break;
    }
    Renderer_this.material.shader = Shader_this;
    yield return null;
  }

  #region 火焰能量技能的溶解与爆炸
  IEnumerator DissolveEffect_Fire_Animation() {
    Renderer_this.material.shader = dissolveShader;
    Renderer_this.material.SetTexture("_SliceGuide", dissolvePattern);
    // A random offset of 1 to 10 on each axis makes the dissolve pattern differ from one object to
    // the next.
    Renderer_this.material.SetTextureOffset("_SliceGuide", new Vector2(UnityEngine.Random.Range(1f, 10f), UnityEngine.Random.Range(1f, 10f)));
    Renderer_this.material.SetTexture("_BurnRamp", dissolvePattern_Color);
    Renderer_this.material.SetFloat("_BurnSize", .062f);

    dissolve = true;
    sliceAmount = 0.2f;
    //Start the burning slicing
    while (dissolve) {
      // sliceAmount starts at 0.2 and stops past 0.45; at 60 fps each frame adds about 0.02, so
      // the dissolve lasts 13 frames.
      sliceAmount += Time.deltaTime * dissolveSpeed;
      Renderer_this.material.SetFloat("_SliceAmount", sliceAmount);
      if (Renderer_this.material.GetFloat("_SliceAmount") > .45f) {
        dissolve = false;
      }
      yield return null;
    }
    //本来是由鼠标点击事件执行爆炸的，现在需要由我们自己执行
    CS_meshExploder.type = MeshExploder.ExplosionType.Visual;
    CS_meshExploder.useGravity = true;
    CS_meshExploder.minSpeed = -2f;
    CS_meshExploder.maxSpeed = 7f;
    CS_meshExploder.minRotationSpeed = 10;
    CS_meshExploder.maxRotationSpeed = 250;
    CS_meshExploder.fadeTime = .5f;
    CS_meshExploder.fadeWaitTime = 0.5f;

    yield return StartCoroutine(LimitedExplode_());
  }
  #endregion

  #region 寒冰能量技能的溶解与爆炸
  IEnumerator DissolveEffect_Ice_Animation() {
    Renderer_this.material.shader = dissolveShader;
    Renderer_this.material.SetTexture("_SliceGuide", dissolvePattern);
    Renderer_this.material.SetTextureOffset("_SliceGuide", new Vector2(UnityEngine.Random.Range(1f, 10f), UnityEngine.Random.Range(1f, 10f)));
    Renderer_this.material.SetTexture("_BurnRamp", dissolvePattern_ColorIce);
    Renderer_this.material.SetFloat("_BurnSize", .38f);

    dissolve = true;
    sliceAmount = 0.2f;
    //Start the burning slicing
    while (dissolve) {
      sliceAmount += Time.deltaTime * dissolveSpeed;
      Renderer_this.material.SetFloat("_SliceAmount", sliceAmount);
      if (Renderer_this.material.GetFloat("_SliceAmount") > .45f) {
        dissolve = false;
      }
      yield return null;
    }
    // Ice keeps gravity and fire's fade times but sets both rotation speeds to zero.
    CS_meshExploder.type = MeshExploder.ExplosionType.Visual;
    CS_meshExploder.useGravity = true;
    CS_meshExploder.minSpeed = 1.5f;
    CS_meshExploder.maxSpeed = 0;
    CS_meshExploder.minRotationSpeed = 0;
    CS_meshExploder.maxRotationSpeed = 0;
    CS_meshExploder.fadeTime = .5f;
    CS_meshExploder.fadeWaitTime = 0.5f;

    yield return StartCoroutine(LimitedExplode_());
  }
  #endregion

  #region 雷电能量技能的溶解与爆炸
  IEnumerator DissolveEffect_Lightning_Animation() {
    Renderer_this.material.shader = dissolveShader;
    Renderer_this.material.SetTexture("_SliceGuide", dissolvePattern);
    Renderer_this.material.SetTextureOffset("_SliceGuide", new Vector2(UnityEngine.Random.Range(1f, 10f), UnityEngine.Random.Range(1f, 10f)));
    Renderer_this.material.SetTexture("_BurnRamp", dissolvePattern_Color);
    Renderer_this.material.SetFloat("_BurnSize", .062f);

    dissolve = true;
    sliceAmount = 0.2f;
    //Start the burning slicing
    while (dissolve) {
      sliceAmount += Time.deltaTime * dissolveSpeed;
      Renderer_this.material.SetFloat("_SliceAmount", sliceAmount);
      if (Renderer_this.material.GetFloat("_SliceAmount") > .45f) {
        dissolve = false;
      }
      yield return null;
    }

    CS_meshExploder.type = MeshExploder.ExplosionType.Visual;
    // Lightning pieces float without gravity, spin at 350 to 380 and fade for 1 s with no wait
    // first.
    CS_meshExploder.useGravity = false;
    CS_meshExploder.minSpeed = -5f;
    CS_meshExploder.maxSpeed = 6f;
    CS_meshExploder.minRotationSpeed = 350;
    CS_meshExploder.maxRotationSpeed = 380;
    CS_meshExploder.fadeTime = 1f;
    CS_meshExploder.fadeWaitTime = 0;
    yield return StartCoroutine(LimitedExplode_());
  }
  #endregion
  
  public IEnumerator LimitedExplode_() {
    // The camera shakes on every call, even when the limit below drops the explosion.
    CS_player.Action_CamShake();
    float _f_timeNow = Time.time;
    // Drops timestamps at least interval seconds older than the time read above, yielding a frame
    // after each removal.
    while ( explosionTimes.Count > 0 && explosionTimes.Peek() <= _f_timeNow - interval ) {
      explosionTimes.Dequeue();
      yield return null;
    }

    // Example: with 30 timestamps still inside the last 2 s, nothing is enqueued and the mesh is
    // not exploded.
    if ( explosionTimes.Count < maximumExplosionsPerInterval ) {
      explosionTimes.Enqueue(_f_timeNow);
      GetComponent<MeshExploder>().Explode();
    }
    yield return null;
  }
}
