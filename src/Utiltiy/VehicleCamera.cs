using UnityEngine;

namespace Utiltiy
{
    /// <summary>
    /// Follow camera: each LateUpdate it sits at the current view point and looks at target. CamSwitch moves
    /// to the next view point, back to the first after the last.
    /// </summary>
    public class VehicleCamera : MonoBehaviour
    {
        public Transform target;
        public Transform[] cameraSwitchView;
        private int m_CurrentView;

        void LateUpdate()
        {
            transform.position = cameraSwitchView[m_CurrentView].position;
            transform.LookAt(target);
        }

        public void CamSwitch()
        {
            m_CurrentView = (m_CurrentView + 1) % cameraSwitchView.Length;
        }
    }
}
