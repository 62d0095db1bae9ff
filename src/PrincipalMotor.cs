/*
 * Makes a NavMeshAgent character chase the player once StartWorking runs, either directly or three
 * seconds after StartDelay. While chasing, Update retargets the agent on the player every frame.
 * Beyond 5 units it keeps the walk animation on and turns to face the player; within 5 it stops
 * walking and fires the point trigger. In waypoint mode StartWorking only enables the agent and
 * faces a patrol point, and Startchase stays false, so Update does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class PrincipalMotor : MonoBehaviour
{
    public bool waypoint;
    public bool hasStartAnim;
    public GameObject player;
    NavMeshAgent agent;
    Animator m_Animator;
    Vector3 position;
    bool Startchase;
    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
        m_Animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Startchase && agent.enabled)
        {
            agent.destination = player.transform.position;
            if (Vector3.Distance(player.transform.position, gameObject.transform.position) > 5)
            {
                if (!gameObject.GetComponent<Animator>().GetBool("walk"))
                {
                    gameObject.GetComponent<Animator>().SetBool("walk", true);
                }
                position = player.transform.position;
                // Using the character's own height makes LookAt turn it only around the vertical
                // axis.
                position.y = gameObject.transform.position.y;
                gameObject.transform.LookAt(position);
            }
            else
            {
                gameObject.GetComponent<Animator>().SetBool("walk", false);
                // The trigger is set again every frame while the player stays close.
                gameObject.GetComponent<Animator>().SetTrigger("point");
            }
        }
    }
    public void StartDelay()
    {
        StartCoroutine(StartWait());
    }
    IEnumerator StartWait()
    {
        yield return new WaitForSeconds(3);
        StartWorking();
    }
    public void StartWorking()
    {
        if (hasStartAnim)
        {
            gameObject.GetComponent<Animator>().SetBool("Writing", false);
        }
        gameObject.GetComponent<Animator>().SetBool("walk", true);
        if (!waypoint)
        {
            if (player != null)
            {
                gameObject.transform.LookAt(player.transform.position);
                agent.destination = player.transform.position;
            }
            else
            {
                player = GameObject.FindGameObjectWithTag("Player");
                gameObject.transform.LookAt(player.transform.position);
                agent.destination = player.transform.position;
            }
            Startchase = true;
        }
        else
        {
            gameObject.GetComponent<NavMeshAgent>().enabled = true;
            // Index 1 needs a route with at least two patrol points.
            gameObject.transform.LookAt(gameObject.GetComponent<NavigationAI.PatrolRoute>().patrolPoints[1]);
        }
    }
}
