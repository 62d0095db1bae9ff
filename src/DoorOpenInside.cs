/*
 * Opens the door when the player or an enemy enters this trigger. It sets the Animator's "inside"
 * flag, tells the LevelManager a door is opening and hides the sibling "Outside" object. shutDoor
 * undoes all of this 5 s after the last entry and hides RoomItems, which DoorOpenOutside shows on
 * its own entry.
 */
using System.Collections;
using UnityEngine;

public class DoorOpenInside : MonoBehaviour {

    public GameObject RoomItems;
    public bool hasRoomItems;

    public bool DoorTrigger;

    Animator m_Animator;
    BoxCollider boxcollider;

    Transform outsideObject;

    EnterIntoTrigger trigger;

	// Use this for initialization
	void Start () {

        m_Animator = GetComponentInParent<Animator>();
        boxcollider = GetComponentInParent<BoxCollider>();

        outsideObject = transform.parent.Find("Outside").transform;

        // The scene's LevelManager is held through its EnterIntoTrigger type, and only
        // DoorTriggered is called through this field.
        trigger = FindObjectOfType<LevelManager>();
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            m_Animator.SetBool("inside", true);
            FindObjectOfType<LevelManager>().DoorOpening();

            outsideObject.gameObject.SetActive(false);

            // Only a door whose parent is named exactly "DoorP", with DoorTrigger set, reports to
            // the level.
            if (DoorTrigger && transform.parent.name.Equals("DoorP"))
            {
                trigger.DoorTriggered();
            }

            // Each entry restarts the timer, so the door closes 5 s after the last entry.
            StopAllCoroutines();
            StartCoroutine(shutDoor()); 
            // A solid (non-trigger) collider is switched off so the body can pass through;
            // shutDoor switches it back on.
            if (!boxcollider.isTrigger) boxcollider.enabled = false;
        }
        else if (other.gameObject.CompareTag("Enemy"))
        {
            // Enemies get exactly the same handling as the player.
            m_Animator.SetBool("inside", true);
            FindObjectOfType<LevelManager>().DoorOpening();

            outsideObject.gameObject.SetActive(false);

            if (DoorTrigger && transform.parent.name.Equals("DoorP"))
            {
                trigger.DoorTriggered();
            }

            StopAllCoroutines();
            StartCoroutine(shutDoor());
            if (!boxcollider.isTrigger) boxcollider.enabled = false;
        }
    }
    IEnumerator shutDoor()
    {
        yield return new WaitForSeconds(5);
        m_Animator.SetBool("inside", false); 
        outsideObject.gameObject.SetActive(true);
        boxcollider.enabled = true;

        if (hasRoomItems && RoomItems != null) RoomItems.SetActive(false);
    }
}
