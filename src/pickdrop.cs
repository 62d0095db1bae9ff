/*
 * Runs a waiter's carry-and-place sequence, one level step at a time. Each public pick or drop
 * method gets the target object and starts a coroutine. The coroutine plays an animator trigger
 * and waits. It then swaps the world object for an in-hand copy, or spawns a prefab at handpos.
 * Depending on Utiltiy.LevelState.CurrentLevel, it types a new hint, turns guide particles on or
 * off, and passes the next target string to the ground player's raycaster. The methods share the
 * picked flag, animator layer weights 1 and 2 as holding poses, and dropcount. The last drop of
 * each level calls lm.Success(); Start schedules the first guide particle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class pickdrop : MonoBehaviour
{
    /// <summary>
    /// Guide particles that point at the next target: the step that reaches a target switches its
    /// particle off and lights the next one. part_tray is lit whenever most levels expect a drop on
    /// the tray.
    /// </summary>
    [Header("particals")]
    public GameObject part_mug;
    public GameObject part_plates;
    public GameObject part_menu;
    public GameObject part_parlin;
    public GameObject part_tray;
    public GameObject table_dropparticle;

    /// <summary>
    /// Receives the hint text that setupertextt types out one character at a time.
    /// </summary>
    [Header("uper text")]
    public Text uper_text;

    /// <summary>
    /// The groups below follow one pattern: h_ objects are in-hand copies shown while carrying,
    /// prf_ and pref_ objects are prefabs instantiated at handpos on a drop, and tray_ objects are
    /// copies already placed on the tray and simply enabled on a drop.
    /// </summary>
    [Header("menu")]
    public GameObject prf_menu;
    public GameObject h_menu;

    [Header("plates")]
    public GameObject prf_plate;
    public GameObject h_plate;

    [Header("parlins")]
    public GameObject prf_parlin;
    public GameObject h_parlin;

    [Header("parlins")]
    public GameObject prf_slatini;
    public GameObject h_slatini;

    [Header("mug")]
    public GameObject h_mug;
    public GameObject ovan_mug;
    public GameObject tray_mug;

    [Header("coffee")]
    public GameObject h_coffee;
    public GameObject ovan_coffee;
    public GameObject tray_coffee;

    /// <summary>
    /// The hand-recipe pairs are chosen by level in traypickk and trayplace: level 2 uses the first
    /// pair, level 6 uses the _l5 pair, and levels 4, 8 and 10 use the pair with their own number.
    /// </summary>
    [Header("first hand recipe")]
    public GameObject h_full_recipe;
    public GameObject pref_full_recipe;

    [Header("level 5 hand recipe")]
    public GameObject h_full_recipe_l5;
    public GameObject pref_full_recipe_l5;

    [Header("level 8 hand recipe")]
    public GameObject h_full_recipe_l8;
    public GameObject pref_full_recipe_l8;

    [Header("level 10 hand recipe")]
    public GameObject h_full_recipe_l10;
    public GameObject pref_full_recipe_l10;

    [Header("level 4 hand recipe")]
    public GameObject h_full_recipe_l4;
    public GameObject pref_full_recipe_l4;

    [Header("Tortilla")]
    public GameObject h_Tortilla;
    public GameObject pref_Tortilla;
    public GameObject tray_Tortilla;

    [Header("Macedonia")]
    public GameObject h_Macedonia;
    public GameObject pref_Macedonia;
    public GameObject tray_Macedonia;

    /// <summary>
    /// Cherries is the in-hand copy even without the h_ prefix; Cherriespickk and pickkgeneral show
    /// it, and Cherriesdropp hides it.
    /// </summary>
    [Header("Cherries")]

    public GameObject Cherries;
    public GameObject pref_Cherries;
    public GameObject tray_Cherries;

    /// <summary>
    /// Triggers used are "pickk", "knock", "give" and "drop". Layers 1 and 2 are set to weight 1
    /// while an item is held and back to 0 on its drop.
    /// </summary>
    public Animator anim;
    /// <summary>
    /// Position and rotation used for every instantiated drop prefab.
    /// </summary>
    public GameObject handpos;
    [HideInInspector]
    public bool picked;
    /// <summary>
    /// Found once in Start. Nearly every level branch reads lm.m_groundPlayer or calls lm.Success,
    /// so Start must run before any pick or drop.
    /// </summary>
    private LevelManager lm;
    /// <summary>
    /// Counts salatini drops; only Start resets it, and only level 5 compares it.
    /// </summary>
    public int dropcount;

    void Start()
    {
        dropcount = 0;
        // FindObjectOfType returns null when no LevelManager is active, and the later lm. calls
        // would then throw.
        lm = FindObjectOfType(typeof(LevelManager)) as LevelManager;

        // Nothing is held at the start, so the in-hand menu copy is hidden.
        h_menu.SetActive(false);

        picked = false;

        // Level 3 waits 6 seconds before lighting its first guide, and every other level waits 2.
        // Invoke finds the method by its name string, so a rename of first_particle_on must be
        // matched here.
        if (Utiltiy.LevelState.CurrentLevel == 3)
        {
            Invoke("first_particle_on", 6f);
        }
        else
        {
            Invoke("first_particle_on", 2f);
        }

    }
    void Update()
    {

    }

    /// <summary>
    /// Handles Tortilla, Macedonia and Cherries in one path. pickkgeneral tells them apart by
    /// pickobj.name, so the scene objects must carry exactly these names.
    /// </summary>
    public void pickgeneral(GameObject pickobj)
    {
        StartCoroutine(pickkgeneral(pickobj));

    }

    IEnumerator pickkgeneral(GameObject pickobj)
    {
        picked = true;
        anim.SetTrigger("pickk");
        // A 1 second wait lets the pick animation play before the world object disappears and the
        // hand copy appears.
        yield return new WaitForSeconds(1f);
        pickobj.SetActive(false);
        // Holds the layer-1 carrying pose until Tortilladropp, Macdoniadropp or Cherriesdropp sets
        // the weight back to 0.
        anim.SetLayerWeight(1, 1);

        // The checks are separate ifs, but a name matches at most one. On levels other than 8 and
        // 3, a picked Tortilla shows its hand copy but does not update the hint or the raycaster.
        if (pickobj.name == "Tortilla")
        {
            h_Tortilla.gameObject.SetActive(true);

            if (Utiltiy.LevelState.CurrentLevel == 8)
            {
                setupertext("place this on tray");
                lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Dropable");
            }
            if (Utiltiy.LevelState.CurrentLevel == 3)
            {
                setupertext("place this on tray");
                lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Dropable");
            }
        }
        if (pickobj.name == "Macedonia")
        {
            setupertext("place this on tray");
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Dropable");
            h_Macedonia.gameObject.SetActive(true);
        }
        // Outside level 3 the cherries object is only hidden. No hand copy is shown and no next
        // target is set.
        if (pickobj.name == "Cherries")
        {
            if (Utiltiy.LevelState.CurrentLevel == 3)
            {
                setupertext("place this on tray");
                lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Dropable");
                Cherries.gameObject.SetActive(true);
            }
        }
    }

    public void Tortilladrop(GameObject pickobj)
    {
        StartCoroutine(Tortilladropp(pickobj));

    }



    /// <summary>
    /// Spawns the Tortilla prefab at handpos. Level 8 then directs to Macedonia and level 3 to
    /// Cherries, both with part_tray switched off.
    /// </summary>
    IEnumerator Tortilladropp(GameObject pickobj)
    {
        picked = false;
        // Clears the layer-1 pose that pickkgeneral set.
        anim.SetLayerWeight(1, 0);
        anim.SetTrigger("pickk");
        // Drops wait 0.5 seconds, half the 1 second that picks wait.
        yield return new WaitForSeconds(.5f);
        GameObject.Instantiate(pref_Tortilla, handpos.transform.position, handpos.transform.rotation);

        h_Tortilla.gameObject.SetActive(false);

        if (Utiltiy.LevelState.CurrentLevel == 8)
        {
            setupertext("pick Macedonia from your left side");
            part_tray.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Macedonia");

        }
        if (Utiltiy.LevelState.CurrentLevel == 3)
        {
            setupertext("Now pick Cherries");
            part_tray.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Cherries");
        }

    }

    public void Macdoniadrop(GameObject pickobj)
    {
        StartCoroutine(Macdoniadropp(pickobj));

    }



    /// <summary>
    /// Unlike the Tortilla drop, this enables the pre-placed tray_Macedonia instead of spawning a
    /// prefab. On level 8 it ends the level.
    /// </summary>
    IEnumerator Macdoniadropp(GameObject pickobj)
    {
        picked = false;
        anim.SetLayerWeight(1, 0);
        anim.SetTrigger("pickk");
        yield return new WaitForSeconds(.5f);
        tray_Macedonia.gameObject.SetActive(true);
        h_Macedonia.gameObject.SetActive(false);



        if (Utiltiy.LevelState.CurrentLevel == 8)
        {
            setupertext("good job ");
            part_tray.gameObject.SetActive(false);
            lm.Success();
        }


    }

    public void Cherriesdrop(GameObject pickobj)
    {
        StartCoroutine(Cherriesdropp(pickobj));

    }


    IEnumerator Cherriesdropp(GameObject pickobj)
    {
        Debug.Log("Cherries");
        picked = false;
        // Both layers are cleared because cherries can be held with layer 1, through pickkgeneral,
        // or with layer 2, through Cherriespickk.
        anim.SetLayerWeight(1, 0);
        anim.SetLayerWeight(2, 0);
        anim.SetTrigger("pickk");
        yield return new WaitForSeconds(.5f);
        tray_Cherries.gameObject.SetActive(true);
        Cherries.gameObject.SetActive(false);



        // On level 3 this is the final placement, so it calls Success.
        if (Utiltiy.LevelState.CurrentLevel == 3)
        {
            setupertext("good job ");
            part_tray.gameObject.SetActive(false);
            lm.Success();
        }


    }

    public void Cherriespick(GameObject pickobj)
    {
        StartCoroutine(Cherriespickk(pickobj));

    }

    /// <summary>
    /// Uses the "knock" trigger and layer 2. On level 3 it lights part_tray and sets the next
    /// target to Dropable.
    /// </summary>
    IEnumerator Cherriespickk(GameObject pickobj)
    {
        picked = true;
        anim.SetTrigger("knock");
        yield return new WaitForSeconds(1f);
        anim.SetLayerWeight(2, 1);
        pickobj.gameObject.SetActive(false);
        Cherries.gameObject.SetActive(true);

        if (Utiltiy.LevelState.CurrentLevel == 3)
        {
            setupertext("place it on the tray");
            Cherries.gameObject.SetActive(false);
            part_tray.gameObject.SetActive(true);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Dropable");
        }

    }

    public void menupick(GameObject pickobj)
    {
        StartCoroutine(pickk(pickobj));

    }
    /// <summary>
    /// Menu pick: levels 1, 5, 7, 8 and 9 give the same hint and set the next target to "menu drop
    /// point". Each of these levels also enables children of its own specifics object.
    /// </summary>
    IEnumerator pickk(GameObject pickobj)
    {
        picked = true;
        anim.SetTrigger("pickk");
        yield return new WaitForSeconds(1f);
        pickobj.SetActive(false);
        h_menu.gameObject.SetActive(true);

        // Logs the current level each time a menu is picked.
        Debug.Log(Utiltiy.LevelState.CurrentLevel);

        if (Utiltiy.LevelState.CurrentLevel == 1)
        {
            // Only level 1 also writes the longer tutorial text.
            lm.Tutorialtext.text = "Now Place this dot on menu droping point in front of customer";
            setupertext("drop menu in front of costumer");
            part_menu.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("menu drop point");
            // GetChild uses an index, so the order of children under each m_lNSpecifics object
            // decides what appears. Levels 1 and 7 enable children 0 and 1, and levels 5, 8 and 9
            // enable child 0 only.
            lm.m_l1Specifics.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            lm.m_l1Specifics.gameObject.transform.GetChild(1).gameObject.SetActive(true);
        }
        if (Utiltiy.LevelState.CurrentLevel == 5)
        {
            setupertext("drop menu in front of costumer");
            part_menu.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("menu drop point");
            lm.m_l5Specifics.gameObject.transform.GetChild(0).gameObject.SetActive(true);

        }
        if (Utiltiy.LevelState.CurrentLevel == 7)
        {
            setupertext("drop menu in front of costumer");
            part_menu.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("menu drop point");
            lm.m_l7Specifics.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            lm.m_l7Specifics.gameObject.transform.GetChild(1).gameObject.SetActive(true);
        }
        if (Utiltiy.LevelState.CurrentLevel == 8)
        {
            setupertext("drop menu in front of costumer");
            part_menu.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("menu drop point");
            lm.m_l8Specifics.gameObject.transform.GetChild(0).gameObject.SetActive(true);

        }
        if (Utiltiy.LevelState.CurrentLevel == 9)
        {
            setupertext("drop menu in front of costumer");
            part_menu.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("menu drop point");
            lm.m_l9Specifics.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    public void menuthow(GameObject pickobj)
    {
        StartCoroutine(thrw(pickobj));

    }

    /// <summary>
    /// The flag clears at once. The drop trigger fires after 0.3 seconds, and the menu is hidden
    /// 0.7 seconds later, so the throw also takes 1 second in total.
    /// </summary>
    IEnumerator thrw(GameObject pickobj)
    {
        picked = false;
        yield return new WaitForSeconds(.3f);
        anim.SetTrigger("drop");
        yield return new WaitForSeconds(.7f);
        pickobj.SetActive(false);
        h_menu.gameObject.SetActive(false);

        // Each menu level ends here with Success. Level 1 also disables the tutorial canvas it
        // used. Levels without a branch only hide the objects.
        if (Utiltiy.LevelState.CurrentLevel == 1)
        {
            setupertext("you are good");
            lm.TutorialCanvas.enabled = false;
            lm.Success();
        }
        if (Utiltiy.LevelState.CurrentLevel == 5)
        {
            setupertext("what you like to eat sir");
            lm.Success();
        }
        if (Utiltiy.LevelState.CurrentLevel == 7)
        {
            setupertext("Good evening mam");
            lm.Success();
        }
        if (Utiltiy.LevelState.CurrentLevel == 8)
        {
            setupertext("Good Afternoon");
            lm.Success();
        }
        if (Utiltiy.LevelState.CurrentLevel == 9)
        {
            setupertext("Good Afternoon");
            lm.Success();
        }
    }










    public void platepick(GameObject pickobj)
    {
        StartCoroutine(platepickk(pickobj));

    }
    /// <summary>
    /// Unlike most picks, pickobj is left active; only the hand plate is shown and layer 1 is
    /// raised.
    /// </summary>
    IEnumerator platepickk(GameObject pickobj)
    {
        picked = true;
        anim.SetTrigger("pickk");
        yield return new WaitForSeconds(1f);
        anim.SetLayerWeight(1, 1);
        h_plate.gameObject.SetActive(true);

        // Levels 2 and 5 share this step: the plate guide goes off and the tray guide comes on.
        if (Utiltiy.LevelState.CurrentLevel == 2)
        {
            setupertext("place this plate in tray");
            part_plates.SetActive(false);
            part_tray.gameObject.SetActive(true);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Dropable");
        }

        if (Utiltiy.LevelState.CurrentLevel == 5)
        {
            setupertext("place this plate in tray");
            part_plates.SetActive(false);
            part_tray.gameObject.SetActive(true);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Dropable");
        }
    }

    public void platedrop(GameObject pickobj)
    {
        StartCoroutine(platedropp(pickobj));

    }
    /// <summary>
    /// Spawns the plate prefab at handpos. Level 2 moves on to "parlin" and level 5 to "salatini";
    /// both light part_parlin as the side guide.
    /// </summary>
    IEnumerator platedropp(GameObject pickobj)
    {
        picked = false;
        anim.SetLayerWeight(1, 0);
        anim.SetTrigger("pickk");
        yield return new WaitForSeconds(.5f);
        GameObject.Instantiate(prf_plate, handpos.transform.position, handpos.transform.rotation);

        h_plate.gameObject.SetActive(false);

        if (Utiltiy.LevelState.CurrentLevel == 2)
        {
            setupertext("pick parlin from your right side");
            part_tray.gameObject.SetActive(false);
            part_parlin.gameObject.SetActive(true);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("parlin");
        }

        if (Utiltiy.LevelState.CurrentLevel == 5)
        {
            setupertext("pick slatin from your right side");
            part_tray.gameObject.SetActive(false);
            part_parlin.gameObject.SetActive(true);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("salatini");
        }
    }








    public void parlinpick(GameObject pickobj)
    {
        StartCoroutine(parlinpickk(pickobj));

    }
    /// <summary>
    /// Parlin is held on layer 2, which parlindropp later sets back to 0.
    /// </summary>
    IEnumerator parlinpickk(GameObject pickobj)
    {
        picked = true;
        anim.SetTrigger("pickk");
        yield return new WaitForSeconds(1f);
        anim.SetLayerWeight(2, 1);
        h_parlin.gameObject.SetActive(true);
        pickobj.gameObject.SetActive(false);

        if (Utiltiy.LevelState.CurrentLevel == 2)
        {
            setupertext("place parlin on tray");
            part_tray.gameObject.SetActive(true);
            part_parlin.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Dropable");
        }
    }

    public void parlindrop(GameObject pickobj)
    {
        StartCoroutine(parlindropp(pickobj));

    }
    /// <summary>
    /// On level 2, the parlin drop moves on to the mug, lighting part_mug and switching off the
    /// tray guide.
    /// </summary>
    IEnumerator parlindropp(GameObject pickobj)
    {
        picked = false;
        anim.SetLayerWeight(2, 0);
        anim.SetTrigger("pickk");
        yield return new WaitForSeconds(.5f);
        GameObject.Instantiate(prf_parlin, handpos.transform.position, handpos.transform.rotation);

        h_parlin.gameObject.SetActive(false);

        if (Utiltiy.LevelState.CurrentLevel == 2)
        {
            setupertext("pick coffee mug from your left side");
            part_mug.gameObject.SetActive(true);
            part_tray.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("mug");
        }
    }





    public void slatinipick(GameObject pickobj)
    {
        StartCoroutine(slatinipickk(pickobj));

    }
    /// <summary>
    /// Level 5 salatini pick. It reuses part_parlin as the side guide, turned off here and lit
    /// again by platedropp.
    /// </summary>
    IEnumerator slatinipickk(GameObject pickobj)
    {
        picked = true;
        anim.SetTrigger("pickk");
        yield return new WaitForSeconds(1f);
        anim.SetLayerWeight(2, 1);
        h_slatini.gameObject.SetActive(true);
        pickobj.gameObject.SetActive(false);

        if (Utiltiy.LevelState.CurrentLevel == 5)
        {
            setupertext("place this salatini on tray");
            part_tray.gameObject.SetActive(true);
            part_parlin.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Dropable");
        }
    }

    public void slatinidrop(GameObject pickobj)
    {
        StartCoroutine(slatinidropp(pickobj));

    }
    /// <summary>
    /// Spawns one salatini prefab per call at handpos; level 5 needs three before the oven step.
    /// </summary>
    IEnumerator slatinidropp(GameObject pickobj)
    {
        picked = false;
        anim.SetLayerWeight(2, 0);
        anim.SetTrigger("pickk");
        yield return new WaitForSeconds(.5f);
        GameObject.Instantiate(prf_slatini, handpos.transform.position, handpos.transform.rotation);

        h_slatini.gameObject.SetActive(false);

        // The counter increases on every level but is only compared inside the level-5 branch.
        dropcount++;

        if (Utiltiy.LevelState.CurrentLevel == 5)
        {

            // Worked example: drops 1 and 2 leave dropcount below 3, so the hint asks for another
            // salatini and the next target stays "salatini". The third drop makes dropcount 3 and
            // moves on to the oven door. A fourth drop gives 4, which takes the else branch again.
            if (dropcount == 3)
            {
                print("dropcount complete");

                setupertext("now open the ovan door on your right side ");
                lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("ovan door");

            }
            else
            {
                setupertext("pick  another slatini");
                part_tray.gameObject.SetActive(false);
                lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("salatini");
            }
        }
    }
    /// <summary>
    /// Runs at once, with no animation or coroutine. On level 5 it only updates the hint and sets
    /// the next target to "coffee".
    /// </summary>
    public void open_ovan_door()
    {
        if (Utiltiy.LevelState.CurrentLevel == 5)
        {
            setupertext("now pick the coffee plate from ovan ");
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("coffee");
        }
    }






    public void mugpick(GameObject pickobj)
    {
        StartCoroutine(mugpickk(pickobj));

    }
    /// <summary>
    /// The mug uses the "knock" trigger and layer 2, like Cherriespickk.
    /// </summary>
    IEnumerator mugpickk(GameObject pickobj)
    {
        picked = true;
        anim.SetTrigger("knock");
        yield return new WaitForSeconds(1f);
        anim.SetLayerWeight(2, 1);
        pickobj.gameObject.SetActive(false);
        h_mug.gameObject.SetActive(true);

        if (Utiltiy.LevelState.CurrentLevel == 2)
        {
            setupertext("place it on the tray");
            part_mug.gameObject.SetActive(false);
            part_tray.gameObject.SetActive(true);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Dropable");
        }
    }

    public void mugdrop(GameObject pickobj)
    {
        StartCoroutine(mugdropp(pickobj));

    }
    /// <summary>
    /// Enables the tray_mug copy already on the tray instead of spawning a prefab. On level 2 it
    /// calls Success.
    /// </summary>
    IEnumerator mugdropp(GameObject pickobj)
    {
        picked = false;
        anim.SetLayerWeight(2, 0);
        anim.SetTrigger("pickk");
        yield return new WaitForSeconds(.5f);
        tray_mug.gameObject.SetActive(true);
        h_mug.gameObject.SetActive(false);

        if (Utiltiy.LevelState.CurrentLevel == 2)
        {
            setupertext("Good work");
            part_tray.SetActive(false);
            lm.Success();
        }
    }





    public void picktray(GameObject pickobj)
    {
        StartCoroutine(traypickk(pickobj));

    }

    /// <summary>
    /// Uses the "give" trigger and layer 1. Levels 2, 4, 6, 8 and 10 each show their own hand
    /// recipe. Level 4 switches off table_dropparticle instead of part_tray and asks for a return
    /// to the kitchen; the other levels ask for delivery.
    /// </summary>
    IEnumerator traypickk(GameObject pickobj)
    {
        picked = true;
        anim.SetTrigger("give");
        yield return new WaitForSeconds(1f);
        anim.SetLayerWeight(1, 1);


        if (Utiltiy.LevelState.CurrentLevel == 2)
        {
            h_full_recipe.gameObject.SetActive(true);
            pickobj.gameObject.SetActive(false);
            setupertext("now deliver it to costumer");
            part_tray.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("place tray here");
        }


        if (Utiltiy.LevelState.CurrentLevel == 6)
        {
            h_full_recipe_l5.gameObject.SetActive(true);
            pickobj.gameObject.SetActive(false);
            setupertext("now deliver it to costumer");
            part_tray.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("place tray here");
        }
        if (Utiltiy.LevelState.CurrentLevel == 4)
        {
            h_full_recipe_l4.gameObject.SetActive(true);
            pickobj.gameObject.SetActive(false);
            setupertext("now put this back to kitchen");
            table_dropparticle.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("place tray here");
        }
        if (Utiltiy.LevelState.CurrentLevel == 8)
        {
            h_full_recipe_l8.gameObject.SetActive(true);
            pickobj.gameObject.SetActive(false);
            setupertext("now deliver it to costumer");
            part_tray.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("place tray here");
        }
        if (Utiltiy.LevelState.CurrentLevel == 10)
        {
            h_full_recipe_l10.gameObject.SetActive(true);
            pickobj.gameObject.SetActive(false);
            setupertext("now deliver it to costumer");
            part_tray.gameObject.SetActive(false);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("place tray here");
        }
    }

    public void placetray(GameObject pickobj)
    {
        StartCoroutine(trayplace(pickobj));

    }
    /// <summary>
    /// Must mirror traypickk's level-to-pair mapping: each branch spawns the prefab for the copy
    /// that traypickk showed, hides that copy, and calls Success.
    /// </summary>
    IEnumerator trayplace(GameObject pickobj)
    {
        picked = false;
        anim.SetLayerWeight(1, 0);
        anim.SetTrigger("give");
        yield return new WaitForSeconds(.5f);
        pickobj.gameObject.SetActive(false);

        if (Utiltiy.LevelState.CurrentLevel == 2)
        {
            GameObject.Instantiate(pref_full_recipe, handpos.transform.position, handpos.transform.rotation);

            h_full_recipe.gameObject.SetActive(false);
            setupertext("Good work");
            lm.Success();
        }
        if (Utiltiy.LevelState.CurrentLevel == 4)
        {
            GameObject.Instantiate(pref_full_recipe_l4, handpos.transform.position, handpos.transform.rotation);

            h_full_recipe_l4.gameObject.SetActive(false);
            setupertext("Good work");
            lm.Success();
        }
        if (Utiltiy.LevelState.CurrentLevel == 6)
        {
            GameObject.Instantiate(pref_full_recipe_l5, handpos.transform.position, handpos.transform.rotation);

            h_full_recipe_l5.SetActive(false);
            setupertext("Good work");
            lm.Success();
        }
        if (Utiltiy.LevelState.CurrentLevel == 8)
        {
            GameObject.Instantiate(pref_full_recipe_l8, handpos.transform.position, handpos.transform.rotation);

            h_full_recipe_l8.SetActive(false);
            setupertext("Good work");
            lm.Success();
        }
        if (Utiltiy.LevelState.CurrentLevel == 10)
        {
            GameObject.Instantiate(pref_full_recipe_l10, handpos.transform.position, handpos.transform.rotation);

            h_full_recipe_l10.SetActive(false);
            setupertext("Good work");
            lm.Success();
        }
    }




    public void coffeepick(GameObject pickobj)
    {
        StartCoroutine(coffeepickk(pickobj));

    }
    /// <summary>
    /// On level 5 it turns part_mug off and part_tray on. pickobj is hidden after the level branch,
    /// on every level.
    /// </summary>
    IEnumerator coffeepickk(GameObject pickobj)
    {
        picked = true;
        anim.SetTrigger("pickk");
        yield return new WaitForSeconds(1f);
        anim.SetLayerWeight(1, 1);
        h_coffee.gameObject.SetActive(true);

        if (Utiltiy.LevelState.CurrentLevel == 5)
        {
            setupertext("place it on the tray");
            part_mug.gameObject.SetActive(false);
            part_tray.gameObject.SetActive(true);
            lm.m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Dropable");
        }
        pickobj.SetActive(false);
    }

    public void coffeedrop(GameObject pickobj)
    {
        StartCoroutine(coffeedropp(pickobj));

    }
    /// <summary>
    /// Enables the pre-placed tray_coffee; on level 5 this is the last step and calls Success.
    /// </summary>
    IEnumerator coffeedropp(GameObject pickobj)
    {
        picked = false;
        anim.SetLayerWeight(1, 0);
        anim.SetTrigger("pickk");
        yield return new WaitForSeconds(.5f);
        tray_coffee.gameObject.SetActive(true);
        h_coffee.gameObject.SetActive(false);

        if (Utiltiy.LevelState.CurrentLevel == 5)
        {
            setupertext("Good work");
            lm.Success();
        }
    }


    /// <summary>
    /// Handle of the hint-typing coroutine that is running, kept so a newer hint can stop it.
    /// </summary>
    Coroutine typing;
    public void setupertext(string text)
    {
        // Without this stop, two typing coroutines would append characters to the same text at
        // once and mix the two hints.
        if (typing != null) StopCoroutine(typing);
        typing = StartCoroutine(setupertextt(text));
    }

    /// <summary>
    /// Types the hint one character every 0.04 seconds, so a 20-character hint takes 0.8 seconds.
    /// A new hint stops the one still being typed.
    /// </summary>
    public IEnumerator setupertextt(string nextpick)
    {
        // Cleared first, so the text stays empty until the first character arrives after the first
        // wait.
        uper_text.text = string.Empty;
        for (int i = 0; i < nextpick.Length; i++)
        {
            yield return new WaitForSeconds(0.04f);
            uper_text.text = uper_text.text + nextpick[i];
        }

    }


    public void first_particle_on()
    {
        // Levels 1, 5, 7 and 9 start at the menu and levels 2, 6, 8 and 10 start at the tray.
        // Levels 3 and 4 start at the table particle. A level outside 1–10 lights nothing.
        if (Utiltiy.LevelState.CurrentLevel == 1 || Utiltiy.LevelState.CurrentLevel == 7 || Utiltiy.LevelState.CurrentLevel == 5 || Utiltiy.LevelState.CurrentLevel == 9)
        {
            part_menu.gameObject.SetActive(true);
        }
        if (Utiltiy.LevelState.CurrentLevel == 2 || Utiltiy.LevelState.CurrentLevel == 8 || Utiltiy.LevelState.CurrentLevel == 6 || Utiltiy.LevelState.CurrentLevel == 10)
        {
            part_tray.gameObject.SetActive(true);
        }
        if (Utiltiy.LevelState.CurrentLevel == 3)
        {
            table_dropparticle.gameObject.SetActive(true);
        }
        if (Utiltiy.LevelState.CurrentLevel == 4)
        {
            table_dropparticle.gameObject.SetActive(true);
        }
    }
}
