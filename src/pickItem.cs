/*
 * Offers the player an action when they enter this trigger. The flags are tested in the order
 * pickupItem, placeItem, throwParticles, PlayAnimation, Trigger, and only the first one that is
 * set acts. The first four branches pass data to the player's PlayerMovement component: the item,
 * the m_Animation choice, or the position and rotation of this object's first child. They then
 * show the first pickup or push button.
 */
using UnityEngine;
using UnityEngine.UI;

public class pickItem : MonoBehaviour {

    public GameObject item;
    public Button[] pickup, push;

    /// <summary>
    /// The inspector limits m_Animation to 1 or 2, and the value is passed unchanged to the player.
    /// </summary>
    [Range(1,2)]
    public int m_Animation;

    public bool placeItem, pickupItem, throwParticles, requirePosition, PlayAnimation, Trigger;

    PlayerMovementListener listener;
    EnterIntoTrigger trigger;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (pickupItem)
            {
                listener = other.gameObject.GetComponent<PlayerMovement>();

                listener.ItemToPickUp(item, m_Animation);

                if (requirePosition)
                {
                    // The first child marks where the player should stand and face, so it must
                    // exist for every branch except Trigger.
                    listener.PlayerPosition(gameObject.transform.GetChild(0).transform.position);
                    listener.PlayerRotation(gameObject.transform.GetChild(0).transform.rotation);
                }

                pickup[0].gameObject.SetActive(true);
            }
            else if (placeItem)
            {
                listener = other.gameObject.GetComponent<PlayerMovement>();

                Vector3 explodePos = gameObject.transform.GetChild(0).gameObject.transform.position;

                listener.PlayerRotation(gameObject.transform.GetChild(0).transform.rotation);
                listener.PlaceItem(explodePos, m_Animation);

                pickup[0].gameObject.SetActive(true);
            }
            else if (throwParticles)
            {
                listener = other.gameObject.GetComponent<PlayerMovement>();

                Vector3 explodePos = gameObject.transform.GetChild(0).gameObject.transform.position;

                listener.ThrowParticles(gameObject, explodePos, m_Animation);

                pickup[0].gameObject.SetActive(true);
            }
            else if (PlayAnimation)
            {
                listener = other.gameObject.GetComponent<PlayerMovement>();

                listener.PlayerPosition(gameObject.transform.GetChild(0).transform.position);
                listener.PlayerRotation(gameObject.transform.GetChild(0).transform.rotation);

                push[0].gameObject.SetActive(true);
            }
            else if (Trigger)
            {
                // The Trigger branch looks for LevelManager on this object or its parents rather
                // than going through the player.
                trigger = gameObject.GetComponentInParent<LevelManager>();

                trigger.TriggeredTwo();
            }
        }
    }
}
