/*
 * Drives an NPC that, once RunAway is called, runs on its NavMeshAgent toward Target and stops the
 * run animation when within 5 units. While the player is inside its trigger, it shows the Push2
 * button chosen by gameplay.count. gotCought stops the run, disables the agent and plays Hit.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
public class bully2 : MonoBehaviour {
    public GameObject Target;
	public Button[] Push2;
    private Animator m_Animator;
    private NavMeshAgent m_Agent;
    private bool running;

    // Start is called before the first frame update
    void Start()
    {
        m_Animator = GetComponent<Animator>();
        m_Agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update() {
        if (running)
        {
            // Setting a destination is skipped while the agent is disabled, but the distance check
            // below still runs.
            if (gameObject.GetComponent<NavMeshAgent>().enabled)
            {
                m_Agent.destination = Target.transform.position;
                transform.LookAt(Target.transform.position);
            }
            // Within 5 units, running is cleared so Update stops steering; the agent itself stays
            // enabled.
            if (Vector3.Distance(transform.position, Target.transform.position) <= 5)
            {
                m_Animator.SetBool("run", false);
                running = false;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // gameplay.count is used as the index into Push2, so the array needs an entry for each
            // count value that can occur.
            Push2[gameplay.count].gameObject.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Push2[gameplay.count].gameObject.SetActive(false);
        }
    }
    public void RunAway()
    {
        // Falls back to GetComponent when RunAway is called before Start has cached the Animator.
        if (m_Animator != null)
        {
            m_Animator.SetBool("anger", false);
            m_Animator.SetBool("run", true);
        }
        else
        {
            gameObject.GetComponent<Animator>().SetBool("anger", false);
            gameObject.GetComponent<Animator>().SetBool("run", true);
        }
        gameObject.GetComponent<NavMeshAgent>().enabled = true;
        running = true;
    }
    public void gotCought()
    {
        running = false;
        gameObject.GetComponent<NavMeshAgent>().enabled = false;
        m_Animator.Play("Hit");
    }
}
