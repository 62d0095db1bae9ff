using UnityEngine;
using UnityEngine.UI;

public class hudbutton : MonoBehaviour {

	public GameObject handbtn,dot;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
