using UnityEngine;
using Xunit;

public class CarSelectionTests
{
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
}
