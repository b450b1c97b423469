/*
 * Runs the front-end menu as a chain of panels: main screen, then time or free mode, then bus
 * choice, then level choice. Each choice is written into the shared Utilz.ins record (TimeMode,
 * BusNo, CurrLevel, LevelTimer). Picking an unlocked level shows an AdMob interstitial and then
 * loads scene index 2, which reads that record. Back buttons undo one step and show a StartApp ad.
 * Utilz.ins must already be assigned, as initialize.Awake does, before Start runs, because Start
 * writes into it.
 */
using UnityEngine;
using System.Collections;
using admob;
using UnityEngine.UI;
using Heyzap;
using StartApp;

public class Main_Menu : MonoBehaviour
{
	public GameObject MainScreen;

	public GameObject BusMenu;
	public GameObject SelectLEvel;
	public GameObject LoadingScreen;
	public GameObject TimeMode;

	public GameObject RedMetroBus;
	public GameObject YellowMetroBus;
	public GameObject BlueMetroBus;

	public GameObject QuitGameScr;

	bool isNextLevelLoaded;

	/// <summary>
	/// Index of the bus preview on display, kept between 1 and 3 by NextBus and PrevBus (1 red, 2
	/// yellow, 3 blue). It only drives the preview; BusNo is set by the Select_ buttons.
	/// </summary>
	int counter;

	public void ShowHeyzappaddddd()
	{
		HZInterstitialAd.Show ();
	}

	void Start()

	{
		// The listener is registered before any interstitial can be shown, so that no display
		// event is missed.
		Heyzap.HZInterstitialAd.SetDisplayListener (listener);
		// Time.timeScale carries over between scenes. If a value of 0 were left here, the scaled
		// WaitForSeconds in showMenunow and showAdmobNdLoadLvl would never finish.
		if (Time.timeScale != 1) 
		{
			Time.timeScale=1;
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Only the loading screen starts visible; showMenunow swaps it for the main screen a
		// moment later.
		MainScreen.SetActive(false);

		BusMenu.SetActive(false);
		SelectLEvel.SetActive(false);
		LoadingScreen.SetActive(true);
		TimeMode.SetActive(false);

		counter = 1;
		// 0 means no level has been chosen yet; the Level_ methods set it to 1..10 before the
		// gameplay scene loads.
		Utilz.ins.CurrLevel = 0;

		StartCoroutine (showMenunow ());

		QuitGameScr.SetActive (false);

		// Clears the native banner with the same tag that OnPlayGame removes, so it does not stay
		// visible over the menu.
		admob.Admob.Instance().removeNativeBanner ("NativeR");

	}
	/// <summary>
	/// Only logs the interstitial state changes; the audio states are accepted and ignored.
	/// </summary>
	private HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag ) {
		if (adState.Equals("show")) {
			Debug.Log("heyzap gonna show");
		}
		if ( adState.Equals("hide") ) {
			Debug.Log("heyzap gonna hide");
		}
		if (adState.Equals("failed")){
			Debug.Log("heyzap gonna failed");
		}
		if (adState.Equals("available")){
			Debug.Log("heyzap   is available");
		}
		if (adState.Equals("fetch_failed")){
			Debug.Log("heyzap   fetch failed");
		}
		if (adState.Equals("audio_starting") ){
		}
		if (adState.Equals("audio_finished") ){
		}};
		static HZInterstitialAd.AdDisplayListener mg;
	
	IEnumerator showMenunow()
	{
		// Any positive wait lasts at least one frame, so the loading screen is drawn before the
		// main screen replaces it.
		yield return new WaitForSeconds (0.01f);
		LoadingScreen.SetActive (false);
		MainScreen.SetActive(true);
	}

	void Update()
	{
		// GetKey stays true on every frame the key is held, so the save in ShowQuitGameScr repeats
		// each of those frames. On Android the back button arrives as escape.
		if (Input.GetKey("escape") && MainScreen.activeInHierarchy)
		{
			ShowQuitGameScr();
		}
	}

	/// <summary>
	/// Moves right through the previews. For example, counter 1 becomes 2 and shows yellow, and 2
	/// becomes 3 and shows blue. At 3 it stays 3 and blue is simply shown again.
	/// </summary>
	public void NextBus()
	{
		if (counter < 3) 
		{
			counter++;


		}
		if (counter == 2)
		{
			YellowMetroBus.SetActive (true);

			RedMetroBus.SetActive(false);
			BlueMetroBus.SetActive (false);

		}
		else if (counter == 3)
		{
			YellowMetroBus.SetActive (false);

			RedMetroBus.SetActive(false);
			BlueMetroBus.SetActive (true);
		}
	}

