/*
 * Holds the player's progress in one static UsersData record, Utilz.ins, and stores it in
 * PlayerPrefs as an XML string under the key in serializeObjPrefs. SerializeObject writes the
 * string and LoadFromXMLString rebuilds a record from it.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Public fields with a parameterless constructor, so XmlSerializer reads and writes every field. A
/// brand-new record starts at BusNo 2, with every level locked.
/// </summary>
public class UsersData {

	public int CurrLevel;
	public int BusNo=2;
	public int LevelTimer ;
	public bool TimeMode;

	public bool isCurrLevelCleared;

	public bool L2_Unlocked, L3_Unlocked, L4_Unlocked,L5_Unlocked,L6_Unlocked,L7_Unlocked,L8_Unlocked,L9_Unlocked,L10_Unlocked;




}

public class Utilz {


	public static UsersData ins;

	public static string serializeObjPrefs = "GamesData";

	public static void SerializeObject(UsersData data) {
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(UsersData));
		StringWriter textWriter = new StringWriter ();
		XmlWriter xmlWriter = XmlWriter.Create (textWriter);
		// The XML builds up in memory; the only persistence step is the PlayerPrefs.SetString call
		// below.
		xmlSerializer.Serialize (xmlWriter, data);

		string xmlString = textWriter.ToString ();
		PlayerPrefs.SetString (serializeObjPrefs, xmlString);
	}

	public static UsersData LoadFromXMLString (string xmlText)
	{
		StringReader textReader = new StringReader (xmlText);
		XmlSerializer xmlSerializer = new XmlSerializer (typeof(UsersData));
		XmlReaderSettings readerSettings = new XmlReaderSettings ();
		// DTDs are refused and no external resolver is set, so the saved text cannot pull in
		// external entities. Malformed XML makes Deserialize throw instead of returning null.
		readerSettings.DtdProcessing = DtdProcessing.Prohibit;
		readerSettings.XmlResolver = null;
		XmlReader xmlReader = XmlReader.Create (textReader, readerSettings);
		return xmlSerializer.Deserialize (xmlReader) as UsersData;
	}
}
