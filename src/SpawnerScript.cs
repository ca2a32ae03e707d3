/*
 * Spawns falling objects on a timer and raises their shared fall speed as levels advance. While
 * the game is not over, Update grants a bonus once EggScript.bonusScore reaches 12 and the score
 * is above 50. Whenever nextEggTime is reached, Update calls SpawnEgg and then pushes nextEggTime
 * forward by the current level's interval: 2, 1.5, 1.3, 1.2 or 1 second. In levels 0 to 3, every
 * 10 spawns add 0.125 to speed and move play to the next level, and level 4 has no further steps.
 */
using UnityEngine;

public class SpawnerScript : MonoBehaviour {
	
	public Transform[] eggPrefab;
	public Transform bomb;
	public AudioClip excel;

	private float nextEggTime;
	bool basket;
	int counter;
	int levelSpawns, level;
	
	
	/// <summary>
	/// FruitScript reads speed, and pos stores its last random side in side.
	/// </summary>
	public static float speed, side;
	// Use this for initialization
	void Start () {
	
		nextEggTime = Time.time;
		basket = false;
		Time.timeScale=1f;
		counter=1;
		level = 0;
		
		EggScript.missedInRow=0;
		EggScript.bonusScore=0;
		levelSpawns = 0;
		speed = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameOver.isOver==false)
		{
			// The bonus fires each time 12 run points build up, but only once the total score is
			// above 50. Resetting bonusScore stops it repeating every frame.
			if(EggScript.bonusScore>=12 &&  PlayerScript.theScore>50)
			{
				EggScript.bonusScore=0;
				gameObject.AddComponent("Excell");
				AudioSource.PlayClipAtPoint(excel, GameObject.Find("Main Camera").transform.position);
			}
			
			
			// Each step adds a fixed interval to the previous nextEggTime, not to Time.time, so
			// spawns that fell due during a slow frame are caught up on later frames.
			if(nextEggTime <= Time.time)
			{
				SpawnEgg();
				
				if(levelSpawns<10 && level==1)
				{
					nextEggTime += 1.5f;
					levelSpawns++;
					if(levelSpawns>=10)
					{
						speed+=0.125f;
						levelSpawns = 0;
						level = 2;
					}
					else
					{
						level=1;
					}
				}
				
				else if(levelSpawns<10 && level==2)
				{
					nextEggTime += 1.3f;
					levelSpawns++;
					if(levelSpawns>=10)
					{
						speed+=0.125f;
						levelSpawns = 0;
						level = 3;
					}
					else
					{
						level=2;
					}
				}
				
				else if(levelSpawns<10 && level==3)
				{
					nextEggTime += 1.2f;
					levelSpawns++;
					if(levelSpawns>=10)
					{
						speed+=0.125f;
						levelSpawns = 0;
						level = 4;
					}
					else
					{
						level=3;
					}
				}
				
				else if(level==4)
				{
					nextEggTime += 1f;
					levelSpawns++;
					level = 4;
				}
				
				else if(level==0)
				{
					// At level 0 the tenth spawn raises speed from 0 to 0.125 and starts level 1,
					// and after four such steps speed reaches 0.5 at level 4.
					nextEggTime+=2;
					levelSpawns++;
					if(levelSpawns>=10)
					{
						speed+=0.125f;
						levelSpawns = 0;
						level = 1;
					}
					else
					{
						level=0;
					}
				}
				
				// The int overload of Random.Range excludes its maximum, so the divisor is 5 or 6.
				// For example, counter 30 always gives a bomb, while counter 25 gives one only
				// when 5 is drawn.
				if(counter%(Random.Range(5,7))==0)
				{
					SpawnBomb();
				}
				
				counter++;
				
				
				
			}
		
		}
	}
	
	void SpawnBomb()
	{
		float xPos = pos();
		Vector3 spawnPosition;
		
		if(xPos<0)
		{
			// A bomb ignores the random x from pos and uses a fixed offset of 1.63 on the chosen
			// side.
			spawnPosition = transform.position + new Vector3(-1.63f, 0, 0);
		}
		else
		{
			spawnPosition = transform.position + new Vector3(1.63f, 0, 0);
		}
		Instantiate(bomb, spawnPosition, Quaternion.Euler(0, 180, 0));
	}
	
	void SpawnEgg () {
		
		float xPos = pos();
		
		Vector3 spawnPosition = transform.position + new Vector3(xPos, 0, 0);
		
		int eggIndex;
		
		// On the spawn right after a basket, the last prefab is excluded from the draw.
		if(!basket)
		{
			eggIndex = Random.Range (0, eggPrefab.Length);
		}
		else
		{
			eggIndex = Random.Range (0, eggPrefab.Length-1);
			basket = false;
		}
		Instantiate(eggPrefab[eggIndex], spawnPosition, Quaternion.Euler(0, 180, 0));
		
		// SpawnEgg runs before Update adds the level interval, so a basket swaps that interval for
		// a shorter one. For example, at level 0 the basket adds 1.2 and subtracts 2, and Update
		// then adds 2, so the next spawn comes after 1.2 seconds.
		if(eggIndex==11)
		{
			if(level==0)
			{
				nextEggTime +=1.2f;
				nextEggTime-=2;
			}
			else if(level==1)
			{
				nextEggTime +=1.1f;
				nextEggTime-=1.5f;
			}
			else if(level==2)
			{
				nextEggTime++;
				nextEggTime-=1.3f;
			}
			else if(level==3)
			{
				nextEggTime += 0.99f;
				nextEggTime-=1.2f;
			}
			else if(level==4)
			{
				nextEggTime += 0.95f;
				nextEggTime-=1;
			}
			basket = true;
		}
	}
	
	float pos()
	{
		// The int overload returns -1 or 0, so the left range and the right range are each chosen
		// half the time.
		side = Random.Range(-1,1);
		float pos;
		if(side<0)
		{
			pos = Random.Range(-2.3f, -1);
		}
		else
		{
			pos = Random.Range(1, 2.3f);
		}
		
		return pos;
	}
}
