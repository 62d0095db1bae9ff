/*
 * Hides RoomItems if the player has not entered this trigger within 10 s of StartCountDown being
 * called. Update runs the countdown. The player entering cancels it, or hides the items if time
 * has already run out. Every outcome resets time to 10 and disables this component.
 */
using UnityEngine;
using UnityEngine.AI;
public class DoubleCheck : MonoBehaviour
{


    private bool count;
    public GameObject RoomItems;
    private bool PlayerEntered;
    private float time = 10;
    // Use this for initialization
    void Start()
    {


    }

    //Called from the object to start countdown
    public void StartCountDown()
    {
        count = true;
    }

    // Update is called once per frame
    void Update()
    {


        // The time > -1 guard stops the countdown just past -1, but the hide check below already
        // fires once time drops below 0.
        if (count == true && time > -1)
        {
            time -= Time.deltaTime;
        }


        // PlayerEntered is never set back to false, so after the player's first entry this branch
        // cannot fire.
        if (PlayerEntered == false && time < 0)
        {
            print("Update Items Off.");
            RoomItems.SetActive(false);
            count = false;
            time = 10;
            // GetComponent returns this same component, so this line stops its own Update.
            this.GetComponent<DoubleCheck>().enabled = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {


        if (other.gameObject.CompareTag("Player"))
        {

            PlayerEntered = true;
            if (time < 0)
            {
                print("Items Off.");
                RoomItems.SetActive(false);
                count = false;
                time = 10;
                this.GetComponent<DoubleCheck>().enabled = false;
            }
            else if (time > 0)
            {
                count = false;
                time = 10;
                this.GetComponent<DoubleCheck>().enabled = false;
            }
        }
    }

}
