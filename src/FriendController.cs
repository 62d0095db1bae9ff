/*
 * Walks a character with the Animator's walk bool until it comes within 1 unit of m_StoppingPoint,
 * then clears walk and disables itself.
 */
using UnityEngine;

public class FriendController : MonoBehaviour {
    private Animator m_Animator;
    public GameObject m_StoppingPoint;
    private Vector3 stopPoint;
    private float RMDist;
    private bool walking=true;
    // Use this for initialization
    void Start () {
        m_Animator = GetComponent<Animator>();
        m_Animator.SetBool("walk", true);
        // The position is cached once at Start, so moving the stopping point later has no effect.
        stopPoint = m_StoppingPoint.transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        RMDist = Vector3.Distance(transform.position, stopPoint);
        if (RMDist < 1 && walking)
        {
            m_Animator.SetBool("walk", false);
            walking = false;
            this.enabled = false;
        }
    }
}
