/*
 * In Awake, activates one of three player objects according to gameplay.count and deactivates the
 * other two. It points the joystick's X and Y axis transforms, the VehicleCamera target and the
 * matching button set at the active object. A count outside 0–2 falls back to the first choice but
 * leaves the camera target unchanged. The active object is kept in CurrentChoice.
 */
using UnityEngine;

public class inAppPurchaseController : MonoBehaviour {
	public GameObject FirstChoice;
	public GameObject SecondChoice;
	public GameObject ThirdChoice;
	public GameObject PlayerCam;
	public GameObject buttonsForFC;
	public GameObject buttonsForSC;
	public GameObject buttonsForTC;
    public EasyJoystick m_Joystick;

    GameObject CurrentChoice;

    /// <summary>
    /// Awake runs before Start, so components that read getCurrentChoice in their Start see the
    /// selection already made.
    /// </summary>
    void Awake(){
		if (gameplay.count == 0) {
			FirstChoice.SetActive (true);
            CurrentChoice = FirstChoice;
            m_Joystick.XAxisTransform = FirstChoice.transform;
            m_Joystick.YAxisTransform = FirstChoice.transform;
            SecondChoice.SetActive (false);
			ThirdChoice.SetActive (false);
			PlayerCam.GetComponent<Utiltiy.VehicleCamera> ().target=FirstChoice.transform;
			buttonsForFC.SetActive (true);
		} else if (gameplay.count == 1) {
			SecondChoice.SetActive (true);
            CurrentChoice = SecondChoice;
            m_Joystick.XAxisTransform = SecondChoice.transform;
            m_Joystick.YAxisTransform = SecondChoice.transform;
            FirstChoice.SetActive (false);
			ThirdChoice.SetActive (false);
			PlayerCam.GetComponent<Utiltiy.VehicleCamera> ().target=SecondChoice.transform;
			buttonsForSC.SetActive (true);
		} else if (gameplay.count == 2) {
			ThirdChoice.SetActive (true);
            CurrentChoice = ThirdChoice;
            m_Joystick.XAxisTransform = ThirdChoice.transform;
            m_Joystick.YAxisTransform = ThirdChoice.transform;
            FirstChoice.SetActive (false);
			SecondChoice.SetActive (false);
			PlayerCam.GetComponent<Utiltiy.VehicleCamera> ().target = ThirdChoice.transform;
			buttonsForTC.SetActive (true);
		} else { 
			FirstChoice.SetActive (true);
            CurrentChoice = FirstChoice;
            m_Joystick.XAxisTransform = FirstChoice.transform;
            m_Joystick.YAxisTransform = FirstChoice.transform;
            SecondChoice.SetActive (false);
			ThirdChoice.SetActive (false);
			buttonsForFC.SetActive (true);
		}
	}

    /// <summary>
    /// Returns null if Awake has not yet run.
    /// </summary>
    public GameObject getCurrentChoice()
    {
        return CurrentChoice;
    }

}
