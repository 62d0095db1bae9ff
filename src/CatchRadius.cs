/*
 * Fills a catch bar while a collider tagged Tag stays in this trigger, and calls TriggerFail on
 * the scene's LevelManager once the bar is full. A wait timer gates progress: it is armed to
 * MaxWait, counts down to 1 s, and then each fill step adds the growing catchfactor and re-arms
 * the timer to MaxWait.
 */
using UnityEngine;
using UnityEngine.UI;
public class CatchRadius : MonoBehaviour
{
    public Image radiusFill;
    public GameObject CatchBar;
    private EnterIntoTrigger Trigger;
    private float catchfactor;
    private bool catching;
    private float wait;
    public float MaxWait = 5.0f;
    public string Tag = "Player";
    // Start is called before the first frame update
    void Start()
    {
        Trigger = FindObjectOfType<LevelManager>();
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag(Tag))
        {
            // A timer at zero means the tagged object has just arrived, so the timer is armed and
            // an empty bar is shown.
            if (wait <= 0.0f)
            {
                wait = MaxWait;
                CatchBar.SetActive(true);
                radiusFill.fillAmount = 0;
            }

            else if (wait <= 1.0f && wait > 0.0f)
            {
                // On the first step, catchfactor becomes one frame's deltaTime, for example 0.02
                // at 50 fps, and that amount is added to the fill.
                if (catchfactor == 0 && !catching)
                {
                    catchfactor = Time.deltaTime * 1;
                    wait = Time.deltaTime;
                    wait = MaxWait;
                    catching = true;
                    CatchBar.SetActive(true);
                    radiusFill.fillAmount += catchfactor;
                }
                else if (catchfactor >= 0 && catchfactor<1 && catching)
                {
                    catchfactor += (Time.deltaTime*1);
                    wait = MaxWait;
                    radiusFill.fillAmount += (catchfactor);
                }

                // catching is cleared before TriggerFail, and both fill branches then stay closed,
                // so the failure is reported once.
                if(radiusFill.fillAmount >= 1.0f && catching)
                {
                    catching = false;
                    Trigger.TriggerFail();
                }
            }
            else if (wait > 1.0f)
            {
                wait -= Time.deltaTime;
            }
        }
        else if (!other.gameObject.CompareTag(Tag) && wait > 0.0f && catching)
        {
            wait -= Time.deltaTime;
        }
    }


}
