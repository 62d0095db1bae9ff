// Stand-ins for the third-party assets the game's scripts call (none is on NuGet), written from those calls:
// EasyTouch's EasyJoystick and MovingJoystick, Unity Standard Assets' MotionBlur, the Action-RPG kit's
// AttackTriggerC, AIsetC and TPSCameraC, and NavigationAI's PatrolRoute.
using UnityEngine;

/// <summary>What a joystick event tells its handlers.</summary>
public class MovingJoystick
{
    public string joystickName;
    public Vector2 joystickAxis;
}

/// <summary>
/// An on-screen stick. While the player holds it at an axis it moves the axis transforms by axis × speed ×
/// deltaTime each frame (X along their right, Y along their forward) and raises On_JoystickMove; on release
/// it raises On_JoystickMoveEnd. Its object's name is the joystick's name.
/// </summary>
public class EasyJoystick : MonoBehaviour
{
    public delegate void JoystickMoveHandler(MovingJoystick move);
    public static event JoystickMoveHandler On_JoystickMove;
    public static event JoystickMoveHandler On_JoystickMoveEnd;

    public Vector2 speed = new Vector2(5, 5);
    public Transform XAxisTransform, YAxisTransform;

    Vector2 axis;
    bool held, released;

    /// <summary>The player's finger on the stick (host side).</summary>
    public void Hold(Vector2 stickAxis) { axis = stickAxis; held = true; }

    /// <summary>The player's finger off the stick (host side).</summary>
    public void Release() { released = held; held = false; }

    void Update()
    {
        MovingJoystick move = new MovingJoystick { joystickName = name, joystickAxis = held ? axis : new Vector2(0, 0) };
        if (held)
        {
            if (XAxisTransform != null) XAxisTransform.position += XAxisTransform.right * (axis.x * speed.x * Time.deltaTime);
            if (YAxisTransform != null) YAxisTransform.position += YAxisTransform.forward * (axis.y * speed.y * Time.deltaTime);
            if (On_JoystickMove != null) On_JoystickMove(move);
        }
        else if (released)
        {
            released = false;
            if (On_JoystickMoveEnd != null) On_JoystickMoveEnd(move);
        }
    }

    public override string ToString() { return "stick " + (held ? "held at " + axis : "free") + ", speed " + speed; }
}

namespace UnityStandardAssets.ImageEffects
{
    /// <summary>The camera's motion blur; on or off.</summary>
    public class MotionBlur : MonoBehaviour
    {
        public override string ToString() { return "motion blur " + (enabled ? "on" : "off"); }
    }
}

/// <summary>The attack combo: the clips the player's attacks play in turn.</summary>
public class AttackTriggerC : MonoBehaviour
{
    public AnimationClip[] attackCombo;
    public override string ToString() { return "combo " + string.Join(", ", System.Array.ConvertAll(attackCombo, c => c ? c.name : "-")); }
}

/// <summary>The kit's enemy AI, by its follow state: it attacks while the player is within detectRange, else idles.</summary>
public class AIsetC : MonoBehaviour
{
    public enum AIState { Idle, Attack }
    public AIState followState;
    public float detectRange = 5f;

    void Update()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        followState = player != null && Vector3.Distance(player.transform.position, transform.position) <= detectRange ? AIState.Attack : AIState.Idle;
    }

    public override string ToString() { return "AI " + followState; }
}

/// <summary>The kit's third-person camera; on or off.</summary>
public class TPSCameraC : MonoBehaviour
{
    public override string ToString() { return "TPS camera " + (enabled ? "on" : "off"); }
}

namespace NavigationAI
{
    /// <summary>A patrol route: its points in order.</summary>
    public class PatrolRoute : MonoBehaviour
    {
        public Transform[] patrolPoints;
    }
}
