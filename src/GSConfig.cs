/*
 * Keeps Google Play Games identifiers as static fields and routes achievement, leaderboard and
 * saved-game requests through the Prime31 PlayGameServices plugin. Each Show method opens its
 * screen when the player is signed in; otherwise it sets a GameConfigs2015 flag and starts
 * authentication. GPGManager authentication events, subscribed while the component is enabled,
 * keep isSignG current. Start loads the collection counts from PlayerPrefsX, or writes them there
 * first.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {
		
	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
	
	public static string[] Ach_all  = new string[] {
	};
	
	public static int[] UnlockAchievementLevel  = new	int[] {5,10,20,40,50,75,90,101,125,150};
	public static int[] UnlockAchievementPowerups = new int[] {50,75,50,5,75};
	public static int[] UnlockAchievementUseBoosters = new int[] {1,3,4,1,4};
	
	
	public static bool isSignG = false;
	public static int[] objCollectList = new int[18];
	
    static GSConfig obj;	
	void Awake()
	{
		obj = this;
	}
	
	void Start()
	{
		Debug.Log("------- GSCOnfig start::"+objCollectList.Length);
		print ("------- GSCOnfig start 11::"+objCollectList.Length);
		// An empty stored array counts as no data, so the first run writes the eighteen zeros and
		// later runs read the stored array back, whose length then replaces the 18.
		if (PlayerPrefsX.GetIntArray ("objCollectedCount").Length > 0) {
			Debug.Log ("--GSConfig already have data");
			objCollectList = PlayerPrefsX.GetIntArray ("objCollectedCount");
		} else {
			Debug.Log ("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray ("objCollectedCount", objCollectList);
		}
		print ("------- GSCOnfig start 22::"+objCollectList.Length);
	}
	
	void Update()
	{
		
	}
	
	void OnEnable ()
	{
		// These subscriptions are paired with the removals in OnDisable so the static events stop
		// calling this component once it is disabled or destroyed.
		Prime31.GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		Prime31.GPGManager.authenticationFailedEvent += HandleAuthenticationFailedEvent;
	}
	
	void OnDisable ()
	{
		Prime31.GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		Prime31.GPGManager.authenticationFailedEvent -= HandleAuthenticationFailedEvent;
	}

	void authenticationSucceededEvent (string param)
	{
		isSignG = true;
	}

	void HandleAuthenticationFailedEvent (string param)
	{
		Debug.Log ("Sign in failed GPG");
		isSignG = false;
	}
	
	public static void CheckAchievments()
	{	
		if(gameConfigs.ForMobile)
		{
			// Each threshold is checked on its own, so one call can unlock several achievements;
			// with UnlockedLevels at 10, ACH_1, ACH_2 and ACH_3 are unlocked and ACH_4 and ACH_5
			// are not.
			if(PlayerPrefs.GetInt("UnlockedLevels")>=3)
			{
				Prime31.PlayGameServices.unlockAchievement(ACH_1, true);
			}
			if(PlayerPrefs.GetInt("UnlockedLevels")>=6)
			{
				Prime31.PlayGameServices.unlockAchievement(ACH_2, true);
			}
			if(PlayerPrefs.GetInt("UnlockedLevels")>=9)
			{
				Prime31.PlayGameServices.unlockAchievement(ACH_3, true);
			}
			if(PlayerPrefs.GetInt("UnlockedLevels")>=12)
			{
				Prime31.PlayGameServices.unlockAchievement(ACH_4, true);
			}
			if(PlayerPrefs.GetInt("UnlockedLevels")>=15)
			{
				Prime31.PlayGameServices.unlockAchievement(ACH_5, true);
			}
		}
	}
	
	
    public static void ShowAchievements() {
		if(Prime31.PlayGameServices.isSignedIn())
		{
		    GameConfigs2015.ShowAchievementsOnSignIn = false;
		    Prime31.PlayGameServices.showAchievements();
		}
		else {
			// When not signed in, the flag records that achievements were asked for, and
			// authentication is started instead of showing them.
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}			
    }
	  
		
    public static void ShowLeaderBoard() {
		if(Prime31.PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
			Prime31.PlayGameServices.showLeaderboard(LeaderBoardID);	
		}
		else {
			GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();

		}
    }
	
    public static void checkResqueAndBlockersAchievements() {

    }
	
    public static void ShowSavedGames() {
		if(Prime31.PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowSavedGamessOnSignIn = false;
			
			// Shows the snapshot list with at most five entries, then requests the snapshot stored
			// under the same key that SaveMyDataSavedGames writes.
			Prime31.PlayGameServices.showSnapshotList(5, "Saved Game Progress..", false, false);
			Prime31.PlayGameServices.loadSnapshot("trainsimSavedKey");
			
		}
		else {
			GameConfigs2015.ShowSavedGamessOnSignIn = true;
			Prime31.PlayGameServices.authenticate();

		}		
    }
	
	 public static void SaveMyDataSavedGames()
    {
     // Joins best distance, coins and gems with underscores, each defaulting to 1 when unset; for
     // example 250, 1200 and 3 give "250_1200_3", which is stored as its UTF-8 bytes.
     string dataStr = PlayerPrefs.GetInt("bestDistance",1) +"_"+
						PlayerPrefs.GetInt("totalCoins",1) + "_"+
						PlayerPrefs.GetInt("totalGems",1);
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(dataStr);

		 Prime31.PlayGameServices.saveSnapshot("trainsimSavedKey", true, bytes, PlayerPrefs.GetInt("bestDistance",1) +" Best Distance, "+ PlayerPrefs.GetInt("totalCoins",1)+" Coins, "+PlayerPrefs.GetInt("totalGems",1)+" Total Gems", Prime31.GPGSnapshotConflictPolicy.MOST_RECENTLY_MODIFIED);
    }
}
