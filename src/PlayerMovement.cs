/*
 * Drives the player character's item interactions from UI buttons. Callers report the nearby item,
 * target position, rotation and animation code through the PlayerMovementListener methods, and the
 * handlers PickUpItem, MakeItem and Push act on those stored values. The handlers mostly start
 * animator triggers and set flags. FixedUpdate then polls the animator on layer 0 and, once the
 * clip passes a normalized-time threshold, swaps the scene item for its held copy and notifies the
 * level's EnterIntoTrigger, choosing the notification by LevelState.CurrentLevel. An ItemToPickUp
 * or ThrowParticles report must therefore come before a button press that reads m_Item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Utiltiy;

public class PlayerMovement : MonoBehaviour ,PlayerMovementListener
{
    /// <summary>
    /// Each button is hidden at the start of its own handler, so one press is served until
    /// something shows the button again.
    /// </summary>
    public GameObject m_PickUpButton;
    public GameObject m_MakeItemButton;
    public GameObject m_PushButton;
    /// <summary>
    /// Held copies of items: FixedUpdate shows one and hides the scene original when a pickup
    /// animation passes its threshold, and PickUpItem reverses this when placing.
    /// </summary>
    public GameObject m_Book;
    public GameObject m_Pan;
    public GameObject m_Bowl;
    public GameObject m_Knife;
    public GameObject m_FireEx;
    public GameObject m_Cloth;
    public GameObject m_Cheese;
    /// <summary>
    /// m_Bully3 and m_Bully4 are read by the level 9 branch of Push.
    /// </summary>
    public GameObject m_Bully;
    public GameObject m_Bully2;
    public GameObject m_Bully3;
    public GameObject m_Bully4;
    public LevelManager levelManager;
    /// <summary>
    /// Scene object last reported by ItemToPickUp or ThrowParticles; it stays set after pickup so a
    /// later placement can read its name.
    /// </summary>
    private GameObject m_Item;
    /// <summary>
    /// Shared target position: PlayerPosition, PlaceItem and ThrowParticles all overwrite it, so
    /// whichever was called last decides where Push snaps the player or where an item is placed.
    /// </summary>
    private Vector3 m_Position;
    private Quaternion m_Rotation;
    private Animator m_Animator;
    private Quaternion handRotation;
    public GameObject m_Noddles;
    private AnimatorStateInfo m_AnimatorState;
    private EnterIntoTrigger trigger;
    Quaternion PlayerRotation;

    /// <summary>
    /// Threshold that FixedUpdate compares with normalizedTime; PickUpItem sets 0.4 for a pickup,
    /// so the item switches when the clip is 40% through.
    /// </summary>
    private float normalizeTime;
    /// <summary>
    /// Animation code from the listener: 1 selects the knock trigger, 2 the pick trigger; any other
    /// value starts no animation in PickUpItem.
    /// </summary>
    private int m_Animation;
    /// <summary>
    /// Mode flags: PickUpItem clears placeItem or throwParticles as it serves them, and FixedUpdate
    /// clears pickingUp and makingItem once their animation reaches its threshold.
    /// </summary>
    private bool placeItem=false;
    private bool pickingUp = false;
    private bool makingItem = false;
    private bool throwParticles = false;

    private void Awake()
    {
        m_Animator = GetComponent<Animator>();
        // LevelManager is used as the EnterIntoTrigger, so the level manager receives every
        // Triggered, TriggeredTwo, DoorTriggered and TriggerSuccess call made below.
        trigger = levelManager;
    }

    /// <summary>
    /// Polls each physics step instead of relying on animation events; pickingUp is checked first,
    /// so a pending make waits until any pickup finishes.
    /// </summary>
    private void FixedUpdate()
    {
        if (pickingUp)
        {
            // normalizedTime counts loops of the current state on layer 0, so with normalizeTime
            // 0.4 a 2-second clip passes the check after 0.8 seconds.
            m_AnimatorState = m_Animator.GetCurrentAnimatorStateInfo(0);
            if (m_AnimatorState.normalizedTime >= normalizeTime)
            {
                
                // Names match exactly and case-sensitively; Report and Book both map to the held
                // book. An unmatched name leaves the scene item visible but still clears pickingUp
                // and fires the level notifications.
                if (m_Item.name.Equals("Report") || m_Item.name.Equals("Book"))
                {
                    m_Book.SetActive(true);
                    m_Item.SetActive(false);
                }
                else if (m_Item.name.Equals("Pan"))
                {
                    m_Pan.SetActive(true);
                    m_Item.SetActive(false);
                }
                else if (m_Item.name.Equals("Bowl"))
                {
                    m_Bowl.SetActive(true);
                    m_Item.SetActive(false);
                }
                else if (m_Item.name.Equals("knife"))
                {
                    m_Knife.SetActive(true);
                    m_Item.SetActive(false);
                }
                else if (m_Item.name.Equals("fireex"))
                {
                    m_FireEx.SetActive(true);
                    m_Item.SetActive(false);
                }
                else if (m_Item.name.Equals("dirtycloth"))
                {
                    m_Cloth.SetActive(true);
                    m_Item.SetActive(false);
                }
                else if (m_Item.name.Equals("cheese"))
                {
                    m_Cheese.SetActive(true);
                    m_Item.SetActive(false);
                }
                pickingUp = false;
                // Level 6 takes the separate TriggeredTwo path; levels outside 1 to 10 get no
                // notification.
                if (LevelState.CurrentLevel == 1 || LevelState.CurrentLevel == 2 || LevelState.CurrentLevel == 3 || LevelState.CurrentLevel == 4 || LevelState.CurrentLevel == 5 || LevelState.CurrentLevel == 7||LevelState.CurrentLevel==8||LevelState.CurrentLevel==9||LevelState.CurrentLevel==10)
                {
                    // The scene item's first child, when present, is hidden as well.
                    if (m_Item.transform.childCount > 0)
                    {
                        m_Item.transform.GetChild(0).gameObject.SetActive(false);
                    }


                    // DoorTriggered is sent before Triggered on every listed level.
                    trigger.DoorTriggered();
                    trigger.Triggered();
                }
                else if (LevelState.CurrentLevel == 6)
                {
                    trigger.TriggeredTwo();
                }
            }
        }
        else if (makingItem)
        {
             m_AnimatorState = m_Animator.GetCurrentAnimatorStateInfo(0);
            // Uses a fixed 0.8 threshold independent of normalizeTime; on levels 2 and 7 the
            // noodles appear along with the success notification.
            if (m_AnimatorState.normalizedTime >= 0.8f)
            {
                makingItem = false;

                if (LevelState.CurrentLevel==2||LevelState.CurrentLevel==7)
                {
                    trigger.TriggerSuccess();
                    m_Noddles.SetActive(true);

                }
                else if (LevelState.CurrentLevel == 3 || LevelState.CurrentLevel == 4 || LevelState.CurrentLevel == 8||LevelState.CurrentLevel==9)
                {
                    trigger.TriggerSuccess();
                }

            }
        }

    }


    /// <summary>
    /// Three modes, checked in order: placing a carried item, spraying the extinguisher, or picking
    /// up m_Item; a reported placement or spray serves one press. The place path reads m_Item.name,
    /// so an item must have been reported first.
    /// </summary>
    public void PickUpItem()
    {
        // Hidden before the mode check, so the button disappears even when no mode applies and
        // m_Item is null.
        m_PickUpButton.SetActive(false);
        if (placeItem)
        {
            placeItem = false;
            normalizeTime = 0.8f;
            // The carry flag is cleared in both animation cases, ending the carrying pose before
            // the place clip plays.
            if (m_Animation == 1)
            {
                
                m_Animator.SetBool("carry", false);
                m_Animator.SetTrigger("knock");
              

            }
            else if (m_Animation == 2)
            {

                m_Animator.SetBool("carry", false);
                m_Animator.SetTrigger("pick");


            }

            // Pan and dirty cloth return to the reported position, knife and cheese to that
            // position offset by 50 on each axis, and the bowl keeps its current position; each
            // placed item gets identity rotation.
            if (m_Item.name.Equals("Pan"))
            {
                m_Item.SetActive(true);
                m_Pan.SetActive(false);
              
                    m_Item.transform.position = m_Position;
               
               
                m_Item.transform.rotation = Quaternion.identity;

            }
            else if (m_Item.name.Equals("Bowl"))
            {
                m_Item.SetActive(true);
                m_Bowl.SetActive(false);
                m_Item.transform.rotation = Quaternion.identity;
            }
            else if (m_Item.name.Equals("knife"))
            {
                m_Knife.SetActive(false);
                m_Item.SetActive(true);
                m_Item.transform.position = m_Position+new Vector3(50,50,50);
                m_Item.transform.rotation = Quaternion.identity;

            }

            else if (m_Item.name.Equals("dirtycloth"))
            {
                m_Cloth.SetActive(false);
                m_Item.SetActive(true);
                m_Item.transform.position = m_Position;
                m_Item.transform.rotation = Quaternion.identity;

            }

            else if (m_Item.name.Equals("cheese"))
            {
                m_Cheese.SetActive(false);
                m_Item.SetActive(true);
                m_Item.transform.position = m_Position + new Vector3(50, 50, 50);
                m_Item.transform.rotation = Quaternion.identity;

            }
            // On level 5 the bowl is moved instead to the first child of the level specifics'
            // second child, and success is reported whatever the item was.
            if (LevelState.CurrentLevel == 5)
            {
                if (m_Item.name.Equals("Bowl"))
                {
                    m_Item.SetActive(true);
                    m_Bowl.SetActive(false);
                    m_Item.transform.position = levelManager.getLevelSpecifics().transform.GetChild(1).transform.GetChild(0).transform.position;
                    m_Item.transform.rotation = Quaternion.identity;
                }
                
               
                trigger.TriggerSuccess();
            }
        }


        else if (throwParticles)
        {
            throwParticles = false;
            normalizeTime = 0.8f;
            if (m_Animation == 1)
            {

               m_Animator.SetBool("craft", true);
              

            }
            // Aims the extinguisher's first child at the reported position before enabling it.
            m_FireEx.transform.GetChild(0).transform.LookAt(m_Position);
           
            m_FireEx.transform.GetChild(0).gameObject.SetActive(true);
            // Only levels 5 and 10 start PutOutFire, which turns that child off again after three
            // seconds.
            if (LevelState.CurrentLevel == 5|| LevelState.CurrentLevel == 10)
            {

                StartCoroutine(PutOutFire());


            }


        }
        else if (m_Item != null)
        {
            // The swap to the held copy happens later in FixedUpdate, once the animation reaches
            // this threshold.
            normalizeTime = 0.4f;
            if (m_Animation == 1)
            {

                m_Animator.SetTrigger("knock");

            }
            else if (m_Animation == 2)
            {

                m_Animator.SetTrigger("pick");

            }

            pickingUp = true;

            
        }

    }
    /// <summary>
    /// Waits two seconds, then shows the make button that leads to MakeItem.
    /// </summary>
    private IEnumerator showMakeItemButton()
    {

        yield return new WaitForSeconds(2f);


        m_MakeItemButton.SetActive(true);




    }

    /// <summary>
    /// Reports success to the level two seconds after being started.
    /// </summary>
    private IEnumerator Washing()
    {

        yield return new WaitForSeconds(2f);

        


        trigger.TriggerSuccess();
    }

    private IEnumerator PutOutFire()
    {

        yield return new WaitForSeconds(3f);
        // The fire is hidden only when getFire returns an object; the spray and craft pose are
        // reset and success is reported either way.
        if(levelManager.getFire() !=null)
        {
            levelManager.getFire().SetActive(false);
        }
       

        m_Animator.SetBool("craft", false);
        m_FireEx.transform.GetChild(0).gameObject.SetActive(false);
        
          trigger.TriggerSuccess();
    }

    public void MakeItem()
    {

        
        m_MakeItemButton.SetActive(false);
        m_Animator.SetTrigger("make");

        // Only levels 2 and 7 set makingItem, so only they get FixedUpdate's noodle and success
        // handling; other levels just play the make animation.
        if (LevelState.CurrentLevel == 2 || LevelState.CurrentLevel == 7)
        {
            makingItem = true;
        }


    }

    /// <summary>
    /// Snaps the player to the last reported position and plays the button-push clip. Levels 1 and
    /// 2 use fixed facings of 180 and 90 degrees about Y, other levels the reported rotation. Level
    /// 6 plays pick and sends Triggered instead of TriggeredTwo.
    /// </summary>
    public void Push()
    {
        m_PushButton.SetActive(false);
        if (LevelState.CurrentLevel == 1)
        {
            gameObject.transform.position = m_Position;

            gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            m_Animator.Play("ButtonPush_RH");


            trigger.TriggeredTwo();
        }
        else if (LevelState.CurrentLevel == 2)
        {
            gameObject.transform.position = m_Position;

            gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
            m_Animator.Play("ButtonPush_RH");


            trigger.TriggeredTwo();
        }
        else if (LevelState.CurrentLevel == 3)
        {
            gameObject.transform.position = m_Position;

            gameObject.transform.rotation = m_Rotation;
            m_Animator.Play("ButtonPush_RH");


            trigger.TriggeredTwo();
        }
        else if (LevelState.CurrentLevel == 4 || LevelState.CurrentLevel == 8)
        {
            gameObject.transform.position = m_Position;

            gameObject.transform.rotation = m_Rotation;
            m_Animator.Play("ButtonPush_RH");


            trigger.TriggeredTwo();
        }
        else if (LevelState.CurrentLevel == 5)
        {
            gameObject.transform.position = m_Position;
            gameObject.transform.rotation = m_Rotation;
            m_Animator.Play("ButtonPush_RH");
            trigger.TriggeredTwo();
        }
        else if (LevelState.CurrentLevel == 6)
        {
            gameObject.transform.position = m_Position;

            gameObject.transform.rotation = m_Rotation;
            m_Animator.SetTrigger("pick");
            trigger.Triggered();
        }else if (LevelState.CurrentLevel == 7)
        {
            gameObject.transform.position = m_Position;

            gameObject.transform.rotation = m_Rotation;
            m_Animator.Play("ButtonPush_RH");
            trigger.TriggeredTwo();
        }
        else if (LevelState.CurrentLevel == 9)
        {

            // Level 9 ignores the reported position: the player stands 1.4 units along +Z from
            // m_Bully3, the first child of that bully's parent is hidden, the bully plays Hit with
            // its collider disabled, and m_Bully4 runs away.
            levelManager.m_InsText.text = "Catch other bully before he gets away!";
            m_Bully3.transform.parent.transform.GetChild(0).gameObject.SetActive(false);
            m_PushButton.SetActive(false);
            Vector3 character_pos = m_Bully3.transform.position;
            character_pos.z += 1.4f;

            transform.position = character_pos;
            m_Animator.Play("Push");
            m_Bully3.GetComponent<Animator>().SetBool("point", false);

            m_Bully3.GetComponent<Animator>().Play("Hit");

            m_Bully3.GetComponent<Collider>().enabled = false;
            m_Bully4.GetComponent<bully2>().RunAway();
            levelManager.m_GameManager.GetComponent<Utiltiy.GameManagerMaster>().InstructionsUp();
           
        }
       

      
    }

    /// <summary>
    /// Explicit interface implementations, reachable only through a PlayerMovementListener
    /// reference; each only stores values for the button handlers to read.
    /// </summary>
    void PlayerMovementListener.PlayerPosition(Vector3 position)
    {
        m_Position = position;
    }

    void PlayerMovementListener.PlayerRotation(Quaternion rotation)
    {
        m_Rotation = rotation;
    }


    void PlayerMovementListener.ItemToPickUp(GameObject item, int Animation)
    {
        m_Animation = Animation;
        m_Item = item;
    }

    /// <summary>
    /// Leaves m_Item untouched, so the item placed is the one carried since the last ItemToPickUp.
    /// </summary>
    void PlayerMovementListener.PlaceItem(Vector3 position, int Animation)
    {
        placeItem = true;
        m_Animation = Animation;
        m_Position = position;
    }

    void PlayerMovementListener.ThrowParticles(GameObject parent, Vector3 position, int Animation)
    {
      

        throwParticles = true;
        // Overwrites m_Item with the given parent object and m_Position with the spray target.
        m_Item = parent;
        m_Position = position;
        m_Animation = Animation;
    }
}
