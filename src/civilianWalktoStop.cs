/*
 * When enabled, walks the character to the object tagged busstop in smoothness seconds. When its
 * trigger meets that stop, it marks the level as completed and unlocks the next one in Utilz.ins.
 * The change is held in memory until some other code calls Utilz.SerializeObject.
 */
using UnityEngine;
using System.Collections;

public class civilianWalktoStop : MonoBehaviour {
	private Animator anim;
	private GameObject targetPos;
	public float smoothness = 5.0f;

	void OnEnable () {
		

		targetPos = GameObject.FindGameObjectWithTag ("busstop");
		gameObject.GetComponent<Collider> ().isTrigger = true;
		anim = GetComponent<Animator> ();
		anim.SetBool ("walk",true);

		StartCoroutine (MoveObject (this.transform, transform.position, targetPos.transform.position, smoothness));
	}
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag=="busstop")
		{
			Level_Controller.ins.IsLevelCompleted = true;
						Utilz.ins.isCurrLevelCleared = true;

			// Only the level after CurrLevel is unlocked; for example, clearing level 3 sets
			// L4_Unlocked. CurrLevel 10, or a next level that is already open, changes no flag.
			if(Utilz.ins.CurrLevel==1 && !Utilz.ins.L2_Unlocked)
			{
				Utilz.ins.L2_Unlocked=true;
			}
			else if(Utilz.ins.CurrLevel==2 && !Utilz.ins.L3_Unlocked)
			{
				Utilz.ins.L3_Unlocked=true;
			}
			else if(Utilz.ins.CurrLevel==3 && !Utilz.ins.L4_Unlocked)
			{
				Utilz.ins.L4_Unlocked=true;
			}
			else if(Utilz.ins.CurrLevel==4 && !Utilz.ins.L5_Unlocked)
			{
				Utilz.ins.L5_Unlocked=true;
			}
			else if(Utilz.ins.CurrLevel==5 && !Utilz.ins.L6_Unlocked)
			{
				Utilz.ins.L6_Unlocked=true;
			}
			else if(Utilz.ins.CurrLevel==6 && !Utilz.ins.L7_Unlocked)
			{
				Utilz.ins.L7_Unlocked=true;
			}
			else if(Utilz.ins.CurrLevel==7 && !Utilz.ins.L8_Unlocked)
			{
				Utilz.ins.L8_Unlocked=true;
			}
			else if(Utilz.ins.CurrLevel==8 && !Utilz.ins.L9_Unlocked)
			{
				Utilz.ins.L9_Unlocked=true;
			}

			else if(Utilz.ins.CurrLevel==9 && !Utilz.ins.L10_Unlocked)
			{
				Utilz.ins.L10_Unlocked=true;
			}
		}
	}
	IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		yield return new WaitForSeconds (0.0f);
		var i= 0.0f;
		var rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			thisTransform.LookAt (endPos);
			yield return null;
		}
	}
}
