/*
 * Acts as a one-shot trigger: a collider tagged m_Tag makes the vehicle camera switch, then this
 * object deactivates itself so it cannot fire again.
 */
using UnityEngine;

public class CamSwitchPoint : MonoBehaviour
{
    public Utiltiy.VehicleCamera m_VehilceCam;
    public string m_Tag;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(m_Tag))
        {
            m_VehilceCam.CamSwitch();
            gameObject.SetActive(false);
        }
    }
}
