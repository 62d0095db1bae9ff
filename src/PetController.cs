using UnityEngine;

public class PetController : MonoBehaviour
{

    Animator m_Animator;

    void Start()
    {

        //Fetch the Animator Component from the GameObject
        m_Animator = GetComponent<Animator>();

    }

    /// <summary>
    /// Fires the "eating" trigger on the Animator fetched in Start, so it must not be called before
    /// Start has run.
    /// </summary>
    public void Eating()
    {
        m_Animator.SetTrigger("eating");

    }
}
