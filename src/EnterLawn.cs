using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class EnterLawn : MonoBehaviour {
    public Image blackScreen;
    public GameObject kitchen;
    public GameObject lawn;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // The object's name selects the direction; any other name does nothing.
            if (gameObject.name.Equals("EnterLawn"))
            {
                blackScreen.gameObject.SetActive(true);
                kitchen.SetActive(false);
                lawn.SetActive(true);
                // Child 0 is the arrival point. The player moves there while the screen is black.
                other.gameObject.transform.position = gameObject.transform.GetChild(0).transform.position;
                StartCoroutine(fadeOut());

            }
            else if (gameObject.name.Equals("EnterHouse"))
            {
                blackScreen.gameObject.SetActive(true);
                kitchen.SetActive(true);
                lawn.SetActive(false);
                other.gameObject.transform.position = gameObject.transform.GetChild(0).transform.position;
                StartCoroutine(fadeOut());
            }
        }
    }

    /// <summary>
    /// Makes the image opaque again after an earlier fade, holds black for 1 s, fades the alpha
    /// over 2 s regardless of time scale, then hides the image.
    /// </summary>
    IEnumerator fadeOut()
    {
        blackScreen.CrossFadeAlpha(1f, 0f, true);
        yield return new WaitForSeconds(1);
        blackScreen.CrossFadeAlpha(0.0f, 2f, true);
        yield return new WaitForSeconds(2);
        blackScreen.gameObject.SetActive(false);

    }

}
