/*
 * Shows a lose screen laid out on a fixed 1024x768 canvas scaled to the window. Each button plays
 * a click sound; two of them then load the main menu or the fruit level, and the score button does
 * nothing else.
 */
using UnityEngine;

public class Loser : MonoBehaviour {
	
	public Texture2D bg;
	public Texture2D mainm;
	public Texture2D scoreb;
	public Texture2D uloose;
	public Texture2D again;
	public GUIStyle gstyle;
	public AudioClip button_click;
	
	void OnGUI () {
		// Scales design units to pixels, so a 2048x1536 window makes each unit two pixels and the
		// layout fills the screen.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width * 1.0f / 1024.0f, Screen.height * 1.0f / 768.0f, 1.0f));
		GUI.DrawTexture (new Rect (0, 0, 1024, 768), bg);
		if(GUI.Button(new Rect(10, 10, 200, 60), mainm, new GUIStyle()))
		{
			AudioSource.PlayClipAtPoint(button_click, transform.position);
			Application.LoadLevel("MainMenu");
		}
		if(GUI.Button(new Rect(412, 10, 200, 60), again, new GUIStyle()))
		{
			AudioSource.PlayClipAtPoint(button_click, transform.position);
			Application.LoadLevel("CollectFruits");
		}
		if(GUI.Button(new Rect(834, 10, 200, 60), scoreb, new GUIStyle()))
		{
			AudioSource.PlayClipAtPoint(button_click, transform.position);
		}
		GUI.Label(new Rect(322, 404, 700, 80), uloose);			
	}
}
