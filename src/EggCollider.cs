/*
 * Scores each object that enters this trigger by its tag and then destroys that object. A "stone"
 * increments GUIScript.bombHits, sets GameOver.isOver on the first hit and removes the bucket and
 * this collider, a "basket" scores 10 and anything else scores 1. All state lives in static fields
 * on other scripts, which this trigger updates.
 */
using UnityEngine;

public class EggCollider : MonoBehaviour {

	public AudioClip normal_fruit, fruit_basket, stone_sound;	
	public GameObject breaking;
	
	void Start()
	{
		// The score is static, so it would carry over between scene loads unless cleared here.
		PlayerScript.theScore = 0;
	}
	
	void OnTriggerEnter(Collider theCollision) 
	{
        	GameObject theCollider = theCollision.gameObject;
        	// Destroy everything that enters the trigger
			
			
			if(theCollider.tag=="stone")
			{
				AudioSource.PlayClipAtPoint(stone_sound, GameObject.Find("Main Camera").transform.position);
				GUIScript.bombHits++;
				
				// Only the hit that brings the count to exactly 1 sets isOver.
				if(GUIScript.bombHits==1)
				{
					GameOver.isOver = true;				
				}	
				EggScript.missedInRow = 0;
				// Clearing bonusScore restarts the progress toward SpawnerScript's 12-point bonus.
				EggScript.bonusScore = 0;
				Destroy(GameObject.Find("Bucket"));
				Destroy(GameObject.Find("EggCollider"));
				GameObject.Find("Bucket_Ani").animation.Play();
			}
			else if(theCollider.tag=="basket")
			{
				gameObject.AddComponent("TPoints");
				AudioSource.PlayClipAtPoint(fruit_basket, GameObject.Find("Main Camera").transform.position);
				PlayerScript.theScore+=10;
				EggScript.missedInRow = 0;
				EggScript.bonusScore+=10;
			}
			else
			{
				gameObject.AddComponent("Points");
				AudioSource.PlayClipAtPoint(normal_fruit, transform.position);
				PlayerScript.theScore+=1;
				EggScript.missedInRow = 0;
				EggScript.bonusScore+=1;
			}
			
			
			
			Destroy(theCollider);
			
			
           
    }
}
