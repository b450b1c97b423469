/*
 * When enabled, walks the character in a straight line from where it stands to the object tagged
 * busdoor, facing it with the walk animation on. The move lasts smoothness seconds. The animation
 * is switched off when the component is disabled.
 */
using UnityEngine;
using System.Collections;

public class civilianWAlk : MonoBehaviour {

	private Animator anim;
	private GameObject busDoor;
	public  Transform targetPos;
	EVP.VehicleManager inss;

	public float smoothness = 5.0f;

	void OnDisable () {
		anim.SetBool("walk" , false);

	}
	
	void OnEnable () {
		busDoor = GameObject.FindGameObjectWithTag ("busdoor");

		// Making the collider a trigger lets the walker pass through the bus without being pushed
		// by physics.
		gameObject.GetComponent<Collider> ().isTrigger = true;
		anim = GetComponent<Animator> ();
		anim.SetBool ("walk", true);

		StartCoroutine (MoveObject (this.transform, transform.position, busDoor.transform.position, smoothness));
	}


	IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		yield return new WaitForSeconds (0.0f);
		var i= 0.0f;
		// smoothness is a duration in seconds, so 5 gives a 5 s walk.
		var rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			thisTransform.LookAt (endPos);
			yield return null;
		}
	}

}
