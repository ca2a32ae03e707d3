using UnityEngine;

public class GameOver : MonoBehaviour {
	
	public static bool goverbird;
	
	float waited;
	
	void Start () {
		goverbird = false;
	}
	
	void Update () {
		// Leaves the broken basket's animation about two seconds before the loser screen.
		if(goverbird)
		{
			waited += Time.deltaTime;
			if(waited >= 2)
			{
				Application.LoadLevel("Loser");
			}
		}
	}
}
