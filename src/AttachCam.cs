using UnityEngine;
using System.Collections;

/// <summary>
/// The play camera's rig: eases after the hero at Vec3_distance and shakes on request. During a
/// scene load it holds still and snaps back onto the hero when the load is done.
/// </summary>
public class AttachCam : Root_Common
{
    public Vector3 Vec3_distance;           // rig position relative to the hero
    public float f_followSpeed = 5f;
    public float f_shakePower = 0.2f;
    public float f_shakeSpeed = 50f;

    Transform Trans_this;
    Transform Trans_player;
    Vector3 Vec3_followPos;

    bool is_follow;
    float f_upDownTime;
    float f_leftRightTime;

    void Start()
    {
        Trans_this = transform;
        Trans_player = GameObject.FindWithTag("Player_").transform;

        Vec3_followPos = Trans_player.position + Vec3_distance;
        Trans_this.position = Vec3_followPos;
        is_follow = true;
    }

    void LateUpdate()
    {
        if (!is_follow)
            return;

        Vec3_followPos = Vector3.Lerp(Vec3_followPos, Trans_player.position + Vec3_distance, f_followSpeed * Time.deltaTime);

        // Each shake swings around the follow position until its time runs out, then the camera
        // is back on it.
        Vector3 _Vec3_shake = Vector3.zero;
        if (f_upDownTime > 0f)
        {
            f_upDownTime -= Time.deltaTime;
            _Vec3_shake += Vector3.up * (Mathf.Sin(f_upDownTime * f_shakeSpeed) * f_shakePower);
        }
        if (f_leftRightTime > 0f)
        {
            f_leftRightTime -= Time.deltaTime;
            _Vec3_shake += Trans_this.right * (Mathf.Cos(f_leftRightTime * f_shakeSpeed) * f_shakePower);
        }

        Trans_this.position = Vec3_followPos + _Vec3_shake;
    }

    public void StartUpDownShake(float f_time)
    {
        f_upDownTime = f_time;
    }

    public void StartLeftRightShake(float f_time)
    {
        f_leftRightTime = f_time;
    }

    public void LoadingAction(bool is_state)
    {
        is_follow = is_state;
        f_upDownTime = 0f;
        f_leftRightTime = 0f;

        if (is_follow)
            Vec3_followPos = Trans_player.position + Vec3_distance;
        Trans_this.position = Vec3_followPos;
    }
}