	/// <summary>
	/// Mirror of NextBus. From 3 it goes to 2 and shows yellow, from 2 to 1 and shows red, and at 1
	/// it stays and red is shown again.
	/// </summary>
	public void PrevBus()
	{
		if (counter > 1) 
		{
			counter--;


		}
		if (counter == 2)
		{
			YellowMetroBus.SetActive (true);

			RedMetroBus.SetActive(false);
			BlueMetroBus.SetActive (false);

		}
		else if (counter == 1)
		{
			YellowMetroBus.SetActive (false);

			RedMetroBus.SetActive(true);
			BlueMetroBus.SetActive (false);
		}
	}

	/// <summary>
	/// The Level_ methods read this flag to decide whether to write a LevelTimer for the chosen
	/// level.
	/// </summary>
	public void timeMode()
	{
		Utilz.ins.TimeMode = true;
		TimeMode.SetActive (false);
		BusMenu.SetActive(true);
	}

	/// <summary>
	/// In free mode the Level_ methods leave LevelTimer untouched, so it keeps whatever value it
	/// held before.
	/// </summary>
	public void FreeMode()
	{
		Utilz.ins.TimeMode = false;
		TimeMode.SetActive (false);
		BusMenu.SetActive(true);
	}

	/// <summary>
	/// Both native banners are removed before the menu flow continues past the main screen.
	/// </summary>
	public void OnPlayGame()
	{
		admob.Admob.Instance().removeNativeBanner ("NativeR");
		admob.Admob.Instance().removeNativeBanner ("NativeL");

		MainScreen.SetActive(false);
		TimeMode.SetActive (true);
	}

	public void backFromBusMenutoTime()
	{
		TimeMode.SetActive (true);
		BusMenu.SetActive(false);

		StartApp.StartAppWrapper.showAd ();
	}

	public void backFromTimeModeotMain()
	{
		MainScreen.SetActive(true);
		TimeMode.SetActive (false);

		StartApp.StartAppWrapper.showAd ();
	}

	public void backFromLeveltoBus()
	{
		BusMenu.SetActive(true);
		SelectLEvel.SetActive(false);

		StartApp.StartAppWrapper.showAd ();
	}

/// <summary>
/// BusNo 0 is written here, 1 by Select_YellowBus and 2 by Select_BlueBus. The gameplay scene reads
/// this value.
/// </summary>
public void Select_MetroBus()
{
	Utilz.ins.BusNo = 0;
	BusMenu.SetActive(false);
	SelectLEvel.SetActive(true);

}
public void Select_YellowBus()
{
	Utilz.ins.BusNo=1;
	BusMenu.SetActive(false);
	SelectLEvel.SetActive(true);

	}
public void Select_BlueBus()
{
	Utilz.ins.BusNo=2;
	BusMenu.SetActive(false);
	SelectLEvel.SetActive(true);

	}

	/// <summary>
	/// The scene loads 1.6 scaled seconds after the interstitial request, whether or not the ad
	/// actually appeared.
	/// </summary>
	IEnumerator showAdmobNdLoadLvl()
	{
		admob.Admob.Instance().showInterstitial ();
		yield return new WaitForSeconds (1.6f);
		Application.LoadLevel (2);
	}

	/// <summary>
	/// Level 1 has no unlock check. Its timer is written before the coroutine starts, while the
	/// other levels write it after. Both orders work, because the coroutine only loads the scene
	/// 1.6 s after this method returns.
	/// </summary>
	public void Level_One()
	{
		Utilz.ins.CurrLevel = 1;
		LoadingScreen.SetActive(true);
		if (Utilz.ins.TimeMode) 
		{
			Utilz.ins.LevelTimer = 40; 
		}
		StartCoroutine (showAdmobNdLoadLvl ());
	}

	/// <summary>
	/// From level 2 on, a locked level does nothing: no loading screen, no ad and no state change.
	/// Time-mode limits per level are 40, 65, 80, 90, 110, 120, 125, 130, 140 and 110.
	/// </summary>
	public void Level_Two()
	{
		if (Utilz.ins.L2_Unlocked) 
		{
			Utilz.ins.CurrLevel = 2;
			LoadingScreen.SetActive(true);
			StartCoroutine (showAdmobNdLoadLvl ());
			if (Utilz.ins.TimeMode) 
			{
				Utilz.ins.LevelTimer = 65;
			}
		}
	}

