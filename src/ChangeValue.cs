/*
 * Settings screen that chooses one of two control modes and, for mode 1 only, a speed between 15
 * and 50, then writes them to PlayerPrefs. Start loads the saved "play" and "speed" values and
 * sets the two toggle images to match. OnGUI redraws the screen on every GUI event in a 1024x768
 * layout, changing play and speed in memory only. The done button persists them, while the back
 * button returns to MainMenu without saving.
 */
using UnityEngine;

public class ChangeValue : MonoBehaviour {

	public Texture2D bg, back, done;
	public GUIStyle gstyle, stylefortext;
	public GUISkin thumb;
	public AudioClip button_click;
	public Texture2D plus, minus, tilt, touch, on, off;
	GUIContent tiltg, touchg;
	
	int play, currVal;
	
	float speed;
	
	// Use this for initialization
	void Start () {
		
		// The default of 15 equals the lowest value the minus button allows, so a first run starts
		// at the minimum.
		speed = PlayerPrefs.GetFloat("speed", 15);
		play = PlayerPrefs.GetInt("play", 0);
		// A stored 0 shows the right toggle as on; any other stored value shows the left one as
		// on.
		if(play==0)
		{
			tiltg = new GUIContent(off);
			touchg = new GUIContent(on);
		}
		else
		{
			tiltg = new GUIContent(on);
			touchg = new GUIContent(off);
		}
		
	}
	
	void OnGUI()
	{
		
		// Scales the fixed 1024x768 layout to the real screen, so on a 2048x1536 screen every rect
		// is drawn at twice its size.
		GUI.matrix= Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1024, (float)Screen.height / 768, 1));

		GUI.color = new Color(1, 1, 1, 0.5f);		
		GUI.DrawTexture(new Rect(0, 0, 1024, 768), bg);
		GUI.color = new Color(1, 1, 1, 1);
		
		GUI.DrawTexture(new Rect(150, 234, 160, 70), tilt);
		GUI.DrawTexture(new Rect(670, 234, 210, 70), touch);
		
		if(GUI.Button(new Rect(150, 334, 150, 100), tiltg, new GUIStyle()))
		{
			AudioSource.PlayClipAtPoint(button_click, transform.position);
			play = 1;
			tiltg = new GUIContent(on);
			touchg = new GUIContent(off);
		}
		if(GUI.Button(new Rect(710, 334, 150, 100), touchg, new GUIStyle()))
		{
			AudioSource.PlayClipAtPoint(button_click, transform.position);
			play = 0;
			tiltg = new GUIContent(off);
			touchg = new GUIContent(on);
		}
		
		if(play==1)
		{
			GUI.Label(new Rect(350, 434, 1024, 100), "Change Basket Speed", stylefortext);
			// RepeatButton returns true on every OnGUI call while it is held, so holding it keeps
			// stepping speed by one.
			if(GUI.RepeatButton(new Rect(250, 534, 80, 80), minus, new GUIStyle()))
			{
				// Button steps never take speed below 15 or above 50; a value loaded from
				// PlayerPrefs is not clamped here.
				if(speed>15)
				{
					speed--;
				}
			}
			
			if(GUI.RepeatButton(new Rect(694, 534, 80, 80), plus, new GUIStyle()))
			{
				if(speed<50)
				{
					speed++;
				}
			}
			
			GUI.Label(new Rect(500, 559, 504,160), new GUIContent(speed.ToString()), stylefortext);
		}
		
		if(GUI.Button(new Rect(0,0,back.width, back.height), back, new GUIStyle()))
		{
			AudioSource.PlayClipAtPoint(button_click, transform.position);
			Application.LoadLevel("MainMenu");
		}
		
		if(GUI.Button(new Rect(1024 - done.width,0,done.width, done.height), done, new GUIStyle()))
		{
			AudioSource.PlayClipAtPoint(button_click, transform.position);
			PlayerPrefs.SetInt("play", play);
			// Speed is saved only in mode 1, so in mode 0 the previously stored speed stays as it
			// was.
			if(play==1)
			{
				PlayerPrefs.SetFloat("speed", speed);	
			}
			Application.LoadLevel("MainMenu");
		}
		
	}
	
	
}
