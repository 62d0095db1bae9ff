/*
 * Alternates the red and blue objects for two seconds each; lightswitch stays false while a
 * Lighting coroutine runs, so Update starts only one cycle at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoliceLight : MonoBehaviour {
    public GameObject red;
    public GameObject blue;
    bool lightswitch = true;
    private void Update()
    {
        if (lightswitch)
        {
            StartCoroutine(Lighting());
        }
    }
    IEnumerator Lighting()
    {
        lightswitch = false;
        red.SetActive(true);
        yield return new WaitForSeconds(2);
        red.SetActive(false);
        blue.SetActive(true);
        yield return new WaitForSeconds(2);
        blue.SetActive(false);
        lightswitch = true;
    }
}
