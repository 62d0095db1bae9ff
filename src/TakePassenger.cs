/*
 * When a PlayerCar-tagged collider enters, shows a black panel that fades out and swaps
 * helpingMale for male. It hides the particles and the trigger, shows endPosition and stores its
 * position in LevelState.pointer, then deactivates this object. A collider on layer 10 instead
 * gets a message on startCanvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Utiltiy;
public class TakePassenger : MonoBehaviour {
public GameObject particles;
public GameObject helpingMale;
public GameObject endPosition;
 public GameObject startCanvas;
 public Text startText;
 
  public GameObject BlackPanel; 
    public Image blackScreen;
    public GameObject male;
	void OnTriggerEnter (Collider other) {

		if (other.gameObject.tag == "PlayerCar") {

            BlackPanel.SetActive(true);
            // The fade runs on the black screen, as this object is switched off below.
            blackScreen.StartCoroutine(fadeOut());
            helpingMale.SetActive (false);
			if (male != null) {
				male.SetActive (true);
			}
            particles.SetActive (false);
			GetComponent<BoxCollider> ().enabled = false;
			endPosition.SetActive (true);
            LevelState.pointer = endPosition.transform.position;
            gameObject.SetActive (false);

			
		} else if (other.gameObject.layer == 10) {
			
			  startText.text = "Come with a bike or Car";
			  startCanvas.SetActive (true);
		}
	}

    IEnumerator fadeOut()
    {
       
        blackScreen.CrossFadeAlpha(0, 2f, false);
        yield return new WaitForSeconds(2);
        // The panel is hidden only after the two-second fade has finished.
        BlackPanel.SetActive(false);
    }

}
