using UnityEngine;

public class menudrop : MonoBehaviour
{
    public GameObject menureader;

    // Start is called before the first frame update
    void Start()
    {
        
    }

  
    void Update()
    {
        
    }

    public void read(){
        // Expects menureader to hold a civilian component.
        menureader.gameObject.GetComponent<civilian>().read();

    }
}
