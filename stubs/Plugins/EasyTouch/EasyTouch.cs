// Stand-in for Hedgehog Team's EasyTouch / EasyJoystick: the touch and joystick events and the data handed to their handlers.
using System;
using UnityEngine;

public class Gesture
{
    public int fingerIndex;
    public Vector2 position;
    public Vector2 deltaPosition;
    public GameObject pickObject;
    public EasyTouch.SwipeType swipe;

    // Screen point of the touch to world; z is the distance from the camera, or a world z when worldZ is set.
    public Vector3 GetTouchToWordlPoint(float z, bool worldZ = false)
    {
        Camera cam = Camera.main;
        if (worldZ)
            z -= cam.transform.position.z;
        return cam.ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, z));
    }
}

public static class EasyTouch
{
    public enum SwipeType { None, Left, Right }

    public static event Action<Gesture> On_TouchStart;
    public static event Action<Gesture> On_TouchDown;
    public static event Action<Gesture> On_TouchUp;
    public static event Action<Gesture> On_Cancel;

    // The host feeds touches through these, as the input layer does each frame.
    public static void RaiseTouchStart(Gesture g) { On_TouchStart?.Invoke(g); }
    public static void RaiseTouchDown(Gesture g) { On_TouchDown?.Invoke(g); }
    public static void RaiseTouchUp(Gesture g) { On_TouchUp?.Invoke(g); }
}

public class MovingJoystick
{
    public Vector2 joystickAxis;
    public Vector2 joystickValue;
}

public static class EasyJoystick
{
    public static event Action<MovingJoystick> On_JoystickMove;
    public static event Action<MovingJoystick> On_JoystickMoveEnd;

    // The host feeds the stick's moves through this, as the joystick does each frame it is held (an axis of 0 lets go).
    public static void RaiseJoystickMove(MovingJoystick m) { On_JoystickMove?.Invoke(m); }
}
