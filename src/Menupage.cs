/*
 * Drives the main menu: it lowers the screen resolution once per run, starts Play Games sign-in
 * and Unity Ads, and answers the UI buttons for sound, settings, store, steering mode,
 * achievements, leaderboard and starting play. Steering choices are written straight into
 * RCC_Settings.Instance, and only one of the three indicator objects is shown at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;
using Prime31;

public class Menupage : MonoBehaviour{
	public GameObject play;
	public GameObject menupage;
	public GameObject settingspage;
	public GameObject StorePage;
	public GameObject arr;
	public GameObject ster;
	public GameObject tilt;
	public Sprite SoundOn;
	public Sprite SoundOff;
	public GameObject soundbtn;
	public static bool TestSignin;
	public static bool CheckRes;
	public void Awake()
	{
		
		if (!CheckRes) {
			// The static CheckRes limits this to the first menu load, so returning to the menu
			// does not shrink the screen again; 1920x1080 becomes 1344x756.
			Screen.SetResolution((int)(Screen.width * 0.7f), (int)(Screen.height*0.7f), true);
			CheckRes = true;
			
		}
		// Restores normal time speed for the menu, whatever an earlier scene set.
		Time.timeScale = 1;
	}
	
	void Start()
	{
		// TestSignin limits the automatic sign-in attempt to one per run, even if that attempt
		// fails.
		if (!TestSignin && !PlayGameServices.isSignedIn()) {
			PlayGameServices.authenticate ();
			TestSignin = true;
		}
		if (!PlayerPrefs.HasKey ("UnlockedLevels")) {
			PlayerPrefs.SetInt ("UnlockedLevels", 0);
		}
		if(!Advertisement.isInitialized)
		{
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		}
		
		if (gameConfigs.mee!=null) {
			gameConfigs.mee.runActions (gameConfigs.MENU_page, 1);
		}
		PlusButtonsAPIExample.mee.ShoweButtons();
	}	
	
	public void SoundButton()
	{
		// Only exact volumes of 0 and 1 are toggled; any other volume leaves both the icon and the
		// volume unchanged.
		if (AudioListener.volume == 0)
		{
			soundbtn.GetComponent<Image>().sprite = SoundOn;
			AudioListener.volume = 1;
		}
		else if(AudioListener.volume == 1)
		{
			soundbtn.GetComponent<Image>().sprite = SoundOff;
			AudioListener.volume = 0;
		}
	}
	
	
	
	public void moregames()
	{
		Application.OpenURL("market://search?q=pub:Sample Studio");
	}
	
	
	
	public void playbtn()
	{
		if (gameConfigs.mee!=null) {
			PlusButtonsAPIExample.mee.HideButtons();
		}
		Application.LoadLevel("carselectionNew");
	}
	public void settings()
	{
		settingspage.SetActive(true);
		
	}
	
	public void close()
	{
		settingspage.SetActive(false);
	}
	
	/// <summary>
	/// Arrow mode is the case where both the accelerometer flag and the steering-wheel flag are
	/// off.
	/// </summary>
	public void arrow()
	{
		arr.SetActive(true);
		ster.SetActive(false);
		tilt.SetActive(false);
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
	}
	
	public void stering()
	{
		arr.SetActive(false);
		ster.SetActive(true);
		tilt.SetActive(false);
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = true;
	}
	public void til()
	{
		arr.SetActive(false);
		ster.SetActive(false);
		tilt.SetActive(true);
		RCC_Settings.Instance.useAccelerometerForSteering = true;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
	}
	public void Storeopen()
	{
		StorePage.SetActive (true);
	}
	public void StoreClose()
	{
		StorePage.SetActive (false);
	}
	public void StoreBuy(int buy)
	{
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[buy]);
	}
	public void Ach() {
		GSConfig.ShowAchievements ();
	}
	public void lB() {
		GSConfig.ShowLeaderBoard ();
	}
}
