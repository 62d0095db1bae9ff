using UnityEngine;
using UnityEngine.UI;
public class fastrun : MonoBehaviour {
	
	public GameObject stick,camra,trail,fastrn_btn;
	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void onpress()
	{
		
	}
	
	
	
	public void onrelease()	
	{
	
	}
}
