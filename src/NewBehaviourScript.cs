/*
 * Each frame, points this object at the object named "menu", moves it there, then clamps it inside
 * the main camera's view so it stays at the screen edge while the target is off screen.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    Transform target;
    Vector3 v_diff;
    public Camera  camera;
    private float atan2;
    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("menu") != null)
        {
            target = GameObject.Find("menu").transform;
            v_diff = (target.position - transform.position);
            // Angle of the offset in the XY plane. The minus 90 makes local up face the target: an
            // offset straight up gives 90 degrees and then a rotation of 0.
            atan2 = Mathf.Atan2(v_diff.y, v_diff.x);
            transform.rotation = Quaternion.Euler(0f, 0f, atan2 * Mathf.Rad2Deg - 90);
            // A maximum step of 1000 moves the object onto the target unless the target is more
            // than 1000 units away.
            transform.position = Vector3.MoveTowards(transform.position,target.transform.position,1000);
            Vector3 pos = Camera.main.WorldToViewportPoint(transform.position);
            // Viewport coordinates run from 0 to 1, so clamping pins the object to the nearest
            // screen edge.
            pos.x = Mathf.Clamp01(pos.x);
            pos.y = Mathf.Clamp01(pos.y);
            transform.position = Camera.main.ViewportToWorldPoint(pos);


        }
    }


}
