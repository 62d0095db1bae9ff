using UnityEngine;
using System.Collections;
[RequireComponent(typeof(LineRenderer))]
public class lasersystem : MonoBehaviour
{
	
	public LineRenderer line;
	
	public GameObject startingpoint;
	
	public GameObject groundedPlayer;
	GameObject[] mEnemies;

    GameObject mEnemy;
	
	Vector3 playerdirection;
	// Use this for initialization
	void Start()
	{

		line.enabled = false;
		mEnemies = GameObject.FindGameObjectsWithTag("Enemy");
		
	}
	
	private bool stop;	

	private Coroutine laserRoutine;

	/// <summary>
	/// Stopping the previous routine keeps a single coroutine driving the line.
	/// </summary>
	public void startlaser()
	{
		stop = false;
		if (laserRoutine != null)
			StopCoroutine(laserRoutine);
		laserRoutine = StartCoroutine(laser());
	}

	
	/// <summary>
	/// stop is set after the 1 s wait, so each startlaser call shows the beam for one pass of about
	/// a second.
	/// </summary>
	IEnumerator laser() 
	{
		
		line.enabled = true;
		while (!stop) 
		{
			
			//giving the direction for the pointer(remember make sure the direction you choose to be the fdirection you want the laser is goig in)
			Ray ray = new Ray (startingpoint.transform.position, startingpoint.transform.forward);
			
			//positioning the starting point
			line.SetPosition(0,ray.origin);
			RaycastHit hit;
			
			// The range is 100 units; on a miss the line ends 100 units along the ray.
			if (Physics.Raycast(ray, out hit, 100) ) 
			{
				
				//setting the point as what the ray detects
				line.SetPosition(1,hit.point);
				
				// Enemy and Grass hits stay active; any other hit object is deactivated.
				if (hit.collider.gameObject.tag == "Enemy") 
				{
					
				}
				
				else if(hit.collider.gameObject.tag != "Grass" )
				{
					
					//deactivating the object is the ray detects anything else in the scene
					hit.collider.gameObject.SetActive(false);
					
				}
				
			}
			
			else
				
			{
				
				//setting the given point a vector if nothing is detected
				line.SetPosition(1,ray.GetPoint(100));
				
			}
			
			
			
			yield return new WaitForSeconds(1);
			stop = true;		

			
			
		}
		
		line.enabled = false;
		
		
	}
	
	void Update()
	{
		
		// mEnemy ends as the last active entry. The array is captured once in Start, so enemies
		// spawned later are not included.
		for (int i = 0; i < mEnemies.Length;i++)
        {
            if (mEnemies[i].activeInHierarchy)
            {
                mEnemy = mEnemies[i];
            }

        }
		

		
		
	}
}
