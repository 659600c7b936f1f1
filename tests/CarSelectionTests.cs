/*
 * Drives the car-selection scene with typed commands and checks what a player would meet there:
 * cash text, locks and prices per car, body paint, buying a car or landing in the store, leaving
 * for the theme scene only with an owned car, the store's unlock and lock buttons, and door
 * sounds. Each test reads scene scripts through their static instance, prefs through PlayerPrefs,
 * and output through the printed lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarSelectionTests
{
	[Fact]
	public void SelectCarShowsLocksAndThePickedPrice()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("carselectionNew", ("TotalCash", 5000), ("CarStatus3", 1));
		Assert.Equal("5000", carchangecolor.instance.cashtext.text);
		// The host builds Lock2 to Lock5 shown, so a hidden Lock3 has to come from the car 3
		// status given at start.
		Assert.Equal((true, false), (Run.Shown("Lock2"), Run.Shown("Lock3")));
		Run.Do("SelectCar 2");
		Assert.True(Run.Shown("Price2"));
		Run.Do("SelectCar 3");
		Assert.Equal((false, false), (Run.Shown("Price2"), Run.Shown("Price3")));
	}

	[Fact]
	public void PaintSetsTheBodyMaterials()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("carselectionNew");
		foreach (var (button, paint) in new[] { ("colourblack", "Black"), ("colourred", "Red"), ("yellow", "Yellow"), ("blue", "Blue"), ("white", "White") }) {
			Run.Do(button);
			Assert.Equal(paint, Run.host.Find("CarBody").GetComponent<Renderer>().materials.Single().name);
		}
	}

	[Fact]
	public void BuyCarPaysOrOpensTheStore()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("carselectionNew", ("TotalCash", 5000));
		Run.Do("BuyCar 2");
		// 5000 less car 2's price, 3000, the second of the host's CarPrices, leaves 2000.
		Assert.Equal((2000, 1), (PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetInt("CarStatus2")));
		Assert.Equal("2000", carchangecolor.instance.cashtext.text);
		Assert.False(Run.Shown("Lock2"));
		// Car 3 costs 6000, more than the 2000 left, so cash and status stay as they were.
		Run.Do("BuyCar 3");
		Assert.Equal((2000, 0), (PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetInt("CarStatus3")));
		Assert.True(Run.Shown("StorePage"));
	}

	[Fact]
	public void PlayNeedsAnOwnedCar()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("carselectionNew");
		Run.Do("SelectCar 2", "play");
		Assert.Equal("carselectionNew", Engine.scene);
		Run.Do("SelectCar 1", "play");
		Assert.Equal("Themeselction", Engine.scene);
	}

	[Fact]
	public void StoreUnlockAndLockAllCarsAndBack()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("carselectionNew", ("CarStatus4", 1));
		Run.Do("OpenStore", "unlockAllCars");
		Assert.True(Run.Shown("StorePage"));
		// The billing stub never pays, so car 2 stays locked.
		Assert.Contains("purchase YOUR_SKU_ID_2: not paid", Run.Lines);
		Assert.Equal(0, PlayerPrefs.GetInt("CarStatus2"));
		Run.Do("lockAllCars");
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("CarStatus1"), PlayerPrefs.GetInt("CarStatus4", -1)));
		Run.Do("back");
		Assert.Equal("menu", Engine.scene);
		Run.Do("playbtn", "back");
		// Leaving and coming back rebuilds the scene, and a single CarBody shows that the old one
		// went with the load.
		Assert.Single(Engine.objects, g => g.name == "CarBody");
	}

	[Fact]
	public void DoorsOpenAndCloseWithSounds()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("carselectionNew");
		Run.Do("click door1", "click door1");
		// The kit's six clips are clip0 to clip5, so the two door clicks play the fifth and sixth.
		Assert.Equal(new[] { "sound: clip4", "sound: clip5" }, Run.Lines.Where(l => l.StartsWith("sound")));
	}
}
