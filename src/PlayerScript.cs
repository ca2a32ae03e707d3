using UnityEngine;

public class PlayerScript : MonoBehaviour {
	
	public static int theScore;
	
	int play;
	float speed;
	
	void Start () {
		// The settings screen saves 0 for touch control and 1 for tilt.
		play = PlayerPrefs.GetInt("play", 0);
		speed = PlayerPrefs.GetFloat("speed", 15);
	}
	
	void Update () {
		// Tilt moves the basket sideways, kept within the range where fruits fall.
		if(play==1)
		{
			float x = Mathf.Clamp(transform.position.x + Input.acceleration.x * speed * Time.deltaTime, -2.3f, 2.3f);
			transform.position = new Vector3(x, transform.position.y, transform.position.z);
		}
	}
}
