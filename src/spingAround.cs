/*
 * Makes a hinge joint's limits widen and narrow in turn: Update starts one swing coroutine at a
 * time, and each run waits a second, then moves both limits 3 degrees outward or inward. maxfactor
 * records the direction, 15 while widening and 0 while narrowing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spingAround : MonoBehaviour
{ 
    HingeJoint spin;
    JointLimits limit;
    float previous,maxfactor=15.0f;
    bool go = true,forward=true ;
    // Start is called before the first frame update
    void Start()
    {
        spin = GetComponent<HingeJoint>();
        limit = spin.limits;
    }

    // Update is called once per frame
    void Update()
    {
       
        if (go)
        {
            StartCoroutine(swing());
        }
    }

    IEnumerator swing()
    {
        previous = spin.limits.max;
        go = false;
        yield return new WaitForSeconds(1f);
        
        // Starting from a max of 0, max goes 3, 6, 9, 12, 15, then back from 12 down to 0, and
        // turns outward again at 0.
        if (limit.max < maxfactor && maxfactor==15.0f)
        {
            limit.min -= 3.0f;
            limit.max += 3.0f;
        }
        else if (limit.max >= 15.0f)
        {
            maxfactor = 0.0f;
            limit.max -= 3.0f;
            limit.min += 3.0f;
        }
        else if (limit.max > 0 && maxfactor == 0.0f)
        {
            limit.max -= 3.0f;
            limit.min += 3.0f;
        }
        else if (limit.max <= 0)
        {
            maxfactor = 15;
            limit.max += 3.0f;
            limit.min -= 3.0f;
        }

        spin.limits = limit;
        go = true;
    }
}
