/*
 * Handles the player entering an inner door from outside. It opens the door, hides the parent's
 * first child, turns dCheck on and innerDCheck off, shows nextRoomItems and starts its DoubleCheck
 * child's countdown. The door closes in two stages over 5 s.
 */
using System.Collections;
using UnityEngine;

public class InnerDoorOpenOutside : MonoBehaviour
{

    public GameObject previousRoomItems, nextRoomItems, dCheck, innerDCheck;

    Animator m_Animator;
    BoxCollider boxcollider;

    Transform insideObject;

    // Use this for initialization
    void Start()
    {

        m_Animator = GetComponentInParent<Animator>();
        boxcollider = GetComponentInParent<BoxCollider>();

        // This takes the first child by index, so the inside object must stay first in the
        // hierarchy.
        insideObject = transform.parent.GetChild(0).transform;
    }

    void OnTriggerEnter(Collider other)
    {
        print("Parent = " + transform.parent.name);

        if (other.gameObject.CompareTag("Player"))
        {
            m_Animator.SetBool("openDoor", true);

            insideObject.gameObject.SetActive(false);
            GetComponent<BoxCollider>().enabled = false;

            dCheck.SetActive(true);
            innerDCheck.SetActive(false);
            nextRoomItems.SetActive(true);

            // If the "DoubleCheck" child is missing, Find returns null and this line throws, so no
            // close is scheduled.
            GameObject doubleCheck = nextRoomItems.transform.Find("DoubleCheck").gameObject;

            doubleCheck.GetComponent<DoubleCheck>().enabled = true;
            doubleCheck.GetComponent<DoubleCheck>().StartCountDown();

            StartCoroutine(shutDoor(other.gameObject));
            if (!boxcollider.isTrigger) boxcollider.enabled = false;
        }
    }
    IEnumerator shutDoor(GameObject player)
    {
        yield return new WaitForSeconds(2);

        // MoveTowards runs only once here, moving the player at most Time.deltaTime * 2 toward the
        // inside object, about 0.03 units at 60 fps.
        player.transform.position = Vector3.MoveTowards(player.transform.position, insideObject.position, Time.deltaTime * 2f);

        yield return new WaitForSeconds(3);
        m_Animator.SetBool("openDoor", false);
        GetComponent<BoxCollider>().enabled = true;
        insideObject.gameObject.SetActive(true); 
        boxcollider.enabled = true;

        previousRoomItems.SetActive(false);
    }
}
