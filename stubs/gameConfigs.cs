// Stand-in for the studio's ads-and-toast kit: ad requests and toasts are printed.
using System;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	/// <summary>The game ships for phones.</summary>
	public static bool ForMobile = true;
	public static string MENU_page = "menu", INGAME_page = "in-game";

	void Awake() => mee = this;

	public void runActions(string page, int action) => Console.WriteLine("ad request: " + page + " page, action " + action);
	public void jarToast(string text) => Console.WriteLine("toast: " + text);
}

public class GameConfigs2015
{
	public static bool ShowAchievementsOnSignIn, ShowLeaderBoardsOnSignIn, ShowSavedGamessOnSignIn;
}