	public void Level_Three()
	{
		if (Utilz.ins.L3_Unlocked) 
		{
			Utilz.ins.CurrLevel = 3;
			LoadingScreen.SetActive(true);
			StartCoroutine (showAdmobNdLoadLvl ());
			if (Utilz.ins.TimeMode) {
				Utilz.ins.LevelTimer = 80;
			}
		}
	}

	public void Level_4()
	{
		if (Utilz.ins.L4_Unlocked) 
		{
			Utilz.ins.CurrLevel = 4;
			LoadingScreen.SetActive(true);
			StartCoroutine (showAdmobNdLoadLvl ());
			if (Utilz.ins.TimeMode) {
				Utilz.ins.LevelTimer = 90;
			}
		}
	}

	public void Level_5()
	{
		if (Utilz.ins.L5_Unlocked) 
		{
			Utilz.ins.CurrLevel = 5;
			LoadingScreen.SetActive(true);
			StartCoroutine (showAdmobNdLoadLvl ());
			if (Utilz.ins.TimeMode) {
				Utilz.ins.LevelTimer = 110;
			}
		}
	}

	public void Level_6()
	{
		if (Utilz.ins.L6_Unlocked) 
		{
			Utilz.ins.CurrLevel = 6;
			LoadingScreen.SetActive(true);
			StartCoroutine (showAdmobNdLoadLvl ());
			if (Utilz.ins.TimeMode) {
				Utilz.ins.LevelTimer = 120;
			}
		}
	}

	public void Level_7()
	{
		if (Utilz.ins.L7_Unlocked) 
		{
			Utilz.ins.CurrLevel = 7;
			LoadingScreen.SetActive(true);
			StartCoroutine (showAdmobNdLoadLvl ());
			if (Utilz.ins.TimeMode) {
				Utilz.ins.LevelTimer = 125;
			}
		}
	}

	public void Level_8()
	{
		if (Utilz.ins.L8_Unlocked) 
		{
			Utilz.ins.CurrLevel = 8;
			LoadingScreen.SetActive(true);
			StartCoroutine (showAdmobNdLoadLvl ());
			if (Utilz.ins.TimeMode) {
				Utilz.ins.LevelTimer = 130;
			}
		}
	}

	public void Level_9()
	{
		if (Utilz.ins.L9_Unlocked) 
		{
			Utilz.ins.CurrLevel = 9;
			LoadingScreen.SetActive(true);
			StartCoroutine (showAdmobNdLoadLvl ());
			if (Utilz.ins.TimeMode) {
				Utilz.ins.LevelTimer = 140;
			}
		}
	}

	public void Level_10()
	{
		if (Utilz.ins.L10_Unlocked) 
		{
			Utilz.ins.CurrLevel = 10;
			LoadingScreen.SetActive(true);
			StartCoroutine (showAdmobNdLoadLvl ());
			if (Utilz.ins.TimeMode) {
				Utilz.ins.LevelTimer = 110;
			}
		}
	}

	/// <summary>
	/// Saves progress before offering to quit, so the record is stored even if the app is closed
	/// from this screen.
	/// </summary>
	public void ShowQuitGameScr()
	{
		Utilz.SerializeObject (Utilz.ins);
		QuitGameScr.SetActive (true);
	}

	public void HideQuitGameScr()
	{
		
		QuitGameScr.SetActive (false);
	}

	/// <summary>
	/// Each of these buttons hands a store link to the OS through Application.OpenURL.
	/// </summary>
	public void gotoPrado()
	{
		Application.OpenURL ("market://details?id=com.example.offroad.drive.extreme.race.free.apps");
	}
	public void gotoParking()
	{
		Application.OpenURL ("market://details?id=com.example.classic.ultimate.car.parking.free.apps");
	}
	public void gotoCS()
	{
		Application.OpenURL ("market://details?id=com.example.offroad.drive.extreme.race.free.apps");
	}
	public void gotoTaxi()
	{
		Application.OpenURL ("market://details?id=com.example.yellow.taxi.driving.modern.free.apps");

	}

	public void Rate_US()
	{
		Application.OpenURL ("market://details?id=com.example.bus.city.sim.free.apps");
	}

	/// <summary>
	/// Writes Utilz.ins to PlayerPrefs before quitting, so unlocks and settings come back on the
	/// next launch through initialize.
	/// </summary>
	public void QuitGame()
	{
		Utilz.SerializeObject (Utilz.ins);
		Application.Quit ();
	}
}
