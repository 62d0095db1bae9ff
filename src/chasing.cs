/*
 * Moves a NavMeshAgent through the children of waypoint in order, or toward a chase target, and
 * picks the walk or idle animation by comparing the remaining distance with stoppingDistance. In
 * RPG mode it reads AIsetC's followState. Attack disables the agent and saves the waypoint index,
 * and Idle with no target resumes at the next waypoint. WayPoint-tagged triggers advance the index
 * and wrap after the last child.
 */
using UnityEngine;
using UnityEngine.AI;
public class chasing : MonoBehaviour {
	
	private NavMeshAgent nv;
	public enum mode
	{
		none,chase, waypoint, runfromplayer
		
	}
	public enum other_script
	{
		none ,RPG,normal
	
	}
	private dogsactive da;
	public float dist;
	public GameObject mainmodal;
	public Transform waypoint;
	private int waypointNum;
	private Transform currentTarget;
	public mode modee;
	public other_script script;
	public bool use_mechanim;

	/// <summary>
	/// Index of the last waypoint child, set to childCount - 1 in startMovingOnWayPoint.
	/// </summary>
	private int lastwaypoint = 1;

	void Start () {

		// This runs for every modee, so currentTarget starts at waypoint child 0 even in chase
		// mode, because startchasingplayer sets nothing.
		startMovingOnWayPoint ();



		da = FindObjectOfType (typeof(dogsactive)) as dogsactive;
		nv = GetComponent <NavMeshAgent> ();

		if (modee == mode.chase)
		{startchasingplayer ();

		}

		else if (modee == mode.waypoint)
		{
			startMovingOnWayPoint ();
		}

	}

	void Update () {

		
		nv = GetComponent <NavMeshAgent> ();

		if (script == other_script.RPG) {
			
			if (GetComponent<AIsetC>().followState == AIsetC.AIState.Attack) {
				detect_rpg ();
			}
				
			else if ((GetComponent<AIsetC>().followState == AIsetC.AIState.Idle) && (currentTarget == null)) {

				if (modee == mode.waypoint) {
					again_to_waypoint_rpg ();
				} else if (modee == mode.chase) {
					startchasingplayer ();
				}
			}
		
		
		}

		// In normal mode with no target, for example after stopMoving or detect_rpg, waypoint mode
		// resumes at the child after lastpoint.
		if (script == other_script.normal && currentTarget == null) {
			
			if (modee == mode.waypoint) {
				again_to_waypoint_rpg ();
			}
				
			else if (modee == mode.chase) {
				startchasingplayer ();
			}
		
		
		}


		// The destination is refreshed every frame so that a moving target, such as the dog
		// transform, is followed.
		if (modee == mode.chase ||modee == mode.waypoint) {
			if (currentTarget != null && nv) {
				nv.destination = currentTarget.position;
			}
		}


		// remainingDistance is only meaningful once the path has been computed, so pathPending is
		// checked first; a disabled agent skips the animation update.
		if (!nv.pathPending && GetComponent<NavMeshAgent>().enabled) {
		
			// The agent walks while at or beyond stoppingDistance and idles once closer; when the
			// two values are equal, walk is chosen.
			if (nv.remainingDistance >= nv.stoppingDistance) {
				if (!use_mechanim) {
					mainmodal.GetComponent<Animation> ().CrossFade ("Walk with carbine aimed");
				} else {
					mainmodal.GetComponent<Animator> ().SetBool ("walk", true);
				}

			} else if (nv.remainingDistance <= nv.stoppingDistance) {
				if (!use_mechanim) {
					mainmodal.GetComponent<Animation> ().CrossFade ("idle");
				} else {
					mainmodal.GetComponent<Animator> ().SetBool ("walk", false);
				}

			}
		
		}
	}





	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "WayPoint")
		{


			// With 4 children, lastwaypoint is 3. Reaching child 3 sets waypointNum to -1, and
			// changeTarget's increment wraps it to 0.
			if(waypointNum >= lastwaypoint){
				waypointNum =-1;

			}

			changeTarget();
		
		}

	}


	public void startMovingOnWayPoint()
	{
		// The Transform is compared with false through Unity's implicit bool conversion, which
		// catches an unassigned waypoint.
		if(waypoint == false)
		{
			print("Please assign a waypoint");
			return;
		}
		lastwaypoint = waypoint.childCount -1;
		currentTarget = waypoint.GetChild(waypointNum);
	}


	public void startchasingplayer() {

	}


	public void stopMoving()
	{
		Reset();
	}


	public void targetswitch_to_player()
	{
		modee = mode.chase;
	}


	/// <summary>
	/// This field is static, so the saved waypoint index is shared by every chasing instance.
	/// </summary>
	private static int lastpoint =0;

	private void changeTarget() {
		
		waypointNum++;
		currentTarget = waypoint.GetChild(waypointNum);
	}

	
	
	private void Reset() {
		print ("reset");
		waypointNum = 0;
		currentTarget = null;

	}

	public void detect_rpg()
	{
		lastpoint = waypointNum;
		waypointNum = 0;
		// Disabling the agent halts movement and makes Update skip the walk and idle animation
		// block.
		GetComponent<NavMeshAgent> ().enabled = false;
		currentTarget = null;


	}

	/// <summary>
	/// Also re-enables the agent that detect_rpg disabled.
	/// </summary>
	public void again_to_waypoint_rpg()
	{
		// Resumes at the waypoint after the saved one, wrapping to the first after the last.
		waypointNum = (lastpoint + 1) % waypoint.childCount;
		currentTarget = waypoint.GetChild(waypointNum);
		GetComponent<NavMeshAgent> ().enabled = true;
	}



	public void waypoint_to_chase_norma()
	{
		lastpoint = waypointNum;
		waypointNum = 0;
		modee = mode.chase;
		// Needs a dogsactive object in the scene; its germanshepherds transform becomes the chase
		// target.
		currentTarget = da.germanshepherds.transform;
		GetComponent<NavMeshAgent> ().enabled = true;
	}

	/// <summary>
	/// Unlike again_to_waypoint_rpg, this leaves the agent's enabled state unchanged.
	/// </summary>
	public void again_to_waypoint_normal()
	{
		modee = mode.waypoint;
					waypointNum = (lastpoint + 1) % waypoint.childCount;
					currentTarget = waypoint.GetChild(waypointNum);
	}

	
}
