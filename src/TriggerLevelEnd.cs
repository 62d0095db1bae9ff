/*
 * Ends or reports a level stage when something enters this trigger. OnTriggerEnter first matches
 * the collider by m_Tag or by the LAYER index, as detectionBase says, then acts on callType.
 * LEVEL_SUCCESS freezes the collider's rigidbody and calls Success on the parent LevelManager.
 * LEVEL_MANAGER calls Triggered, and LEVEL_FAIL calls TriggerFail, on the handler cached in Awake.
 * Every matched path hides particles when assigned and calls LevelState.ArrowNotNeeded; an
 * unmatched collider changes nothing.
 */
using UnityEngine;
using UnityEngine.AI;
using Utiltiy;

public class TriggerLevelEnd : MonoBehaviour
{
    /// <summary>
    /// Filled in Awake from the nearest LevelManager on this object or a parent; used by the
    /// LEVEL_MANAGER and LEVEL_FAIL cases.
    /// </summary>
    private EnterIntoTrigger enteredIntoTrigger;

    /// <summary>
    /// Layer index compared with the entering object's layer when detectionBase is LAYER.
    /// </summary>
    public int LAYER = 8;


    /// <summary>
    /// Tag compared by CompareTag when detectionBase is TAG.
    /// </summary>
    public string m_Tag = "Player";
    public  CallType callType;
    public  DetectionBase detectionBase;

    public GameObject particles;

    void Awake()
    {  
        enteredIntoTrigger = this.gameObject.GetComponentInParent<LevelManager>();
    }
    void OnTriggerEnter(Collider other)
    {
        if (callType.Equals(CallType.LEVEL_SUCCESS))
        {
            if (detectionBase.Equals(DetectionBase.TAG))
            {
                if (other.gameObject.CompareTag(m_Tag))
                {

                    //Level End
                    if (particles != null)
                    {
                        particles.SetActive(false);
                    }
                    // A collider without a rigidbody is skipped; otherwise FreezeAll stops all its
                    // movement and rotation.
                    if (other.gameObject.GetComponent<Rigidbody>() != null)
                    {
                        other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                    }
                    LevelState.ArrowNotNeeded();
                    // This path looks the LevelManager up again rather than using
                    // enteredIntoTrigger.
                    this.gameObject.GetComponentInParent<LevelManager>().Success();

                }
            }
            else if (detectionBase.Equals(DetectionBase.LAYER))
            {
                if (other.gameObject.layer == LAYER)
                {
                    //Level End
                    if (particles != null)
                    {
                        particles.SetActive(false);
                    }
                    if (other.gameObject.GetComponent<Rigidbody>() != null)
                    {
                        other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                    }
                    LevelState.ArrowNotNeeded();
                    this.gameObject.GetComponentInParent<LevelManager>().Success();

                }
            }
        }
        else if (callType.Equals(CallType.LEVEL_MANAGER))
        {
            if (detectionBase.Equals(DetectionBase.LAYER))
            {
                if (other.gameObject.layer == LAYER)
                {
                    //Level End
                    if (particles != null)
                    {
                        particles.SetActive(false);
                    }
                    LevelState.ArrowNotNeeded();
                    enteredIntoTrigger.Triggered();

                }
            }
            else if (detectionBase.Equals(DetectionBase.TAG))
            {
                if (other.gameObject.CompareTag(m_Tag))
                {

                    //Level End
                    if (particles != null)
                    {
                        particles.SetActive(false);
                    }

                    LevelState.ArrowNotNeeded();
                    enteredIntoTrigger.Triggered();

                }
            }
        }
        else if (callType.Equals(CallType.LEVEL_FAIL))
        {
            if (detectionBase.Equals(DetectionBase.LAYER))
            {
                if (other.gameObject.layer == LAYER)
                {
                    //Level End
                    if (particles != null)
                    {
                        particles.SetActive(false);
                    }
                    LevelState.ArrowNotNeeded();
                    enteredIntoTrigger.TriggerFail();

                }
            }
            else if (detectionBase.Equals(DetectionBase.TAG))
            {
                if (other.gameObject.CompareTag(m_Tag))
                {

                    //Level End
                    if (particles != null)
                    {
                        particles.SetActive(false);
                    }

                    LevelState.ArrowNotNeeded();
                    enteredIntoTrigger.TriggerFail();

                }
            }
        }

    }

    /// <summary>
    /// Explicit values fix the number each choice is saved as, so reordering the names keeps saved
    /// selections.
    /// </summary>
    public enum CallType
    {
        LEVEL_SUCCESS = 0,
        LEVEL_MANAGER = 1,
        LEVEL_FAIL = 2
    }

    /// <summary>
    /// Chooses whether OnTriggerEnter matches by m_Tag or by LAYER.
    /// </summary>
    public enum DetectionBase
    {
        TAG = 0,
        LAYER = 1
    }
}
