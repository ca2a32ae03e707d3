/*
 * Draws the running score each frame and zeroes the bomb-hit count when the scene starts.
 */
using UnityEngine;

public class GUIScript : MonoBehaviour {
	
	public static int bombHits;
	
	void Start () {
		bombHits = 0;
	}
	
	void OnGUI () {
		GUI.Label(new Rect(10, 10, 300, 50), "Score: " + PlayerScript.theScore);
	}
}
