/*
 * Runs an in-scene menu and level loader. Awake publishes the instance through ins and shows
 * MainMenu, and Start hides the other panels, the map and the vehicle manager. Bus selection
 * stores a static BusNo. Each LevelN method then places the matching prefab from Levels at the
 * origin, enables the bus matching BusNo and starts a timed coroutine. That coroutine shows the
 * loading screen, briefly switches the main camera off, and then enables the map and the vehicle
 * manager.
 */
using UnityEngine;
using System.Collections;

public class UiController : MonoBehaviour {


	public static UiController ins;

	/// <summary>
	/// Prefabs indexed by level number minus one. Level10 reads Levels[9], so the array needs at
	/// least ten entries or that call throws IndexOutOfRangeException.
	/// </summary>
	public GameObject[] Levels;

	public GameObject VehicleManager;

	public GameObject Map;

	public GameObject Metro_Bus;
	public GameObject City_Bus;

	public GameObject Main_Camera;
	public GameObject Sec_Camera;

	public GameObject canvas;

	public GameObject MainScreen;
	public GameObject MainMenu;
	public GameObject BusMenu;
	public GameObject SelectLEvel;
	public GameObject GameControls;
	public GameObject LoadingScreen;

	public  int LevelNo;
	 
	/// <summary>
	/// Static, so it is shared by all instances and keeps its value across scene loads. 1 selects
	/// Metro_Bus and 0 selects City_Bus. Any other value, including the starting 2, enables neither
	/// bus in the LevelN methods.
	/// </summary>
	public  static int BusNo=2;

	bool isNextLevelLoaded;


	void Awake()
	{
		// Set in Awake so that other scripts can reach this instance through UiController.ins from
		// their own Start.
		ins = this;
		LevelNo = 0;

		MainMenu.SetActive (true);


	}

	void Start () {
		Main_Camera.SetActive (false);

		SelectLEvel.SetActive (false);
		GameControls.SetActive (false);
		LoadingScreen.SetActive (false);

		BusMenu.SetActive(false);
		Map.SetActive (false);
		VehicleManager.SetActive (false);

	}





	public void OnPlayGame()
	{
		MainMenu.SetActive(false);
		SelectLEvel.SetActive (false);
		GameControls.SetActive (false);
		// Goes straight to the bus menu, with the level and control panels kept hidden.
		SelectBus ();

	}
	
	public void SelectBus()
	{
		BusMenu.SetActive(true);
	}

	public void Metro_select()
	{
		BusNo = 1;
		BusMenu.SetActive(false);
		SelectLEvel.SetActive (true);
		// The vehicle manager is enabled at selection time and enabled again at the end of every
		// load coroutine.
		VehicleManager.SetActive (true);

	}
	public void CityBus_select()
	{
		BusNo = 0;
		BusMenu.SetActive(false);
SelectLEvel.SetActive (true);

		VehicleManager.SetActive (true);
	}


