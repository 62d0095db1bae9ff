/*
 * Chooses which camera rig and which three viewpoints the camera switch button cycles through,
 * depending on which player form is active. The human form is checked first, then the transformed
 * form, then the vehicle's parent object. The first active one sets three entries of
 * cameraSwitchView on the main camera, or on the driving camera for the vehicle. SwitchCam
 * refreshes this choice and then calls CamSwitch on the chosen VehicleCamera.
 */
using UnityEngine;
using Utiltiy;

public class MovieMaker : MonoBehaviour
{
    public GameObject Cam, DrivingCam;
    private VehicleCamera focusCam;
    public GameObject Human, Transformed, Vehicle;
    public Transform pos1, pos2, pos3, pos21, pos22, pos23, pos31, pos32, pos33;
    void Start()
    {
        focusCam = Cam.GetComponent<VehicleCamera>();
    }

    public void getactivePos()
    {


        // The order matters: if both the human and the transformed object are active, the human
        // viewpoints win.
        if (Human.activeInHierarchy)
        {
            focusCam = Cam.GetComponent<VehicleCamera>();
            focusCam.cameraSwitchView[0] = pos1;
            focusCam.cameraSwitchView[1] = pos2;
            focusCam.cameraSwitchView[2] = pos3;
        }
        else if (Transformed.activeInHierarchy)
        {
            focusCam = Cam.GetComponent<VehicleCamera>();
            focusCam.cameraSwitchView[0] = pos21;
            focusCam.cameraSwitchView[1] = pos22;
            focusCam.cameraSwitchView[2] = pos23;
        }
        else if (Vehicle.transform.parent.gameObject.activeInHierarchy)
        {
            focusCam = DrivingCam.GetComponent<VehicleCamera>();
            focusCam.cameraSwitchView[0] = pos31;
            focusCam.cameraSwitchView[1] = pos32;
            focusCam.cameraSwitchView[2] = pos33;
        }
    }

    public void SwitchCam()
    {
        // If no form is active, focusCam keeps the camera from the last call or from Start.
        getactivePos();
        focusCam.CamSwitch();
    }
}
