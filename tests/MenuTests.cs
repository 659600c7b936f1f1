using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuOpens()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start();
		Assert.Equal((1344, 756), (Screen.width, Screen.height));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Run.Printed("signed in to Play Games"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevels", -1));
		Assert.True(Run.Printed("ads initialised: YOUR_UNITY_ADS_GAME_ID"));
		Assert.True(Run.Printed("ad request: menu page, action 1"));
		Assert.True(Run.Printed("+1 buttons shown"));
		Assert.Equal(new int[18], PlayerPrefsX.GetIntArray("objCollectedCount"));
	}


	[Fact]
	public void AchievementsAndLeaderboardWhenSignedIn()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start();
		Assert.True(GSConfig.isSignG);
		Run.Do("Ach", "lB");
		Assert.True(Run.Printed("achievements: "));
		Assert.True(Run.Printed("leaderboard: YOUR_LEADERBOARD_ID"));
	}
}
