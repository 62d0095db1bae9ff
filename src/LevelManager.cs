/*
 * Runs the level flow for a restaurant-style mission game with ten levels. A LevelOne to LevelTen
 * method moves the ground player to a marker, turns on that level's object group, and fills the
 * start, instruction and pickup prompt texts. Trigger callbacks (Triggered, TriggeredTwo,
 * DoorTriggered, TriggerFail, TriggerSuccess) branch on Utiltiy.LevelState.CurrentLevel to toggle
 * children of the level groups, play sounds and push new instructions. Update counts down one
 * shared time field for either the fail timer or the level six explosion timer. Success goes
 * through the successWait coroutine, which swaps to an orbiting camera, hides the controls and
 * marks the level cleared; failure goes through failwindow, which does the same swap and flags the
 * game manager as failed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// @description Sets up each level's objects, player position and instructions
/// @description Reacts to level triggers and calls level completion on success or the fail window on failure
/// </summary>

public class LevelManager : MonoBehaviour, EnterIntoTrigger
{
    [Header ("Level One Items")]
    public GameObject tutorialPanel; //Tutorial menu

    public GameObject m_l1playerPosition;//L1 levelplayer position vector
    public GameObject m_l1Specifics;    //L1level specifics

    public GameObject menudroppoint;
    [Header("Level Two Items")]
    //LevelTwo
    public GameObject m_l2PlayerPosition;//L2 levelplayer position vector
    public GameObject m_l2Specifics;    //L2level specifics

    [Header("Level Three Items")]
    //LevelThree
    public GameObject Cutsceneplayer;
    public GameObject m_l3PlayerPosition;//L3 levelplayer position vector
    public GameObject m_l3Specifics;    //L3level specifics

    [Header("Level Four Items")]
    //LevelFour
    public GameObject m_l4PlayerPosition;//L4 levelplayer position vector
    public GameObject m_l4Specifics;    //L4level specifics

    [Header("Level Five Items")]
    //Level Five
    public GameObject m_l5PlayerPosition;//L5 levelplayer position vector
    public GameObject m_l5Specifics; 

    [Header("Level Six Items")]
    //Level Six
    public GameObject m_l6PlayerPosition;//L6 levelplayer position vector
    public GameObject m_l6Specifics;
    /// <summary>
    /// Arms the level six countdown in Update; it is set only by the level six branch of Triggered,
    /// which also loads time with 5 seconds.
    /// </summary>
    bool m_l6timer = false;

    [Header("Level Seven Items")]
    //Level Seven
    public GameObject m_l7playerPosition;//L7 levelplayer position vector
    public GameObject m_l7Specifics;

    [Header("Level Eight Items")]
    //Level Eight
    public GameObject m_l8playerPosition;//L8 levelplayer position vector
    public GameObject m_l8Specifics;

    [Header("Level Nine Items")]
    //Level Nine
    public GameObject m_l9playerPosition;//L9 levelplayer position vector
    public GameObject m_l9Specifics;

    [Header("Level Ten Items")]
    //Level Ten
    public GameObject m_l10playerPosition;//L10 levelplayer position vector
    public GameObject m_l10Specifics;


    [Header("Player Related")]//Common
    public GameObject m_groundPlayer;//groundplayer object




    [Header("Others")]
    public GameObject m_pl_camra;
    public GameObject m_cut_camra;
    public GameObject m_GameManager;

    private GameObject m_Fire;
    public GameObject m_Joystick;
    public GameObject m_PlayerCamera;


    public AudioClip SuccessAudio;//Sucessful Win Sound
    public GameObject m_SecondaryHud;//gameplay HUD
    public AudioClip m_PickUpAudio;//Items Pickup Sound
    public AudioClip m_PushAudio;//Push Sound
    public AudioClip m_DoorOpen;//Door Open Sound
    public Canvas TutorialCanvas;//Canvas for Tutorial/instruction

    public Text m_TimeText;//Timer display
    public Text m_StartText;//Level specific start instruction
    public Text m_InsText;//Instruction text

    public Text Tutorialtext; //Tutorial Canvas Same As Start


    private int m_CurrentCarCounter = 0;//Use These two to count
    /// <summary>
    /// Target for LevelObjectsController.mPeople: in levels 3 and 4 each Triggered call raises the
    /// count until it equals this value, and Update also compares against it while isSpawning is
    /// set.
    /// </summary>
    private int m_totalKill = 0;

    /// <summary>
    /// Arms the general countdown in Update; when time runs out under this flag the fail window
    /// opens.
    /// </summary>
    private bool readytoGo;
    private bool islevelEnded;//determine level end
    private bool isSpawning;//Declare whether to spawn or not
    private bool CarDestroyCounter;
    private bool arrowcall = false;

    private bool countSpecificCar = false;
    private bool called = false;

    string m_CarName = string.Empty;//store detroyed vehicle names


    /// <summary>
    /// Seconds left on whichever countdown is armed; the level six trigger overwrites it with 5, so
    /// both countdowns share this one value.
    /// </summary>
    float time = 250f;

    /// <summary>
    /// Holds this component through its EnterIntoTrigger interface, the only way to reach the
    /// explicitly implemented TriggerSuccess.
    /// </summary>
    private EnterIntoTrigger trigger;

    public Image handicon;
    public Image Image5;

    /// <summary>
    /// Found once in Start; every level setup method calls setupertext on it, so a scene without a
    /// pickdrop leaves this null.
    /// </summary>
    private pickdrop pickdrop;

    // Start is called before the first frame update
    void Start()
    {
        // The "as" cast gives null instead of throwing when no pickdrop exists in the scene.
        pickdrop = FindObjectOfType(typeof(pickdrop)) as pickdrop;
        trigger = this;
        eulercheck = false;
    }

    /// <summary>
    /// Cleared in Start and set to true only by LevelOne.
    /// </summary>
    public bool eulercheck;
    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime is scaled time, so the countdown stops while Time.timeScale is 0. The
        // display truncates: 4.99 seconds left shows "4".
        if (readytoGo && time > 0)
        {
            time -= Time.deltaTime;
            m_TimeText.text = "" + (int)time;
        }
        else if (readytoGo && time <= 0)
        {

            // Clearing the flag first makes the fail window open once, not on every following
            // frame.
            readytoGo = false;

            print("failed");
            failwindow();
        }


        // Same countdown as above on the shared time field. Starting from 5 seconds at about 50
        // frames per second, it reaches zero after about 250 frames.
        if (m_l6timer && time > 0)
        {
            time -= Time.deltaTime;
            m_TimeText.text = "" + (int)time;
        }
        else if (m_l6timer && time <= 0)
        {

            m_l6timer = false;
            //explode car invoked l6init
            print("l6Init");
            // m_l6timer is cleared just before this, so the explosion coroutine starts only once
            // per arming.
            StartCoroutine(l6InitExplosion());

        }


        //Level success condition On Each Spawn
        if (isSpawning && !islevelEnded )
        {

            print("People Counter");
            // Runs every frame while isSpawning is true and the level has not ended. Once the
            // people count reaches the target, levels other than 5 start a success coroutine.
            if (LevelObjectsController.mPeople >= m_totalKill)
            {
                // Level 5 does not finish here: it re-enables child 0 of its object group and
                // clears isSpawning, so this branch runs only once.
                if (Utiltiy.LevelState.CurrentLevel == 5)
                {
                    print("Level 5");
                    m_l5Specifics.transform.GetChild(0).gameObject.SetActive(true);
                    isSpawning = false;
                }
                else
                {
                    StartCoroutine(successWait());
                }


            }
        }

    }

    /// <summary>
    /// @description Level Setup for Each Missions
    /// </summary>

    public void LevelOne()
    {
        // Only level one raises this flag.
        eulercheck = true;
        tutorialPanel.SetActive(true);
        m_groundPlayer.GetComponent<raycaster>().setnextpickstring("menu");
        
        m_StartText.text = "pick menu from shelf in kitchen and give to the Customer";
        m_InsText.text = "pick menu from shelf in kitchen and give to the Customer";
        // Sets the short prompt shown through pickdrop; m_StartText and m_InsText above get the
        // longer sentence.
        this.pickdrop.setupertext("pick menu from shelf in kitchen");

        m_l1Specifics.SetActive(true); //active startedObject
    }
    public void LevelTwo()
    {
        // Every level setup after the first copies both position and rotation from its marker
        // object, so the player also faces the way the marker faces.
        m_groundPlayer.transform.position = m_l2PlayerPosition.transform.position;
        m_groundPlayer.transform.rotation = m_l2PlayerPosition.transform.rotation;
        m_l2Specifics.SetActive(true); //active startedObject
        m_StartText.text = "pick the tray and deliver to the Customer ";
        m_InsText.text = "pick the tray and deliver to the Customer";
        this.pickdrop.setupertext("pick tray from kitchen");
        m_groundPlayer.GetComponent<raycaster>().setnextpickstring("pick this tray");
    }



    /// <summary>
    /// Does not move the player or set texts; Levelthreedelay does that part for level three.
    /// </summary>
    public void LevelThree()
    {
        Cutsceneplayer.SetActive(true);

        m_l3Specifics.SetActive(true);
        CLevelSpecifics = m_l3Specifics;
    }

    /// <summary>
    /// Places the player and sets the level three texts and pick target that LevelThree leaves out.
    /// </summary>
    public void Levelthreedelay()
    {
        m_groundPlayer.transform.position = m_l3PlayerPosition.transform.position;
        m_groundPlayer.transform.rotation = m_l3PlayerPosition.transform.rotation;
        m_StartText.text = "pick up the scattered items,putback to tray and take the tray to kitchen";
        m_InsText.text = "pick the tray and deliver to the Customer";
        this.pickdrop.setupertext("pick item from table");
        m_groundPlayer.GetComponent<raycaster>().setnextpickstring("Tortilla");
    }
    public void LevelFour()
    {
        m_groundPlayer.transform.position = m_l4PlayerPosition.transform.position;
        m_groundPlayer.transform.rotation = m_l4PlayerPosition.transform.rotation;
        m_l4Specifics.SetActive(true); //active startedObject

        m_StartText.text = "Pick up the tray and put it back to kitchen ";
        m_InsText.text = "Pick up the tray and put it back to kitchen ";
        this.pickdrop.setupertext("Pick up the tray from table");
        m_groundPlayer.GetComponent<raycaster>().setnextpickstring("pick this tray");
        // Records the active level group for getLevelSpecifics; levels 3 to 10 set this, levels 1
        // and 2 do not.
        CLevelSpecifics = m_l4Specifics;
    }

    public void LevelFive()
    {
        m_groundPlayer.transform.position = m_l5PlayerPosition.transform.position;
        m_groundPlayer.transform.rotation = m_l5PlayerPosition.transform.rotation;
        m_l5Specifics.SetActive(true); //active startedObject
        m_groundPlayer.GetComponent<raycaster>().setnextpickstring("menu");
        m_StartText.text = "pick menu from shelf in kitchen and give to the Customer";
        m_InsText.text = "pick menu from shelf in kitchen and give to the Customer";
        this.pickdrop.setupertext("pick menu from shelf in kitchen");

        CLevelSpecifics = m_l5Specifics;
    }
    /// <summary>
    /// Passes string.Empty to pickdrop's prompt setter.
    /// </summary>
    public void uperstr()
    {
        this.pickdrop.setupertext(string.Empty);

    }

    public void LevelSix()
    {
        m_groundPlayer.transform.position = m_l6PlayerPosition.transform.position;
        m_groundPlayer.transform.rotation = m_l6PlayerPosition.transform.rotation;
        m_l6Specifics.SetActive(true); //active startedObject
        m_StartText.text = "pick the tray and deliver to the Customer";
        m_InsText.text = "pick the tray and deliver to the Customer";
        CLevelSpecifics = m_l6Specifics;
        this.pickdrop.setupertext("pick tray from kitchen");
        m_groundPlayer.GetComponent<raycaster>().setnextpickstring("pick this tray");
    }

    public void LevelSeven()
    {
        m_groundPlayer.transform.position = m_l7playerPosition.transform.position;
        m_groundPlayer.transform.rotation = m_l7playerPosition.transform.rotation;
        m_l7Specifics.SetActive(true); //active startedObject
        m_groundPlayer.GetComponent<raycaster>().setnextpickstring("menu");
        m_StartText.text = "pick menu from shelf in kitchen and give to the Customer";
        m_InsText.text = "pick menu from shelf in kitchen and give to the Customer";
        this.pickdrop.setupertext("pick menu from shelf in kitchen");

        CLevelSpecifics = m_l7Specifics;
    }


    public void LevelEight()
    {

        m_groundPlayer.transform.position = m_l8playerPosition.transform.position;
        m_groundPlayer.transform.rotation = m_l8playerPosition.transform.rotation;
        m_l8Specifics.SetActive(true); //active startedObject
        m_StartText.text = "pick the tray and deliver to the Customer";
        m_InsText.text = "pick the tray and deliver to the Customer";
        CLevelSpecifics = m_l8Specifics;
        this.pickdrop.setupertext("pick tray from kitchen");
        m_groundPlayer.GetComponent<raycaster>().setnextpickstring("pick this tray");
    }

    public void LevelNine()
    {
        m_groundPlayer.transform.position = m_l9playerPosition.transform.position;
        m_groundPlayer.transform.rotation = m_l9playerPosition.transform.rotation;
        m_l9Specifics.SetActive(true); //active startedObject
        CLevelSpecifics = m_l9Specifics;
        m_StartText.text = "pick menu from shelf in kitchen and give to the Customer ";
        m_InsText.text = "pick menu from shelf in kitchen and give to the Customer";
        this.pickdrop.setupertext("pick menu from shelf in kitchen");
        m_groundPlayer.GetComponent<raycaster>().setnextpickstring("menu");
    }

    public void LevelTen()
    {
        m_groundPlayer.transform.position = m_l10playerPosition.transform.position;
        m_groundPlayer.transform.rotation = m_l10playerPosition.transform.rotation;
        m_l10Specifics.SetActive(true); //active startedObject
        m_StartText.text = "pick the tray and deliver to the Customer";
        m_InsText.text = "pick the tray and deliver to the Customer";
        CLevelSpecifics = m_l10Specifics;
        this.pickdrop.setupertext("pick tray from kitchen");
        m_groundPlayer.GetComponent<raycaster>().setnextpickstring("pick this tray");
    }



    /// <summary>
    /// @description hides and show gameplay player and camrea UI
    /// </summary>

    public void hidePlayerUI()
    {
        m_SecondaryHud.SetActive(false);
        m_Joystick.SetActive(false);
    }
    public void showPlayerUI()
    {
        m_SecondaryHud.SetActive(true);
        // Level one keeps the joystick hidden even when the rest of the HUD is shown.
        if (Utiltiy.LevelState.CurrentLevel == 1)
            m_Joystick.SetActive(false);
        else
            m_Joystick.SetActive(true);

    }

    /// <summary>
    /// @description Fail Condition
    /// </summary>
 

    private void failwindow()
    {
        // Turns off the driving camera script, then makes the rotate-around script orbit the
        // ground player.
        m_PlayerCamera.GetComponent<Utiltiy.VehicleCamera>().enabled = false;
        m_PlayerCamera.GetComponent<RotateAroundObject>().player = m_groundPlayer.transform;
        m_PlayerCamera.GetComponent<RotateAroundObject>().enabled = true;

        hidePlayerUI();
        m_Joystick.SetActive(false);
        // Only sets the flag on the game manager; this class does not show a fail screen itself.
        m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().isfailed = true;
    }


    /// <summary>
    /// @description specifics Level Operations
    /// </summary>

    public void DoorOpening()
    {
        GetComponent<AudioSource>().PlayOneShot(m_DoorOpen, 1);
    }

    public void Success()
    {

        StartCoroutine(successWait());

    }
    public void Triggered()
    {

        // Reaction to the main level trigger, chosen by the current level number. Levels 1 and 8
        // do nothing here.
        if (Utiltiy.LevelState.CurrentLevel == 1)
        {
        }

        else if (Utiltiy.LevelState.CurrentLevel == 2)
        {
            GetComponent<AudioSource>().PlayOneShot(m_PickUpAudio, 1);
        
        m_InsText.text = "Run Away or Pricipal will catch you and will punish you!";m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().InstructionsUp();
        }
        else if (Utiltiy.LevelState.CurrentLevel == 3)//Level 3
        {
            // Counts up until the target is reached. Example with a target of 3: the count goes 1,
            // 2, 3, and the third call reaches equality and calls Success. Any call after that
            // takes the else branch and calls Success again.
            if (LevelObjectsController.mPeople < m_totalKill)
            {
                LevelObjectsController.mPeople++;
                print("People = " + LevelObjectsController.mPeople);

                if (LevelObjectsController.mPeople == m_totalKill)
                {
                    Success();
                }
            }
            else
            {
                Success();
            }
            print("People = " + LevelObjectsController.mPeople);
        }

        else if (Utiltiy.LevelState.CurrentLevel == 4)//Level 4
        {
            if (LevelObjectsController.mPeople < m_totalKill)
            {
                LevelObjectsController.mPeople++;

                if (LevelObjectsController.mPeople == m_totalKill)
                {
                    Success();
                }
            }
            else
            {
                Success();
            }
        }

        else if (Utiltiy.LevelState.CurrentLevel == 5)
        {
            GetComponent<AudioSource>().PlayOneShot(m_PickUpAudio, 1);
            // Turns off child 0 of the level five group and turns on child 1.
            m_l5Specifics.transform.GetChild(0).gameObject.SetActive(false); //Lazer Off
            m_l5Specifics.transform.GetChild(1).gameObject.SetActive(true); //Proceed with Player Value
        }
        else if (Utiltiy.LevelState.CurrentLevel == 6)//Level 6
        {
            m_l6Specifics.transform.GetChild(0).gameObject.SetActive(false);
            // Loads the shared time field with 5 seconds for the explosion countdown and disarms
            // the fail countdown, so Update runs only the level six branch.
            time = 5f;
            m_l6timer = true;
            readytoGo = false;
            m_InsText.text = "Run away from Car, it is about to explode!"; m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().InstructionsUp();
        }

        else if (Utiltiy.LevelState.CurrentLevel == 7)//Level 7
        {
            GetComponent<AudioSource>().PlayOneShot(m_PushAudio, 1);
            // Same child swap as level five, but with the push sound.
            m_l7Specifics.transform.GetChild(0).gameObject.SetActive(false);
            m_l7Specifics.transform.GetChild(1).gameObject.SetActive(true); //Proceed with Player Value
            m_InsText.text = "Take bag back to your friend!"; m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().InstructionsUp();
        }

        else if (Utiltiy.LevelState.CurrentLevel == 8)//Level 8
        {
           
        }


        else if (Utiltiy.LevelState.CurrentLevel == 9)//Level 9
        {

            // Levels 9 and 10 turn off child 1 of their group and push the same instruction.
            m_l9Specifics.transform.GetChild(1).gameObject.SetActive(false); //Proceed with Player Value
            m_InsText.text = "Police Vehicles are coming for you. Run as fast as you can!"; m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().InstructionsUp();
        }

        else if (Utiltiy.LevelState.CurrentLevel == 10)//Level 10
        {

            m_l10Specifics.transform.GetChild(1).gameObject.SetActive(false); //Proceed with Player Value
            m_InsText.text = "Police Vehicles are coming for you. Run as fast as you can!"; m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().InstructionsUp();
        }
    }

    public void TriggerFail()
    {
        failwindow();
    }

    /// <summary>
    /// Explicit interface implementation, so it is reachable only through an EnterIntoTrigger
    /// reference such as the trigger field.
    /// </summary>
    void EnterIntoTrigger.TriggerSuccess()
    {
        Success();
    }
    /// <summary>
    /// @description Door trigger instruction specifically level 2
    /// </summary>


    public void DoorTriggered()
    {
        if (Utiltiy.LevelState.CurrentLevel == 2)
        {
            m_InsText.text = "Principal is coming for you. Run away and stay away from his catch radius!";m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().InstructionsUp();
        }
    }

    /// <summary>
    /// @description Level specific second trigger, toggles lazer and level objects
    /// </summary>

    public void TriggeredTwo()
    {
        // Second level trigger. Levels 1, 3 and 4 switch child 0 on and child 1 off, then
        // deactivate every active object under the group that carries a RotatePivot.
        if (Utiltiy.LevelState.CurrentLevel == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(m_PickUpAudio, 1);

            m_l1Specifics.transform.GetChild(0).gameObject.SetActive(true); //Lazer
            m_l1Specifics.transform.GetChild(1).gameObject.SetActive(false);
            // GetComponentsInChildren without includeInactive finds only components on active
            // objects, so objects that are already inactive are not touched.
            RotatePivot[] children = m_l1Specifics.transform.GetComponentsInChildren<RotatePivot>();
            for (int i = 0; i < children.Length; i++)
                children[i].gameObject.SetActive(false);
        }
        else if (Utiltiy.LevelState.CurrentLevel == 2)
        {
            GetComponent<AudioSource>().PlayOneShot(m_PickUpAudio, 1);
        }
        else if (Utiltiy.LevelState.CurrentLevel == 3)
        {
            GetComponent<AudioSource>().PlayOneShot(m_PickUpAudio, 1);
            m_l3Specifics.transform.GetChild(0).gameObject.SetActive(true); //Lazer
            m_l3Specifics.transform.GetChild(1).gameObject.SetActive(false);
            RotatePivot[] children = m_l3Specifics.transform.GetComponentsInChildren<RotatePivot>();
            for (int i = 0; i < children.Length; i++)
                children[i].gameObject.SetActive(false);


            // Turns on each PrincipalMotor's NavMeshAgent before enabling the motor itself, then
            // calls StartDelay on it.
            PrincipalMotor[] NPCChildren = m_l3Specifics.transform.GetComponentsInChildren<PrincipalMotor>();
            for (int i = 0; i < NPCChildren.Length; i++)
            {
                NPCChildren[i].gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
                NPCChildren[i].enabled = true;
                NPCChildren[i].StartDelay();
            }
            m_InsText.text = "Wait for your friends to come!"; m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().InstructionsUp();
            // Level three also plays a short camera cut through l3Cam.
            StartCoroutine(l3Cam());
        }

        else if (Utiltiy.LevelState.CurrentLevel == 4)
        {
            GetComponent<AudioSource>().PlayOneShot(m_PickUpAudio, 1);
            m_l4Specifics.transform.GetChild(0).gameObject.SetActive(true); //Lazer
            m_l4Specifics.transform.GetChild(1).gameObject.SetActive(false);
            RotatePivot[] children = m_l4Specifics.transform.GetComponentsInChildren<RotatePivot>();
            for (int i = 0; i < children.Length; i++)
                children[i].gameObject.SetActive(false);


            PrincipalMotor[] NPCChildren = m_l4Specifics.transform.GetComponentsInChildren<PrincipalMotor>();
            for (int i = 0; i < NPCChildren.Length; i++)
            {
                NPCChildren[i].gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
                NPCChildren[i].enabled = true;
                NPCChildren[i].StartDelay();
            }
            m_InsText.text = "Wait for your friends to come!"; m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().InstructionsUp();
        }

        else if (Utiltiy.LevelState.CurrentLevel == 5)////lazer destroy
        {
            GetComponent<AudioSource>().PlayOneShot(m_PickUpAudio, 1);
            // Levels 5, 6 and 7 turn off one child marked as the lazer: index 0 in level five,
            // index 1 in levels six and seven.
            m_l5Specifics.transform.GetChild(0).gameObject.SetActive(false); //Lazer
            m_InsText.text = "Lazer is off now, you are good to go!"; m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().InstructionsUp();
        }

        else if (Utiltiy.LevelState.CurrentLevel == 6)////lazer destroy
        {
            GetComponent<AudioSource>().PlayOneShot(m_PickUpAudio, 1);
            m_l6Specifics.transform.GetChild(1).gameObject.SetActive(false); //Lazer
            m_InsText.text = "Lazer is off now, you are good to go!"; m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().InstructionsUp();
        }
        else if (Utiltiy.LevelState.CurrentLevel == 7)
        {
            GetComponent<AudioSource>().PlayOneShot(m_PickUpAudio, 1);
            m_l7Specifics.transform.GetChild(1).gameObject.SetActive(false); //Lazer
            m_InsText.text = "Lazer is off now, you are good to go!"; m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().InstructionsUp();
        }
    }

    /// <summary>
    /// Cut to the camera inside the level three group. After 1.5 seconds it enables that camera and
    /// deactivates the player camera for 3 seconds, then restores both.
    /// </summary>
    private IEnumerator l3Cam()
    {
        yield return new WaitForSeconds(1.5f);
        // GetComponentInChildren returns the first Camera found on active objects in the group,
        // including the group itself.
        m_l3Specifics.GetComponentInChildren<Camera>().enabled = true;
        m_PlayerCamera.SetActive(false);

        yield return new WaitForSeconds(3f);

        m_PlayerCamera.SetActive(true);
        m_l3Specifics.GetComponentInChildren<Camera>().enabled = false;
    }

    /// <summary>
    /// Starts the level six camera cut, then after 1 second reactivates child 1 of the level six
    /// group, which TriggeredTwo had turned off.
    /// </summary>
    private IEnumerator l6InitExplosion()
    {
        StartCoroutine(l6Cam());
        yield return new WaitForSeconds(1f);
        m_l6Specifics.transform.GetChild(1).gameObject.SetActive(true);
    }

    /// <summary>
    /// Same pattern as l3Cam with a 0.5 second lead: the level six camera shows from 0.5 to 3.5
    /// seconds after the start.
    /// </summary>
    private IEnumerator l6Cam()
    {
        yield return new WaitForSeconds(0.5f);
        m_l6Specifics.GetComponentInChildren<Camera>().enabled = true;
        m_PlayerCamera.SetActive(false);



        yield return new WaitForSeconds(3f);

        m_PlayerCamera.SetActive(true);
        m_l6Specifics.GetComponentInChildren<Camera>().enabled = false;
    }

    /// <summary>
    /// @description Level objects access and success wait
    /// </summary>

    public GameObject getFire()
    {
        return m_Fire;
    }

    public GameObject getLevelSpecifics()
    {
        return CLevelSpecifics;
    }
    /// <summary>
    /// Set by the setup methods for levels 3 to 10; until one of them runs, getLevelSpecifics
    /// returns null.
    /// </summary>
    GameObject CLevelSpecifics;

    /// <summary>
    /// Level finish sequence. It waits 2 seconds, stops spawning, clears the arrow, hides the
    /// joystick, and turns off child 1 of the current level's group for levels 4 to 10. It then
    /// switches the camera to orbit the player, ducks the game manager's audio, plays the win
    /// sound, and marks the level cleared 3 seconds later.
    /// </summary>
    private IEnumerator successWait()
    {
        yield return new WaitForSeconds(2f);

        isSpawning = false;
        Utiltiy.LevelState.ArrowNotNeeded();
        m_Joystick.SetActive(false);
        StopPlayer();
        if (Utiltiy.LevelState.CurrentLevel == 1)
        {

        }
        else if (Utiltiy.LevelState.CurrentLevel == 2) ;
        else if (Utiltiy.LevelState.CurrentLevel == 3) ;
        else if (Utiltiy.LevelState.CurrentLevel == 4)
            m_l4Specifics.transform.GetChild(1).gameObject.SetActive(false);
        else if (Utiltiy.LevelState.CurrentLevel == 5)
            m_l5Specifics.transform.GetChild(1).gameObject.SetActive(false);
        else if (Utiltiy.LevelState.CurrentLevel == 6)
            m_l6Specifics.transform.GetChild(1).gameObject.SetActive(false);
        else if (Utiltiy.LevelState.CurrentLevel == 7)
            m_l7Specifics.transform.GetChild(1).gameObject.SetActive(false);
        else if (Utiltiy.LevelState.CurrentLevel == 8)
            m_l8Specifics.transform.GetChild(1).gameObject.SetActive(false);
        else if (Utiltiy.LevelState.CurrentLevel == 9)
            m_l9Specifics.transform.GetChild(1).gameObject.SetActive(false);
        else if (Utiltiy.LevelState.CurrentLevel == 10)
            m_l10Specifics.transform.GetChild(1).gameObject.SetActive(false);



        // Unlike failwindow, which disables VehicleCamera, this disables TPSCameraC before
        // enabling the orbit script.
        m_PlayerCamera.GetComponent<TPSCameraC>().enabled = false;
        m_PlayerCamera.GetComponent<RotateAroundObject>().player = m_groundPlayer.transform;
        m_PlayerCamera.GetComponent<RotateAroundObject>().enabled = true;

        hidePlayerUI();


        // Lowers the game manager's audio source to 0.2 so the success clip stands out.
        m_GameManager.GetComponent<AudioSource>().volume = 0.2f;
        GetComponent<AudioSource>().PlayOneShot(SuccessAudio, 1);
        

        // The clear call waits 3 seconds after the sound, 5 seconds after the coroutine started.
        yield return new WaitForSeconds(3f);
        Utiltiy.LevelState.MakelevelCleared();
    }




    /// <summary>
    /// @description pauses game and waits for tutorial to be played and pop menu
    /// </summary>

    public void Tutorial()
    {
        // Freezes scaled time before waiting for the tutorial preference.
        Time.timeScale = 0;

        StartCoroutine(TutorialWait());
        m_Joystick.SetActive(false);
    }

    /// <summary>
    /// Reads the "Tutorial" PlayerPrefs key. A missing key or a value of 0 sets a 2 second wait,
    /// and after the wait the tutorial state is checked again.
    /// </summary>
    private IEnumerator TutorialWait()
    {
        float waitTime = 0f;
        if (!PlayerPrefs.HasKey("Tutorial") || PlayerPrefs.GetInt("Tutorial") == 0)
        {
            waitTime = 2.0f;
        }
        yield return new WaitForSeconds(waitTime);
        // A value of 1 sets up level one directly, shows the start popup and restores normal time.
        // A missing key or 0 hides the HUD and calls Tutorial again, which freezes time and
        // restarts this check.
        if (PlayerPrefs.HasKey("Tutorial"))
        {
            if (PlayerPrefs.GetInt("Tutorial") == 1)
            {
                m_groundPlayer.transform.position = m_l1playerPosition.transform.position;
                m_groundPlayer.transform.rotation = m_l1playerPosition.transform.rotation;
                m_l1Specifics.SetActive(true); //active startedObject
                m_groundPlayer.GetComponent<raycaster>().setnextpickstring("menu");
                m_StartText.text = "pick menu from shelf in kitchen and give to the Customer";
                m_InsText.text = "pick menu from shelf in kitchen and give to the Customer";
                this.pickdrop.setupertext("pick menu from shelf in kitchen");
                m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().ShowStartPopUp();
                // Scaled time is restored only on this path; every other path leaves timeScale at
                // 0.
                Time.timeScale = 1.0f;
            }
            else if (PlayerPrefs.GetInt("Tutorial") == 0)
            {
                hidePlayerUI();
                Tutorial();
            }
        }
        else
        {
            hidePlayerUI();
            Tutorial();
        }
    }

    private void StopPlayer()
    {

    }
}
