using UnityEngine;

public class joystickcheck : MonoBehaviour
{
    public LevelManager lm;
    public GameObject Arrows;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only the player counts. The object disables itself, so the hint changes on the first touch
    /// only.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {
            lm.Tutorialtext.text = "Place this dot on menu on shelf";
            gameObject.SetActive(false);
        }
    }
}
