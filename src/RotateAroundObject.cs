using UnityEngine;
public class RotateAroundObject : MonoBehaviour
{
    public Transform player;
    public Vector3 axis;
    public float angle;

    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        // The angle is applied per frame, not per second, so the orbit speed depends on frame
        // rate.
        transform.RotateAround(player.position, axis, angle);
    }
}
