/*
 * Checks the main menu scene through the test host. Each test reruns itself in a fresh load of the
 * game with Run.Elsewhere, clears PlayerPrefs and captures the console with Run.Start, and presses
 * buttons by name with Run.Do. It then checks printed lines, PlayerPrefs, static fields and which
 * objects are shown. Tests run one at a time because they share static state and the console
 * writer.
 */
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuOpensOnceARun()
	{
		// In the first load this returns true once the fresh load has run the same test, so the
		// outer call stops here; inside the fresh load it returns false and the body below runs.
		if (Run.Elsewhere(this))
			return;
		// With no arguments the menu opens with every PlayerPrefs key deleted, as on a first run.
		Run.Start();
		Assert.Equal((1344, 756), (Screen.width, Screen.height));
		Assert.Equal(1, Time.timeScale);
		// The -1 default would show only if the menu never wrote UnlockedLevels, so 0 means it
		// stored a starting value.
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevels", -1));
		Assert.Contains("ad request: menu page, action 1", Run.Lines);
		Assert.Contains("+1 buttons shown", Run.Lines);
		// Eighteen zeros are the collected-object counts the menu stores when none exist.
		Assert.Equal(new int[18], PlayerPrefsX.GetIntArray("objCollectedCount"));
		// After leaving the menu and coming back, Assert.Single counts all output since Run.Start,
		// so sign-in and ad setup must not repeat on the second visit.
		Run.Do("playbtn", "back");
		Assert.Equal("menu", Engine.scene);
		Assert.Equal(1344, Screen.width);
		Assert.Single(Run.Lines, "signed in to Play Games");
		Assert.Single(Run.Lines, "ads initialised: YOUR_UNITY_ADS_GAME_ID");
	}

	[Fact]
	public void GSConfigKeepsAStoredArray()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start();
		PlayerPrefsX.SetIntArray("objCollectedCount", new[] { 4, 2 });
		// host.Start reopens the menu without Run.Start, so the array written just before
		// survives.
		Run.host.Start("menu");
		Assert.Equal(new[] { 4, 2 }, GSConfig.objCollectList);
	}

	[Fact]
	public void SoundButtonTogglesOnlyFullAndNoVolume()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start();
		var button = Run.host.Find("soundbtn").GetComponent<Image>();
		Run.Do("SoundButton");
		Assert.Equal((0f, "SoundOff"), (AudioListener.volume, button.sprite.name));
		Run.Do("SoundButton");
		Assert.Equal((1f, "SoundOn"), (AudioListener.volume, button.sprite.name));
		// A volume between full and none is left alone by the button, and the sprite stays on, as
		// the third press shows.
		AudioListener.volume = 0.5f;
		Run.Do("SoundButton");
		Assert.Equal((0.5f, "SoundOn"), (AudioListener.volume, button.sprite.name));
	}

	[Fact]
	public void MoreGamesOpensTheStore()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start();
		Run.Do("moregames");
		Assert.Contains("opening market://search?q=pub:Sample Studio", Run.Lines);
	}

	[Fact]
	public void SettingsChooseOneSteeringMode()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start();
		var settings = RCC_Settings.Instance;
		// Each pick must show exactly one of the arr, ster and tilt indicators and set the
		// matching RCC flags; the arrow mode clears both flags.
		Run.Do("settings", "stering");
		Assert.True(Run.Shown("settingspage"));
		Assert.Equal((false, true, false), (Run.Shown("arr"), Run.Shown("ster"), Run.Shown("tilt")));
		Assert.Equal((false, true), (settings.useAccelerometerForSteering, settings.useSteeringWheelForSteering));
		Run.Do("til");
		Assert.Equal((false, false, true), (Run.Shown("arr"), Run.Shown("ster"), Run.Shown("tilt")));
		Assert.Equal((true, false), (settings.useAccelerometerForSteering, settings.useSteeringWheelForSteering));
		Run.Do("arrow", "close");
		Assert.Equal((true, false, false), (Run.Shown("arr"), Run.Shown("ster"), Run.Shown("tilt")));
		Assert.Equal((false, false), (settings.useAccelerometerForSteering, settings.useSteeringWheelForSteering));
		Assert.False(Run.Shown("settingspage"));
	}

	[Fact]
	public void StorePurchasesAreUnpaid()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start();
		Run.Do("Storeopen");
		Assert.True(Run.Shown("StorePage"));
		// The purchase is printed as unpaid and TotalCash stays at 0.
		Run.Do("StoreBuy 4");
		Assert.Contains("purchase YOUR_SKU_ID_4: not paid", Run.Lines);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
		Run.Do("StoreClose");
		Assert.False(Run.Shown("StorePage"));
	}

	[Fact]
	public void AchievementsAndLeaderboardWhenSignedIn()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start();
		Assert.True(GSConfig.isSignG);
		Run.Do("Ach", "lB");
		Assert.Contains("achievements: ", Run.Lines);
		Assert.Contains("leaderboard: YOUR_LEADERBOARD_ID", Run.Lines);
	}

	[Fact]
	public void SignInWaitsBehindPendingFlags()
	{
		if (Run.Elsewhere(this))
			return;
		// This is set before Run.Start so the menu begins signed out. The first Ach press signs in
		// and sets the pending flag, and the second press shows achievements and clears it.
		Menupage.TestSignin = true;
		Run.Start();
		Assert.False(GSConfig.isSignG);
		Run.Do("Ach");
		Assert.True(GameConfigs2015.ShowAchievementsOnSignIn);
		Assert.True(GSConfig.isSignG);
		Run.Do("Ach");
		Assert.False(GameConfigs2015.ShowAchievementsOnSignIn);
		Assert.Contains("achievements: ", Run.Lines);
	}

	[Fact]
	public void AchievementsUnlockAtEveryThreeLevels()
	{
		if (Run.Elsewhere(this))
			return;
		// Traced values: 2 unlocked levels gives no achievement, 14 gives the fourth but not the
		// fifth (14/3 = 4), and 15 gives the fifth.
		Run.Start("menu", ("UnlockedLevels", 2));
		Run.Do("CheckAchievments");
		Assert.DoesNotContain("achievement unlocked: YOUR_ACHIEVEMENT_ID_1", Run.Lines);
		PlayerPrefs.SetInt("UnlockedLevels", 14);
		Run.Do("CheckAchievments");
		Assert.Contains("achievement unlocked: YOUR_ACHIEVEMENT_ID_4", Run.Lines);
		Assert.DoesNotContain("achievement unlocked: YOUR_ACHIEVEMENT_ID_5", Run.Lines);
		PlayerPrefs.SetInt("UnlockedLevels", 15);
		Run.Do("CheckAchievments");
		Assert.Contains("achievement unlocked: YOUR_ACHIEVEMENT_ID_5", Run.Lines);
	}

	[Fact]
	public void SavedGamesKeepDistanceCoinsAndGems()
	{
		if (Run.Elsewhere(this))
			return;
		// The saved string joins bestDistance, a middle field and totalGems with underscores,
		// giving 1200_1_4.
		Run.Start("menu", ("bestDistance", 1200), ("totalGems", 4));
		Run.Do("ShowSavedGames");
		Assert.Contains("no saved game trainsimSavedKey", Run.Lines);
		Run.Do("SaveMyDataSavedGames", "ShowSavedGames");
		Assert.Contains("Saved Game Progress.. trainsimSavedKey", Run.Lines);
		Assert.Contains("loaded trainsimSavedKey: 1200_1_4", Run.Lines);
	}

	[Fact]
	public void PlayOpensCarSelection()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start();
		Run.Do("playbtn");
		// Play hides the +1 buttons shown at start before moving to car selection.
		Assert.Contains("+1 buttons hidden", Run.Lines);
		Assert.Equal("carselectionNew", Engine.scene);
	}
}
