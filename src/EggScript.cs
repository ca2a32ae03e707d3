using UnityEngine;

public class EggScript : MonoBehaviour {
	
	public static int missedInRow, bonusScore;
	
	void Update () {
		// Anything that falls below the basket was missed. Missing 3 fruits in a row ends the
		// game; a missed bomb does not count.
		if(transform.position.y < -4.5f)
		{
			if(tag!="stone")
			{
				missedInRow++;
				if(missedInRow>=3)
				{
					GameOver.isOver = true;
				}
			}
			Destroy(gameObject);
		}
	}
}
