/*
 * Toggles an animated door: each press alternately fires the "open" and "close" animator triggers.
 */
using UnityEngine;

public class microdoor : MonoBehaviour
{
    public Animator anim;
    bool pressed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

  
    void Update()
    {
        
    }

    public void press(){
        // The pressed flag starts false, so the first press opens, the second closes, and so on.
        if(!pressed){
            pressed=true;
            anim.SetTrigger("open");
        }
        else{

            pressed=false;
            anim.SetTrigger("close");
        }
    }
}
