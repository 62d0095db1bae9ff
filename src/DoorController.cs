/*
 * Opens an animated door. An Enemy entering the trigger opens it directly. A Player entering only
 * shows OpenButton, and the handler OpenDoor plays the player's button-push animation, fires the
 * door's open trigger, and hides the button and the particles.
 */
using UnityEngine;

public class DoorController : MonoBehaviour {
    private Animator m_Animator;
    public GameObject OpenButton;
    public GameObject Player;
    public GameObject particles;
    // Start is called before the first frame update
    void Start()
    {
        m_Animator = GetComponent<Animator>();

    }

        private void OnTriggerEnter(Collider other)
        {
        if (other.gameObject.CompareTag("Player"))
        {
            OpenButton.SetActive(true);
        }else if (other.gameObject.CompareTag("Enemy"))
        {
            m_Animator.SetTrigger("open");
        }
        }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && OpenButton != null)
        {
            OpenButton.SetActive(false);
        }
    }

    /// <summary>
    /// Player must carry an Animator with a ButtonPush_RH state; particles may be left unassigned.
    /// </summary>
    public void OpenDoor()
    {
        Player.GetComponent<Animator>().Play("ButtonPush_RH");
       m_Animator.SetTrigger("open");
       OpenButton.SetActive(false);
        
        if (particles != null)
        {
            particles.SetActive(false);
        }
    }
}
