/*
 * In Awake, loads the saved record from PlayerPrefs into Utilz.ins, or keeps a fresh record when
 * nothing is stored.
 */
using UnityEngine;

public class initialize : MonoBehaviour {

	void Awake () {

		Utilz.ins = new UsersData ();
		string savedData = PlayerPrefs.GetString (Utilz.serializeObjPrefs);
		if (!string.IsNullOrEmpty (savedData))
		{
			Utilz.ins = Utilz.LoadFromXMLString (savedData);
		}

		print ("Initialzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz");
	}

}
