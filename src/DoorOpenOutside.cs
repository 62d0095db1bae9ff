/*
 * Opens the door from its outer side for the player or an enemy. It sets "openDoor", tells the
 * LevelManager, hides the sibling "Inside" object and shows RoomItems if enabled, then undoes the
 * opening 2 s later.
 */
using System.Collections;
using UnityEngine;

public class DoorOpenOutside : MonoBehaviour
{

    public GameObject RoomItems;
    public bool hasRoomItems;

    public bool DoorTrigger;

    Animator m_Animator;
    BoxCollider boxcollider;

    Transform insideObject;

    EnterIntoTrigger trigger;

    // Use this for initialization
    void Start()
    {

        m_Animator = GetComponentInParent<Animator>();
        boxcollider = GetComponentInParent<BoxCollider>();

        insideObject = transform.parent.Find("Inside").transform;

        trigger = FindObjectOfType<LevelManager>();
    }

    void OnTriggerEnter(Collider other)
    {
        print("Parent = " + transform.parent.name);

        if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Enemy"))
        {
            m_Animator.SetBool("openDoor", true);
            FindObjectOfType<LevelManager>().DoorOpening();

            insideObject.gameObject.SetActive(false);
            // Turning off this object's own BoxCollider stops this box from raising further
            // entries until shutDoor re-enables it 2 s later.
            GetComponent<BoxCollider>().enabled = false;

            if (DoorTrigger && transform.parent.name.Equals("DoorP"))
            {
                trigger.DoorTriggered();
            }

            // RoomItems stays visible after this side closes; DoorOpenInside hides it when its own
            // 5 s timer ends.
            if (hasRoomItems && RoomItems != null)
            {
                RoomItems.SetActive(true);
            }

            StartCoroutine(shutDoor(other.gameObject));
            if (!boxcollider.isTrigger) boxcollider.enabled = false;
        }
    }
    IEnumerator shutDoor(GameObject player)
    {
        yield return new WaitForSeconds(2);

        m_Animator.SetBool("openDoor", false);
        GetComponent<BoxCollider>().enabled = true;
        insideObject.gameObject.SetActive(true);
        boxcollider.enabled = true;
    }
}