	/// <summary>
	/// StartCoroutine runs LoadLevelOne up to its first yield right away, so the loading screen is
	/// up before the prefab is spawned. Main_Camera is turned on at the end of this method, off
	/// again by the coroutine after 0.5 s, and back on at 2.0 s.
	/// </summary>
	public void LevelOne()
	{
		StartCoroutine (LoadLevelOne ());

		LevelNo = 1;


		// Every call spawns a new copy; nothing here removes a level that was spawned earlier.
		Instantiate (Levels [0], Vector3.zero, Quaternion.identity);


		MainMenu.SetActive(false);
		SelectLEvel.SetActive (false);
		MainScreen.SetActive (false);
		GameControls.SetActive (true);

		if (BusNo == 1) {
			Metro_Bus.SetActive (true);


		}
		else if (BusNo == 0) {
			City_Bus.SetActive (true);
		}
			
		// Switches the canvas to screen-space overlay so the game controls draw on top without
		// depending on a camera.
		canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		Main_Camera.SetActive (true);
		Sec_Camera.SetActive (false);


	}
	/// <summary>
	/// Same sequence as LevelOne, using Levels[1] and LoadLevelTwo.
	/// </summary>
	public void LevelTwo()
	{

		StartCoroutine (LoadLevelTwo ());


		LevelNo = 2;

		Instantiate (Levels [1], Vector3.zero, Quaternion.identity);


		MainMenu.SetActive(false);
		SelectLEvel.SetActive (false);
		MainScreen.SetActive (false);
		GameControls.SetActive (true);

		if (BusNo == 1) {
			Metro_Bus.SetActive (true);

		} 
		else if (BusNo == 0) {
			City_Bus.SetActive (true);
		}
		canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		Main_Camera.SetActive (true);
		Sec_Camera.SetActive (false);

	}
	/// <summary>
	/// Same sequence as LevelOne, using Levels[2].
	/// </summary>
	public void LevelThree()
	{

		StartCoroutine (LoadLevelThree ());


		LevelNo = 3;

		Instantiate (Levels [2], Vector3.zero, Quaternion.identity);


		MainMenu.SetActive(false);
		SelectLEvel.SetActive (false);
		MainScreen.SetActive (false);
		GameControls.SetActive (true);

		if (BusNo == 1) {
			Metro_Bus.SetActive (true);

		} 
		else if (BusNo == 0) {
			City_Bus.SetActive (true);
		}
		canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		Main_Camera.SetActive (true);
		Sec_Camera.SetActive (false);

	}
	/// <summary>
	/// Same sequence as LevelOne, using Levels[3].
	/// </summary>
	public void Level4()
	{
		
		StartCoroutine (LoadLevel4 ());


		LevelNo = 4;

		Instantiate (Levels [3], Vector3.zero, Quaternion.identity);


		MainMenu.SetActive(false);
		SelectLEvel.SetActive (false);
		MainScreen.SetActive (false);
		GameControls.SetActive (true);

		if (BusNo == 1) {
			Metro_Bus.SetActive (true);

		} 
		else if (BusNo == 0) {
			City_Bus.SetActive (true);
		}
		canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		Main_Camera.SetActive (true);
		Sec_Camera.SetActive (false);

	}
	/// <summary>
	/// Same sequence as LevelOne, using Levels[4].
	/// </summary>
	public void Level5()
	{
		StartCoroutine (LoadLevel5 ());

		LevelNo = 5;

		Instantiate (Levels [4], Vector3.zero, Quaternion.identity);


		MainMenu.SetActive(false);
		SelectLEvel.SetActive (false);
		MainScreen.SetActive (false);
		GameControls.SetActive (true);

		if (BusNo == 1) {
			Metro_Bus.SetActive (true);

		} 
		else if (BusNo == 0) {
			City_Bus.SetActive (true);
		}
		canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		Main_Camera.SetActive (true);
		Sec_Camera.SetActive (false);

	}
	/// <summary>
	/// Same sequence as LevelOne, using Levels[5].
	/// </summary>
	public void Level6()
	{
		StartCoroutine (LoadLevel6 ());


		LevelNo = 6;

		Instantiate (Levels [5], Vector3.zero, Quaternion.identity);


		MainMenu.SetActive(false);
		SelectLEvel.SetActive (false);
		MainScreen.SetActive (false);
		GameControls.SetActive (true);

		if (BusNo == 1) {
			Metro_Bus.SetActive (true);

		} 
		else if (BusNo == 0) {
			City_Bus.SetActive (true);
		}
		canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		Main_Camera.SetActive (true);
		Sec_Camera.SetActive (false);

	}
	/// <summary>
	/// Same sequence as LevelOne, using Levels[6].
	/// </summary>
	public void Level7()
	{
		StartCoroutine (LoadLevel7 ());


		LevelNo = 7;
		Instantiate (Levels [6], Vector3.zero, Quaternion.identity);


		MainMenu.SetActive(false);
		SelectLEvel.SetActive (false);
		MainScreen.SetActive (false);
		GameControls.SetActive (true);

		if (BusNo == 1) {
			Metro_Bus.SetActive (true);

		} 
		else if (BusNo == 0) {
			City_Bus.SetActive (true);
		}
		canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		Main_Camera.SetActive (true);
		Sec_Camera.SetActive (false);

	}
	/// <summary>
	/// Same sequence as LevelOne, using Levels[7].
	/// </summary>
	public void Level8()
	{
		StartCoroutine (LoadLevel8 ());


		LevelNo = 8;
		Instantiate (Levels [7], Vector3.zero, Quaternion.identity);


		MainMenu.SetActive(false);
		SelectLEvel.SetActive (false);
		MainScreen.SetActive (false);
		GameControls.SetActive (true);

		if (BusNo == 1) {
			Metro_Bus.SetActive (true);

		} 
		else if (BusNo == 0) {
			City_Bus.SetActive (true);
		}
		canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		Main_Camera.SetActive (true);
		Sec_Camera.SetActive (false);

	}
	/// <summary>
	/// Same sequence as LevelOne, using Levels[8].
	/// </summary>
	public void Level9()
	{
		StartCoroutine (LoadLevel9 ());

		LevelNo = 9;
		Instantiate (Levels [8], Vector3.zero, Quaternion.identity);


		MainMenu.SetActive(false);
		SelectLEvel.SetActive (false);
		MainScreen.SetActive (false);
		GameControls.SetActive (true);

		if (BusNo == 1) {
			Metro_Bus.SetActive (true);

		} 
		else if (BusNo == 0) {
			City_Bus.SetActive (true);
		}
		canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		Main_Camera.SetActive (true);
		Sec_Camera.SetActive (false);

	}
	/// <summary>
	/// Same sequence as LevelOne, using Levels[9], the last index a ten-entry array allows.
	/// </summary>
	public void Level10()
	{
		StartCoroutine (LoadLevel10 ());

		LevelNo = 10;
		Instantiate (Levels [9], Vector3.zero, Quaternion.identity);


		MainMenu.SetActive(false);
		SelectLEvel.SetActive (false);
		MainScreen.SetActive (false);
		GameControls.SetActive (true);

		if (BusNo == 1) {
			Metro_Bus.SetActive (true);

		} 
		else if (BusNo == 0) {
			City_Bus.SetActive (true);
		}
		canvas.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		Main_Camera.SetActive (true);
		Sec_Camera.SetActive (false);
	}





