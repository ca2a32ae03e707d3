using UnityEngine;

public class GameOver : MonoBehaviour {
	
	public static bool isOver;
	
	float waited;
	
	void Start () {
		isOver = false;
	}
	
	void Update () {
		// Leaves the broken basket's animation about two seconds before the loser screen.
		if(isOver)
		{
			waited += Time.deltaTime;
			if(waited >= 2)
			{
				Application.LoadLevel("Loser");
			}
		}
	}
}
