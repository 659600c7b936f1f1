/*
 * Checks the theme selection and loading scenes. Each test starts the host at Themeselction or
 * Loading with chosen PlayerPrefs, presses buttons by name, and checks the scene Engine.scene ends
 * on, the shown locks and the printed purchases.
 */
using UnityEngine;
using Xunit;

public class ThemeTests
{
	[Fact]
	public void ThemeSelectionOpensWithLocksByLevels()
	{
		if (Run.Elsewhere(this))
			return;
		// With 5 unlocked levels, Lock2 is hidden and lock3 shown, and SelectedTheme starts at 1.
		Run.Start("Themeselction", ("UnlockedLevels", 5), ("TotalCash", 700));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedTheme"));
		Assert.Equal((false, true), (Run.Shown("Lock2"), Run.Shown("lock3")));
		Assert.Contains("cashtext: 700", Run.Lines);
	}

	[Fact]
	public void SelectThemeLoadsOrSellsTheLockedOne()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("Themeselction", ("SelectedCar", 1));
		// With UnlockedLevels unset, theme 3 offers a purchase and stays put, while theme 1 goes
		// through Loading to the city scene.
		Run.Do("SelectTheme 3");
		Assert.Contains("purchase YOUR_SKU_ID_7: not paid", Run.Lines);
		Assert.Equal("Themeselction", Engine.scene);
		Run.Do("SelectTheme 1");
		Assert.Contains("scene: Loading", Run.Lines);
		Assert.Equal("SelectCityTheme", Engine.scene);
	}

	[Fact]
	public void ThemeButtonsLoadTheirScenes()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("Themeselction", ("SelectedCar", 1));
		Run.Do("BuyThemes", "forestselect");
		Assert.Contains("purchase YOUR_SKU_ID_3: not paid", Run.Lines);
		Assert.Equal("SelectForestTheme", Engine.scene);
		// Restarting the host returns to theme selection without clearing PlayerPrefs.
		Run.host.Start("Themeselction");
		Run.Do("desertselect");
		Assert.Equal("SelectDesertTheme", Engine.scene);
		Run.host.Start("Themeselction");
		Run.Do("themeselect");
		Assert.Equal("SelectCityTheme", Engine.scene);
		Run.host.Start("Themeselction");
		Run.Do("backtocarselection");
		Assert.Equal("carselectionNew", Engine.scene);
	}

	[Fact]
	public void LoadingGoesOn()
	{
		if (Run.Elsewhere(this))
			return;
		// This is set before the scene starts so that Loading goes straight on to it.
		Loading.LevelToGO = "DesertTheme";
		Run.Start("Loading");
		Assert.Equal("DesertTheme", Engine.scene);
	}
}
