/*
 * Turns the object 30 degrees per second about its local downward axis.
 */
using UnityEngine;

public class busRot : MonoBehaviour {


	void Update () {

		transform.Rotate	(30 * Vector3.down* Time.deltaTime);
	
	}
}
