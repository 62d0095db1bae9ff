/*
 * Hides menu at Start. read sets the Animator's read bool, and a coroutine shows the menu 0.7 s
 * later, partway into the animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class civilian : MonoBehaviour
{
    public GameObject menu;
	// Use this for initialization
    void Start()
    {
        menu.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void read()
    {
        StartCoroutine(readd());
    }

    IEnumerator readd()
    {
        GetComponent<Animator>().SetBool("read", true);
        yield return new WaitForSeconds(0.7f);
        menu.gameObject.SetActive(true);
    }


}
