/*
 * Lets the player pick up and drop objects by aiming at them. Each LateUpdate casts a 10-unit ray
 * from the centre of the camera view, skips hits named chef, wall or Waitress, and stores the hit
 * in hit_obj. For a name in its list of interactable objects, it shows that name and the hand
 * button in place of the dot. handpress then acts only when hit_obj's name equals nextpick, set
 * through setnextpickstring: it moves this object to the target's first child and calls the
 * matching pickdrop method. Any other name flashes the label red.
 */
using Utiltiy;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class raycaster : MonoBehaviour
{
    /// <summary>
    /// Its pickdrop component supplies the picked flag tested in LateUpdate.
    /// </summary>
    public GameManagerMaster gm;
    /// <summary>
    /// Supplies Tutorialtext, which LateUpdate rewrites.
    /// </summary>
    public LevelManager lm;
    public Animator anim;
    private Transform chest;
    private Transform head;

    public Vector3 offset;

    public Camera camera;
    public Text name;
    public GameObject name1;
    [HideInInspector]
    public GameObject hit_obj;

    public GameObject hud;
    public GameObject offset1;

    //string
    [Header("next pick")]
    public string nextpick;
    public string oldpick;

    //other
    private pickdrop pickdrop;
    // Use this for initialization
    void Start()
    {
        // The first pickdrop found in the scene, or null if there is none; every handpress action
        // goes through it.
        pickdrop = FindObjectOfType(typeof(pickdrop)) as pickdrop;

        // to rotate towards obj
        chest = anim.GetBoneTransform(HumanBodyBones.Chest);
        head = anim.GetBoneTransform(HumanBodyBones.Head);
       
    }
    void LateUpdate()
    {
        //normal raycasting
        RaycastHit hit;
        // Viewport x and y of 0.5 aim the ray through the middle of the view.
        Ray ray = camera.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0.5f));

        // When the ray misses or hits a skipped name, nothing below runs, so hit_obj, the label
        // and the HUD keep their last state.
        if ((Physics.Raycast(ray, out hit, 10)) && (hit.collider.gameObject.name != "chef") && hit.collider.gameObject.name != "wall" && hit.collider.gameObject.name != "Waitress")
        {
            hit_obj = (hit.collider.gameObject);

            ////////see obj //////////
            if (hit.collider.gameObject.name == "Macedonia" || hit.collider.gameObject.name == "Tortilla" || hit.collider.gameObject.name == "coffee" || hit.collider.gameObject.name == "salatini" || hit.collider.gameObject.name == "pick this tray" || hit.collider.gameObject.name == "place tray here" || hit.collider.gameObject.name == "menu"|| hit.collider.gameObject.name == "menu drop point" || hit.collider.gameObject.name == "ovan door" || hit.collider.gameObject.name == "pick this plate" || hit.collider.gameObject.name == "mug" || hit.collider.gameObject.name == "parlin" || hit.collider.gameObject.name == "Dropable" || hit.collider.gameObject.name == "Cherries")
            {
                print("plate tabel");
                // The label shows the exact object name, which is also what handpress compares
                // with nextpick.
                name.text = (hit.collider.gameObject.name);
                // In level 1, aiming at the menu advances the tutorial text.
                if(hit.collider.gameObject.name == "menu" && LevelState.CurrentLevel == 1)
                {
                    lm.Tutorialtext.text = "now press this hand icon to pick up the object";
                }
                //////canvas///////
                hud.GetComponent<hudbutton>().dot.gameObject.SetActive(false);
                hud.GetComponent<hudbutton>().handbtn.gameObject.SetActive(true);
            }
            else
            {
                hud.GetComponent<hudbutton>().dot.gameObject.SetActive(true);
                hud.GetComponent<hudbutton>().handbtn.gameObject.SetActive(false);
                name.text = string.Empty;
                // The hint to aim at the menu returns only while the pickdrop on gm reports
                // nothing picked.
                if (!gm.GetComponent<pickdrop>().picked)
                {
                    lm.Tutorialtext.text = "Place this dot on menu on shelf";
                }
            }

            // Drawn only as a debug line in the editor views.
            Debug.DrawRay(ray.origin, ray.direction * 10, Color.red);
        }
    }
    
    void Update()
    {
    }

    public void handpress()
    {
        // UnityEngine.Object converts to false when null or destroyed, so a press before anything
        // has been aimed at does nothing.
        if(hit_obj == true) 
        {
            
            // Checked once here; each block below then tests one name, so at most one of them runs
            // per press.
            if(hit_obj.name == nextpick)
            {
                ////after menu taken second tutorial ends///
                if (hit_obj.name == "menu drop point")
                {
                    Debug.Log("aa gay oo");
                   
                    // The order here is menudrop.read, then pickdrop.menuthow, then this object
                    // moves to the point's first child.
                    hit_obj.GetComponent<menudrop>().read();
                    pickdrop.menuthow(hit_obj);
                    // GetChild(0) needs the target to have a child; that child's pose becomes this
                    // object's position and rotation.
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                }

                ////// if meenu not taken tutorial working 2////
                if (hit_obj.name == "menu")
                {
                    Debug.Log("pick this menu ");
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                    pickdrop.menupick(hit_obj);
                }

                if (hit_obj.name == "ovan door")
                {
                    /////////level three children//////
                    Debug.Log("micro door");
                    // This case leaves this object's position unchanged; it calls press on the
                    // door's microdoor and then pickdrop.open_ovan_door.
                    hit_obj.GetComponent<microdoor>().press();
                    pickdrop.open_ovan_door();

                }

                if (hit_obj.name == "Dropable")
                {
                    
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                    
                    // The held item is the first active one in this order: plate, parlin, mug,
                    // salatini, coffee, Tortilla, Macedonia, Cherries. If none is active nothing
                    // is dropped, though this object has already moved.
                    if (pickdrop.h_plate.activeSelf)
                    {
                        pickdrop.platedrop(hit_obj);
                    }
                    else if (pickdrop.h_parlin.activeSelf)
                    {
                        pickdrop.parlindrop(hit_obj);
                    }
                    else if (pickdrop.h_mug.activeSelf)
                    {
                        pickdrop.mugdrop(hit_obj);
                    }
                    else if (pickdrop.h_slatini.activeSelf)
                    {
                        pickdrop.slatinidrop(hit_obj);
                    }
                    else if (pickdrop.h_coffee.activeSelf)
                    {
                        pickdrop.coffeedrop(hit_obj);
                    }
                    else if (pickdrop.h_Tortilla.activeSelf)
                    {
                        pickdrop.Tortilladrop(hit_obj);
                    }
                    else if (pickdrop.h_Macedonia.activeSelf)
                    {
                        pickdrop.Macdoniadrop(hit_obj);
                    }
                    else if (pickdrop.Cherries.activeSelf)
                    {
                        pickdrop.Cherriesdrop(hit_obj);
                    }
                }
                if (hit_obj.name == "pick this plate")
                {
                    
                    Debug.Log("aa gay oo plata lain");
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                    pickdrop.platepick(hit_obj);
                }
                if (hit_obj.name == "parlin")
                {
                    
                    Debug.Log("aa gay oo plata lain");
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                    pickdrop.parlinpick(hit_obj);
                }
                if (hit_obj.name == "salatini")
                {
                    
                    Debug.Log("aa gay oo slatini chukan");
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                    pickdrop.slatinipick(hit_obj);
                }
                if (hit_obj.name == "coffee")
                {
                    
                    Debug.Log("aa gay oo slatini chukan");
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                    pickdrop.coffeepick(hit_obj);
                }
                if (hit_obj.name == "mug")
                {
                    
                    Debug.Log("aa gay oo plata lain");
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                    pickdrop.mugpick(hit_obj);
                }
                if (hit_obj.name == "Tortilla")
                {
                    
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                    // Tortilla, Macedonia and Cherries share pickgeneral, unlike the items with
                    // their own pick methods.
                    pickdrop.pickgeneral(hit_obj);
                }
                if (hit_obj.name == "Macedonia")
                {
                    
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                    pickdrop.pickgeneral(hit_obj);
                }
                if (hit_obj.name == "Cherries")
                {
                    
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                    pickdrop.pickgeneral(hit_obj);
                }
                // Tray pick and place follow the same move-then-call pattern as the items.
                if (hit_obj.name == "pick this tray")
                {
                    
                    Debug.Log("aa gay oo tray  lain");
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                    pickdrop.picktray(hit_obj);
                }

                if (hit_obj.name == "place tray here")
                {

                    Debug.Log("aa gay oo tray rakhan");
                    transform.position = hit_obj.transform.GetChild(0).position;//children 1 is place of hand objet
                    transform.eulerAngles = hit_obj.transform.GetChild(0).eulerAngles;
                    pickdrop.placetray(hit_obj);
                }
            }
            else
            {
                // Wrong target: the label turns red for one second.
                StartCoroutine(colorchange());
            }
            
        }
    }
    IEnumerator colorchange()
    {
        // Presses within the same second start overlapping coroutines; the earliest one resets the
        // colour to white.
        name.color = Color.red;
        yield return new WaitForSeconds(1);
        name.color = Color.white;
    }

    /// <summary>
    /// Sets the target handpress will accept; oldpick gets the same name.
    /// </summary>
    public void setnextpickstring(string name)
    {
        nextpick = name;
        oldpick = name;
    }
    public string getnextpickstring()
    {
        return nextpick;
    }
}
