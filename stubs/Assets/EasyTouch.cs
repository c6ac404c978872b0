// Stand-in for the EasyTouch asset's virtual joystick. While a finger holds the stick it sends
// On_JoystickMove with a MovingJoystick to its receiver every frame, and On_JoystickMoveEnd when
// the finger lifts. The host's `left`/`right` commands are the finger (Hold/Release).
using UnityEngine;

public class MovingJoystick
{
    public EasyJoystick joystick;
    public Vector2 joystickAxis;

    /// <summary>The stick's direction, clockwise from straight up.</summary>
    public float Axis2Angle(bool inDegree)
    {
        float a = Mathf.Atan2(joystickAxis.x, joystickAxis.y);
        return inDegree ? a * Mathf.Rad2Deg : a;
    }
}

public class EasyJoystick : MonoBehaviour
{
    public GameObject receiverGameObject;
    public Texture2D touchTexture;
    bool held;
    Vector2 axis;

    /// <summary>A finger pushes the stick fully toward that angle (degrees, clockwise from up).</summary>
    public void Hold(float angle)
    {
        axis = new Vector2(Mathf.Sin(angle * Mathf.Deg2Rad), Mathf.Cos(angle * Mathf.Deg2Rad));
        held = true;
    }

    public void Release()
    {
        if (!held) return;
        held = false;
        Send("On_JoystickMoveEnd");
    }

    void Update()
    {
        if (held) Send("On_JoystickMove");
    }

    void Send(string message)
    {
        if (receiverGameObject == null || !receiverGameObject.activeInHierarchy) return;
        receiverGameObject.SendMessage(message, new MovingJoystick { joystick = this, joystickAxis = axis },
            SendMessageOptions.DontRequireReceiver);
    }
}
