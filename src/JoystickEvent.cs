/*
 * Feeds moves from the on-screen stick named "joystick" into the animator's Vertical and
 * Horizontal floats and keeps the stick's vertical speed in tiers: 5 walking, 15 running, 3 when
 * pulling back while running, and 60 while sprinting. Run toggles the animator's Run flag and
 * shows or hides the sprint button. onpress and onrelease start and end the sprint, switching the
 * camera motion blur and trail held by the fastrun object. Keys A and S call the same methods as
 * the buttons. Stick events are static, so handlers are added in OnEnable and removed in OnDisable
 * and OnDestroy.
 */
using UnityEngine;  
  
public class JoystickEvent : MonoBehaviour  
{  
    public LevelManager lm;
    // Animator Component  
    private Animator m_Animator;  
    public EasyJoystick stick;  
    public Camera cam;
    /// <summary>
    /// Set in Start and again in onpress; gives access to the sprint button, camera and trail.
    /// </summary>
    private fastrun fr;
    void Start()  
    {
        // Run and onrelease use fr without looking it up, so they depend on this result.
        fr = FindObjectOfType(typeof(fastrun)) as fastrun;
        m_Animator = GetComponent<Animator>();  
    }  

    void Update()  
    {  
        // A toggles running; pressing S starts a sprint and releasing it ends the sprint.
        if (Input.GetKeyDown(KeyCode.A))
        {
            print("a");
            Run();
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            print("a");
            onpress();
        }

        if (Input.GetKeyUp(KeyCode.S))
        {
            print("b");
            onrelease();
        }
    } 

	/// <summary>
	/// Each subscription here must be matched by a removal in OnDisable or OnDestroy; removing an
	/// absent handler does nothing.
	/// </summary>
	void OnEnable ()  
    {  
        EasyJoystick.On_JoystickMove += On_JoystickMove;  
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;  
    }  

    void OnDisable ()  
    {  
        // Unsubscribe the event when this gameObject become disabled  
        EasyJoystick.On_JoystickMove -= On_JoystickMove;  
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd; 
        // Zeroes the stick inputs so the animator is not left holding the last direction.
        m_Animator.SetFloat("Vertical", 0);  
        m_Animator.SetFloat("Horizontal", 0);  
    }

    void OnDestroy ()  
    {  
        EasyJoystick.On_JoystickMove -= On_JoystickMove;  
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd; 
    }
    void On_JoystickMoveEnd(MovingJoystick move)  
    {  
        // Events from every EasyJoystick arrive here; only the one named "joystick" is handled.
        if (move.joystickName == "joystick")  
        {  
            m_Animator.SetFloat("Vertical", 0);  
            m_Animator.SetFloat("Horizontal", 0);  
        }  
    }  
    void On_JoystickMove(MovingJoystick move)  
    {  
        if (move.joystickName == "joystick")  
        {
            // While running, pulling back to -0.2 or below slows to 3 and pushing to 0.1 or beyond
            // restores 15 unless sprinting at 60; in between the speed is kept.
            if (move.joystickAxis.y <= -.2f)
            {
                if (m_Animator.GetBool("Run"))
                {
                    // There is no 60 check in this branch, so pulling back also drops a sprint to
                    // 3.
                    stick.speed.y = 3;
                }
            }
            else if (move.joystickAxis.y >= .1f)
            {
                if (m_Animator.GetBool("Run") && stick.speed.y != 60)
                {
                    stick.speed.y = 15;
                }
            }
                // The axis values are written on every move, including between -0.2 and 0.1.
                m_Animator.SetFloat("Vertical", move.joystickAxis.y);  
                m_Animator.SetFloat("Horizontal", move.joystickAxis.x);
            
        }
        
    }

    public void Run()
    {

        // Toggles running: leaving ends any sprint, sets speed 5 and hides the sprint button,
        // entering sets 15 and shows it.
        if (m_Animator.GetBool("Run"))
        {
            // onrelease runs while Run is still true, so it clears blur and trail and sets 15,
            // which the next assignment replaces with 5.
            onrelease();
            fr.fastrn_btn.gameObject.SetActive(false);
            
            stick.speed.y = 5;

            m_Animator.SetFloat("Vertical", 0);
            m_Animator.SetFloat("Horizontal", 0);
            m_Animator.SetBool("Run", false);
        }
        else if (!m_Animator.GetBool("Run"))
        {
            fr.fastrn_btn.gameObject.SetActive(true);
            m_Animator.SetFloat("Vertical", 0);
            m_Animator.SetFloat("Horizontal", 0);
            m_Animator.SetBool("Run", true);
            stick.speed.y = 15;
        }
    }

    public void onpress()
    {
        // Looked up again on every press instead of reusing the result from Start.
        fr = FindObjectOfType(typeof(fastrun)) as fastrun;

                
       
        // A sprint starts only when running with Vertical above 0.5; at 0.4 nothing happens.
        if (m_Animator.GetBool("Run") && m_Animator.GetFloat("Vertical") > 0.5)
        {
                
                fr.camra.gameObject.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = true;
                fr.trail.SetActive(true);
                stick.speed.y = 60;
        }
        
    }

    public void onrelease()
    {
        // Does nothing unless running, so releasing S while walking keeps speed 5.
        if (m_Animator.GetBool("Run"))
        {
                
                fr.camra.gameObject.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = false;
                fr.trail.SetActive(false);
                stick.speed.y = 15;
        }
        
    }

    
} 
