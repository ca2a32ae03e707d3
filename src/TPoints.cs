/*
 * A Points popup labelled "+10" instead of "+1", removed after one second.
 */
using UnityEngine;

public class TPoints : Points {
	
	public TPoints () {
		message = "+10";
	}
}