	/// <summary>
	/// Timeline in scaled seconds: at 0 the loading screen appears; at 0.5 the camera and main
	/// screen go off; at 2.0 the camera, map and vehicle manager come on and the loading screen is
	/// hidden. Every LoadLevel coroutine below repeats this exact timeline.
	/// </summary>
	IEnumerator LoadLevelOne() {

		LoadingScreen.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		Main_Camera.SetActive (false);

		MainScreen.SetActive (false);
		yield return new WaitForSeconds (1.5f);

		Main_Camera.SetActive (true);

		Map.SetActive (true);
		LoadingScreen.SetActive (false);
		VehicleManager.SetActive (true);

	}

	/// <summary>
	/// Same timeline as LoadLevelOne.
	/// </summary>
	IEnumerator LoadLevelTwo() {

		LoadingScreen.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		Main_Camera.SetActive (false);

		MainScreen.SetActive (false);
		yield return new WaitForSeconds (1.5f);

		Main_Camera.SetActive (true);

		Map.SetActive (true);
		LoadingScreen.SetActive (false);
		VehicleManager.SetActive (true);

	}
	IEnumerator LoadLevelThree() {

		LoadingScreen.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		Main_Camera.SetActive (false);

		MainScreen.SetActive (false);
		yield return new WaitForSeconds (1.5f);

		Main_Camera.SetActive (true);

		Map.SetActive (true);
		LoadingScreen.SetActive (false);
		VehicleManager.SetActive (true);
	}

	IEnumerator LoadLevel4() {

		LoadingScreen.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		Main_Camera.SetActive (false);

		MainScreen.SetActive (false);
		yield return new WaitForSeconds (1.5f);

		Main_Camera.SetActive (true);

		Map.SetActive (true);
		LoadingScreen.SetActive (false);
		VehicleManager.SetActive (true);
	}

	IEnumerator LoadLevel5() {

		LoadingScreen.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		Main_Camera.SetActive (false);

		MainScreen.SetActive (false);
		yield return new WaitForSeconds (1.5f);

		Main_Camera.SetActive (true);

		Map.SetActive (true);
		LoadingScreen.SetActive (false);
		VehicleManager.SetActive (true);
	}

	IEnumerator LoadLevel6() {

		LoadingScreen.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		Main_Camera.SetActive (false);

		MainScreen.SetActive (false);
		yield return new WaitForSeconds (1.5f);

		Main_Camera.SetActive (true);

		Map.SetActive (true);
		LoadingScreen.SetActive (false);
		VehicleManager.SetActive (true);
	}

	IEnumerator LoadLevel7() {

		LoadingScreen.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		Main_Camera.SetActive (false);

		MainScreen.SetActive (false);
		yield return new WaitForSeconds (1.5f);

		Main_Camera.SetActive (true);

		Map.SetActive (true);
		LoadingScreen.SetActive (false);
		VehicleManager.SetActive (true);
	}

	IEnumerator LoadLevel8() {

		LoadingScreen.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		Main_Camera.SetActive (false);

		MainScreen.SetActive (false);
		yield return new WaitForSeconds (1.5f);

		Main_Camera.SetActive (true);

		Map.SetActive (true);
		LoadingScreen.SetActive (false);
		VehicleManager.SetActive (true);
	}

	IEnumerator LoadLevel9 () {

		LoadingScreen.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		Main_Camera.SetActive (false);

		MainScreen.SetActive (false);
		yield return new WaitForSeconds (1.5f);

		Main_Camera.SetActive (true);

		Map.SetActive (true);
		LoadingScreen.SetActive (false);
		VehicleManager.SetActive (true);
	}

	IEnumerator LoadLevel10() {

		LoadingScreen.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		Main_Camera.SetActive (false);

		MainScreen.SetActive (false);
		yield return new WaitForSeconds (1.5f);

		Main_Camera.SetActive (true);

		Map.SetActive (true);
		LoadingScreen.SetActive (false);
		VehicleManager.SetActive (true);
	}


	/// <summary>
	/// Quits without saving; unlike Main_Menu.QuitGame, nothing is written to PlayerPrefs here.
	/// </summary>
	public void QuitGame()
	{
		Application.Quit ();
	}
}
