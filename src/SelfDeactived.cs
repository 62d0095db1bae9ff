/*
 * Hides its object and disables this component when a Player-tagged collider enters its trigger.
 */
using UnityEngine;


public class SelfDeactived : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            gameObject.SetActive(false);
            enabled = false;
        }
    }
}
