/*
 * Watches this object's Animator, and once base layer 0 is in the Death_1 state, hides the bounds
 * object and disables itself so the check stops running.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyCoveredArea : MonoBehaviour {
    public GameObject bounds; 
    private Animator m_Animator;
    private EnterIntoTrigger trigger;
    // Use this for initialization
    void Start () {
        trigger= GetComponentInParent<LevelManager>();
        m_Animator = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
	

        AnimatorStateInfo m_state = m_Animator.GetCurrentAnimatorStateInfo(0);
        if (m_state.IsName("Death_1"))
        {
            bounds.SetActive(false);
            this.enabled = false;
        }

    }
}
