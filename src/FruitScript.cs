/*
 * Moves each falling object down at the shared SpawnerScript.speed, and gives every object not
 * tagged "basket" a random spin around z when it starts.
 */
using UnityEngine;

public class FruitScript : MonoBehaviour {
	
	void Start()
	{
		if(transform.gameObject.tag!="basket")
			transform.rigidbody.AddTorque(0,0,Random.Range(-5,5));
	}
	
	void  Update (){
		transform.Translate(SpawnerScript.speed * Vector3.down * Time.deltaTime);	
	}
}
