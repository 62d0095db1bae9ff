/*
 * Makes a NavMeshAgent vehicle chase the player once StartWorking runs, either directly or three
 * seconds after StartDelay, and activates the Radius object. While chasing, Update retargets the
 * agent each frame and caps its acceleration and speed at 10 once it comes within 50 units. Beyond
 * 15 units it turns the vehicle to face the player at its own height; within 15 it only sets
 * stoping. In waypoint mode the agent is enabled and faced toward a patrol point, and Update's
 * chase logic stays off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class VehicleAIMotor : MonoBehaviour
{
    public GameObject Radius;
    public bool waypoint;
    public bool hasSiran;
    float wait;
    bool right;
    public GameObject player;
    NavMeshAgent agent;
    Vector3 position;
    bool Startchase;
    RotateAroundSelf[] wheels;
    bool stoping;
    bool accelerated;
    float lightwait = 2.0f;
    bool left=true;
    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
        wheels = gameObject.transform.GetComponentsInChildren<RotateAroundSelf>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Startchase && agent.enabled)
        {
            agent.destination = player.transform.position;
            // For example, an agent with acceleration 40 coming within 50 units drops to 10; the
            // acceleration > 10 test then fails, so the cap applies only once.
            if (Vector3.Distance(player.transform.position, gameObject.transform.position) < 50 && agent.acceleration > 10 )
            {
                agent.acceleration = 10;
                agent.speed = 10;
            }

            if (Vector3.Distance(player.transform.position, gameObject.transform.position) > 15)
            {
                stoping = false;
                position = player.transform.position;
                position.y = gameObject.transform.position.y;
                gameObject.transform.LookAt(position);  
            }
            else
            {
                stoping = true;
                if (hasSiran)
                {
                   
                }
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
        if (!waypoint)
        {
            if (player != null)
            {
                gameObject.transform.LookAt(player.transform.position);
                if (GetComponent<NavMeshAgent>().enabled)
                {
                    agent.destination = player.transform.position;
                }
                else
                {
                    // The agent is enabled before its destination is set, since a disabled
                    // NavMeshAgent can't take one.
                    GetComponent<NavMeshAgent>().enabled = true;
                    agent.destination = player.transform.position;
                }
            }
            else
            {
                player = GameObject.FindGameObjectWithTag("Player");
                gameObject.transform.LookAt(player.transform.position);
                GetComponent<NavMeshAgent>().enabled = true;
                agent.destination = player.transform.position;
            }
            Startchase = true;
        }
        else
        {
            gameObject.GetComponent<NavMeshAgent>().enabled = true;
            gameObject.transform.LookAt(gameObject.GetComponent<NavigationAI.PatrolRoute>().patrolPoints[1]);
        }
        // Reached in both modes, so Radius shows whether the vehicle chases or patrols.
        Radius.SetActive (true);
    }
}
