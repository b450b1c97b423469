/*
 * Each frame, eases this object toward a point fixed in the local frame of the object tagged
 * Player, which is looked up once on enable.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{

	private GameObject target;
	private Vector3 wantedPosition;
	public float distance = 3.0f;
	public float height = 3.0f;

	public float damping = 5.0f;

	void OnEnable () {
		target = GameObject.FindGameObjectWithTag ("Player");
	}




	void Update () {


		wantedPosition = target.transform.TransformPoint(0, height, distance);


		// Closes a fraction deltaTime*damping of the gap each frame; at 60 fps with damping 5 that
		// is about 8%.
		transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
	}
}
