/*
 * Passes a video prompt's outcome to the GameManagerMaster on this GameObject: watched skips the
 * level, not watched restarts it.
 */
using UnityEngine;

public class watchvideo : MonoBehaviour
{
	private Utiltiy.GameManagerMaster gameManager;

	private string levelname;

	private bool completed;

	private void Start()
	{
		// Both handlers depend on this lookup, so they fail if called before Start.
		gameManager = gameObject.GetComponent<Utiltiy.GameManagerMaster>();
	}

	public void ifVideoWatched()
	{
		gameManager.SkipLevel();
	}

	public void ifVideoNotWatched()
	{
		gameManager.Restart();
	}

	public void watchVideo()
	{
	}
}
