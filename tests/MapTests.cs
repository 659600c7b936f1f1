/*
 * Plays the theme map: the chosen car spawned drivable on a spot, help shown on the first visit
 * only, fuel running low and out, refuelling by video or cash, pause, and level markers opening
 * their targets. Map and Drivable read the scene's Levelselection and the spawned car's controller
 * after each command.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MapTests
{
	static Levelselection Map => Levelselection.instance;
	static bool Drivable => Map.Car.GetComponent<RCC_CarControllerV3>().canControl;

	[Fact]
	public void MapOpensWithTheSelectedCarAndHelpOnce()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("SelectCityTheme", ("SelectedCar", 3));
		Assert.Equal("Car3(Clone)", Map.Car.name);
		// The host's spots stand at these x values.
		Assert.Contains(Map.Car.transform.position.x, new[] { 0f, 100, 200, 300 });
		Assert.True(Drivable);
		Assert.Equal(0.05f, Map.Car.GetComponent<Rigidbody>().drag);
		Assert.Same(Map.Car, Map.MapScript.m_Target);
		Assert.True(Run.Shown("MiniMapObj"));
		Assert.Contains("ad request: in-game page, action 2", Run.Lines);
		Assert.Equal((true, false), (Run.Shown("helpPopup"), Run.Shown("StartPopUp")));
		// Loading the map again with the prefs kept now skips help and opens the start popup.
		Run.host.Start("SelectCityTheme");
		Assert.Equal((false, true), (Run.Shown("helpPopup"), Run.Shown("StartPopUp")));
	}

	[Fact]
	public void HelpPagesLeadToTheStartPopup()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("SelectCityTheme", ("SelectedCar", 1));
		Run.Do("nexthelp");
		Assert.Equal((false, true), (Run.Shown("help1"), Run.Shown("help2")));
		Run.Do("helpok");
		Assert.Equal((false, true), (Run.Shown("help2"), Run.Shown("StartPopUp")));
		Run.Do("closeHelp", "CLoseStartPopup");
		Assert.Equal((false, true, false), (Run.Shown("helpPopup"), Run.Shown("help1"), Run.Shown("StartPopUp")));
	}

	[Fact]
	public void FuelRunsLowAtAQuarterAndOutAtEmpty()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("SelectCityTheme", ("SelectedCar", 1));
		// Fuel drops by 1/120 a second: after 89 s about 0.258 is left, after 91 s about 0.242,
		// just under a quarter.
		Run.Do("wait 89");
		Assert.False(Run.Shown("lowFuel"));
		Run.Do("wait 2");
		Assert.Equal((true, false), (Run.Shown("lowFuel"), Run.Shown("outoffuelPage")));
		Assert.True(Drivable);
		// At 121 s the drain passes 1, so the tank holds at 0.
		Run.Do("wait 30");
		Assert.Equal(0, Map.petrolObj.GetComponent<petrolvalue>().petrolBar.fillAmount);
		Assert.True(Run.Shown("outoffuelPage"));
		Assert.False(Drivable);
		Assert.Equal(100, Map.Car.GetComponent<Rigidbody>().drag);
	}

	[Fact]
	public void OnlyAWatchedVideoRefuels()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("SelectCityTheme", ("SelectedCar", 1));
		// Until Initialize runs, the ads stub reports no video ready, so only the toast appears.
		Run.Do("wait 100", "watchvideopopup", "WatchVideo");
		Assert.Contains("toast: Video is getting ready, please wait", Run.Lines);
		Advertisement.Initialize("test");
		Advertisement.result = ShowResult.Skipped;
		Run.Do("WatchVideo");
		Assert.True(Run.Shown("watchvideoPopup"));
		Assert.False(Drivable);
		Advertisement.result = ShowResult.Finished;
		Run.Do("WatchVideo");
		Assert.Equal(1, petrolvalue.PetrofillValue);
		Assert.Equal((false, false), (Run.Shown("watchvideoPopup"), Run.Shown("lowFuel")));
		Assert.True(Drivable);
	}

	[Fact]
	public void BuyFuelNeedsAThousand()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("SelectCityTheme", ("SelectedCar", 1), ("TotalCash", 999));
		// 999 is one short of the 1000 price; with 1500, paying leaves 500.
		Run.Do("wait 60", "watchvideopopup", "BuyFuel");
		Assert.True(Run.Shown("noEnoughCash"));
		Assert.False(Drivable);
		PlayerPrefs.SetInt("TotalCash", 1500);
		Run.Do("BuyFuel");
		Assert.Equal((500, 1f), (PlayerPrefs.GetInt("TotalCash"), petrolvalue.PetrofillValue));
		Assert.False(Run.Shown("watchvideoPopup"));
		Assert.True(Drivable);
	}

	[Fact]
	public void ClosingTheRefuelPopupDrivesOnlyWithFuel()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("SelectCityTheme", ("SelectedCar", 1));
		Run.Do("watchvideopopup", "CLoseWatch");
		Assert.False(Run.Shown("watchvideoPopup"));
		Assert.True(Drivable);
		// 125 s is past the 120 s a full tank lasts.
		Run.Do("wait 125", "watchvideopopup", "CLoseWatch");
		Assert.Equal((false, true), (Run.Shown("watchvideoPopup"), Run.Shown("outoffuelPage")));
		Assert.False(Drivable);
	}

	[Fact]
	public void PauseStopsTimeUntilResumeOrHome()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("SelectCityTheme", ("SelectedCar", 1));
		// With timeScale 0, each frame's deltaTime is 0, so ten seconds of waiting burns no fuel.
		Run.Do("PuasePage", "wait 10");
		Assert.True(Run.Shown("pausePage"));
		Assert.Equal((0f, 1f), (Time.timeScale, petrolvalue.PetrofillValue));
		Run.Do("resume");
		Assert.False(Run.Shown("pausePage"));
		Assert.Equal(1, Time.timeScale);
		Run.Do("PuasePage", "Home");
		Assert.Equal("menu", Engine.scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelMarkerShowsItsTarget()
	{
		if (Run.Elsewhere(this))
			return;
		// Theme 2 with level 2 expects the speed target, and confirming passes through Loading
		// into ForestTheme.
		Run.Start("SelectCityTheme", ("SelectedCar", 1), ("SelectedTheme", 2));
		Run.Do("enter level2 Player");
		Assert.True(Run.Shown("TargetPopUp"));
		Assert.Equal("Speed Test", Map.TargetTitleText.text);
		Assert.Equal("Maintain 90 SpeedLimit And reach the Destination", Map.TargetText.text);
		Assert.False(Drivable);
		Run.Do("CloseTargetPopuUp");
		Assert.False(Run.Shown("TargetPopUp"));
		Assert.True(Drivable);
		Run.Do("TagetOk");
		Assert.Contains("scene: Loading", Run.Lines);
		Assert.Equal("ForestTheme", Engine.scene);
	}

	[Fact]
	public void LevelOutsideOneToFifteenShowsNoPopup()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("SelectCityTheme", ("SelectedCar", 1), ("SelectedLevel", 16));
		// levelTrigger reacts only to tag "Player", so the AI changes nothing, and level 16 shows
		// no popup.
		Run.Do("enter level3 AI", "ShowTargetPopUp");
		Assert.Equal(16, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.False(Run.Shown("TargetPopUp"));
		Assert.False(Drivable);
	}
}
