/*
 * Main menu with play, help and exit buttons, plus a help page drawn by the same OnGUI. The
 * instruct flag chooses which of the two is drawn: the help button sets it, and the back button on
 * the help page clears it. Start resets Time.timeScale to 1 and stretches the "BG" GUITexture over
 * the whole screen.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	GameObject bg;
	public Texture2D play, help, exit;
	public AudioClip button_click;
	public Texture2D[] fruits;
	public static bool drawinfo;
	public GUIStyle gstyle1;
	public Texture2D stone, basket1, back_back, BG;
	bool locked;
	
	Matrix4x4 backup;
	
	bool instruct;
	
	float startx, starty;
	
	void Start()
	{
		
		// Sets normal time speed on entering the menu, whatever timeScale was before.
		Time.timeScale = 1f;
		bg = GameObject.Find("BG");
		// pixelInset is in screen pixels and is not affected by GUI.matrix, so the background is
		// sized to the current resolution here.
		bg.guiTexture.pixelInset= new Rect(0,0, Screen.width, Screen.height);
		instruct = false;
		
	
	}
	
	void Update () {
	}
	
	void OnGUI()
	{
		if(instruct)
		{
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1024, (float)Screen.height / 768, 1));
			
			GUI.color = new Color(0.4f, 0.4f, 0.4f, 1);
			GUI.DrawTexture(new Rect(0, 0, 1024, 768), BG);
			GUI.color = new Color(1, 1, 1, 1);
			
			GUI.Label(new Rect(230, 5, 1024, 50), "Catching a fruit will increase a point", gstyle1);
			startx = 30;
			starty = 60;
			// Fruit icons form a single row 90 units apart starting at x=30, so the fifth icon
			// sits at 30+4*90=390.
			for(int i=0;i<fruits.Length;i++)
			{
				GUI.Label(new Rect(startx, starty, 340, 120), fruits[i]);
				startx+=90;
			}
			
			GUI.Label(new Rect(170, starty+220, 1024,50), "Catching a bomb will break the basket", gstyle1);
			
			// starty moves from 60 to 310 for the bomb image and then to 560 for the basket image,
			// and each caption is drawn 220 below the image it describes.
			starty+=250;
			startx = 400;
			GUI.Label(new Rect(startx, starty, 200, 200), stone);
			
			GUI.Label(new Rect(150, starty+220, 1024,50), "Catching a fruit basket will increase 10 points", gstyle1);
			
			starty+=250;
			startx = 400;
			
			GUI.Label(new Rect(startx, starty, 150, 150), basket1);
			
			GUI.Label(new Rect(430, 718, 1024,50), "Missing 3 fruits will finish the game", gstyle1);
			
			if(GUI.Button(new Rect(25, 658, 175, 175), back_back, new GUIStyle()))
			{
				AudioSource.PlayClipAtPoint(button_click, transform.position);
				instruct = false;
			}
		}
		else
		{
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1024, (float)Screen.height / 768, 1));
			
			if(GUI.Button(new Rect(280, 380, 145, 145), play, new GUIStyle()))
			{
				AudioSource.PlayClipAtPoint(button_click, transform.position);
				Application.LoadLevel("CollectFruits");
			}
			
			if(GUI.Button(new Rect(455, 380, 145, 145), help, new GUIStyle()))
			{
				instruct = true;
			}
			
			if(GUI.Button(new Rect(635, 380, 145, 145), exit, new GUIStyle()))
			{
				Application.Quit();
			}
		}
	}
}
