using UnityEngine;

public class Points : MonoBehaviour {
	
	// TPoints and Excell show their own message the same way.
	protected string message = "+1";
	
	float end;
	
	void Start () {
		end = Time.time + 1;
	}
	
	void Update () {
		if(Time.time >= end)
		{
			Destroy(this);
		}
	}
	
	void OnGUI () {
		GUI.Label(new Rect(462, 300, 200, 50), message);
	}
}
