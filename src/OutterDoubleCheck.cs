/*
 * Keeps a room's item group active while the player is around. SwitchOffRoom starts a 6 second
 * countdown that deactivates RoomItems. A player entering the trigger cancels any pending
 * countdown and reactivates the items.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class OutterDoubleCheck : MonoBehaviour
{
    float time = 10;
    bool count;
    public GameObject RoomItems;
    bool PlayerEntered;
    Coroutine disableRoutine;

    public void SwitchOffRoom()
    {
        // Stopping the previous coroutine first means only one countdown runs at a time, and each
        // call restarts the 6 seconds.
        if (disableRoutine != null) StopCoroutine(disableRoutine);
        disableRoutine = StartCoroutine(DisableAllItems());
    }

    IEnumerator DisableAllItems()
    {
        yield return new WaitForSeconds(6f);
        RoomItems.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (disableRoutine != null)
            {
                // Nulling the handle lets the next SwitchOffRoom call start fresh without stopping
                // an already finished coroutine.
                StopCoroutine(disableRoutine);
                disableRoutine = null;
            }
            if (!RoomItems.activeInHierarchy)
            {
                RoomItems.SetActive(true);
            }
        }

    }
}
