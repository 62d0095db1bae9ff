/*
 * Draws a top title bar and a bottom button that loads the StartMenu scene.
 */
using UnityEngine;

public class GuiLayer : MonoBehaviour {

	void OnGUI()
	{
		// Rects below use 1024x768 units scaled to any screen.
		GUI.matrix = Matrix4x4.Scale (new Vector3(Screen.width / 1024f, Screen.height / 768f, 1f));
		
		GUI.Box(new Rect(0f,-4f,1024f,30f), string.Empty);
		
		GUILayout.Label ("Multi layers example");
		
		if(GUI.Button(new Rect(412f,700f,200f,50f), "Main menu"))
			Application.LoadLevel("StartMenu");
	}
}
