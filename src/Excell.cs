/*
 * A Points popup that labels the screen "Excellent!" for its one second.
 */
using UnityEngine;

public class Excell : Points {
	
	public Excell () {
		message = "Excellent!";
	}
}
