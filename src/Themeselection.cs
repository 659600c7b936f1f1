/*
 * Runs the theme selection screen. Start sets a default theme, hides lock icons as unlocked levels
 * allow, and shows the saved cash. SelectTheme either sends the player through the Loading scene
 * to the chosen theme or starts a purchase when that theme is locked.
 */
using Prime31;
using UnityEngine;
using UnityEngine.UI;

public class Themeselection : MonoBehaviour
{
	public GameObject theme;
	public GameObject forest;
	public GameObject desert;
	public GameObject  Lock2;
	public GameObject lock3;
	public Text cashtext;

	public void backtocarselection()
	{
		Application.LoadLevel ("carselectionNew");
	}

	// Use this for initialization
	void Start ()
	{
		if (!PlayerPrefs.HasKey ("SelectedTheme")) {
			PlayerPrefs.SetInt ("SelectedTheme", 1);
		}
		if(PlayerPrefs.GetInt("UnlockedLevels")>=5)
		{
			Lock2.SetActive(false);
		}
		if(PlayerPrefs.GetInt("UnlockedLevels")>=10)
		{
			lock3.SetActive(false);
		}
		cashtext.text  = PlayerPrefs.GetInt ("TotalCash").ToString ();
	}


	public void themeselect()
	{
		theme.SetActive (true);
		forest.SetActive (false);
		desert.SetActive (false);
		Application.LoadLevel ("SelectCityTheme");
	}

	public void forestselect()
	{
		theme.SetActive (false);
		forest.SetActive (true);
		desert.SetActive (false);
		Application.LoadLevel ("SelectForestTheme");
	}
	public void desertselect()
	{
		theme.SetActive (false);
		forest.SetActive (false);
		desert.SetActive (true);
		Application.LoadLevel ("SelectDesertTheme");
	}

	public void SelectTheme(int TNum)
	{
		// TNum 1 is always open, 2 needs 5 unlocked levels, and any other value means desert,
		// which needs 10; with 7 levels, 2 loads the forest and 3 starts the purchase at SKU index
		// 7.
		if (TNum == 1) {
			Loading.LevelToGO = "SelectCityTheme";
			Application.LoadLevel ("Loading");
		} else if (TNum == 2) {
			if(PlayerPrefs.GetInt("UnlockedLevels") >= 5)
			{
				Loading.LevelToGO = "SelectForestTheme";
				Application.LoadLevel ("Loading");
			}
			else
			{
				print("lockd");
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[7]);
				return;
			}
		} else {
			if(PlayerPrefs.GetInt("UnlockedLevels") >= 10)
			{
				Loading.LevelToGO = "SelectDesertTheme";
				Application.LoadLevel ("Loading");
			}
			else
			{
				print("lockd");
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[7]);
				return;
			}
		}
		// This is reached only after a load has started, so a locked choice never becomes the
		// saved theme.
		PlayerPrefs.SetInt ("SelectedTheme", TNum);
	}
	public void BuyThemes()
	{
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[3]);
	}


}
