/*
 * Handles the player passing an inner door from its inside trigger. It opens the door with
 * "inside", hides the sibling "Outside" object, turns dCheck off and innerDCheck on, and shows
 * nextRoomItems. Five seconds later shutDoor closes the door and hides previousRoomItems.
 */
using System.Collections;
using UnityEngine;

public class InnerDoorOpenInside : MonoBehaviour {

    public GameObject previousRoomItems, nextRoomItems, dCheck, innerDCheck;

    Animator m_Animator;
    BoxCollider boxcollider;

    Transform outsideObject;

	// Use this for initialization
	void Start () {

        m_Animator = GetComponentInParent<Animator>();
        boxcollider = GetComponentInParent<BoxCollider>();

        outsideObject = transform.parent.Find("Outside").transform; 
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            m_Animator.SetBool("inside", true);

            outsideObject.gameObject.SetActive(false);

            dCheck.SetActive(false);
            innerDCheck.SetActive(true);

            nextRoomItems.SetActive(true);

            // There is no StopAllCoroutines here, so each entry starts its own 5 s timer and the
            // first one to finish closes the door.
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

        previousRoomItems.SetActive(false);
    }
}
