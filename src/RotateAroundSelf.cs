/*
 * Rotates the object each frame by dir times speed, an amount per frame.
 */
using UnityEngine;

public class RotateAroundSelf : MonoBehaviour
{
    public Vector3 dir;
    public float speed;
    void Update () {
            transform.Rotate (dir * speed);
    }
}
