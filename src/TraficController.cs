/*
 * When enabled, slides the object in a straight line from its current position to targetPos over
 * 40 seconds. It stops early once collisionWithBus becomes true.
 */
using UnityEngine;
using System.Collections;

public class TraficController : MonoBehaviour {
	public Transform targetPos;
	public bool collisionWithBus;


	void OnEnable()
	{

		StartCoroutine (MoveObject (this.transform, transform.position, targetPos.position, 40.0f));

	}

	IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		yield return new WaitForSeconds (0.0f);
		var i= 0.0f;
		var rate= 1.0f/time;
		while (i < 1.0f && !collisionWithBus) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);

			// Reaching the end point sets the same flag, so collisionWithBus also acts as the
			// marker that the movement has finished.
			if(thisTransform.position==endPos)
			{
				collisionWithBus=true;
			}
			yield return null;
		}
	}

}
