using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests
{
	static GameObject Car => Levelselection.instance.Car;

	[Fact]
	public void MapOpensWithTheSelectedCar()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("SelectCityTheme", ("SelectedCar", 3));
		Assert.Equal("Car3(Clone)", Car.name);
		Assert.Contains(Car.transform.position.x, new[] { 0f, 100, 200, 300 });
		Assert.True(Car.GetComponent<RCC_CarControllerV3>().canControl);
		Assert.Equal(0.05f, Car.GetComponent<Rigidbody>().drag);
		Assert.Same(Car, Levelselection.instance.MapScript.m_Target);
		Assert.True(Run.Shown("MiniMapObj"));
		Assert.True(Run.Printed("ad request: in-game page, action 2"));
		Assert.True(Run.Shown("helpPopup"));
		Assert.False(Run.Shown("StartPopUp"));
		Run.host.Start("SelectCityTheme");
		Assert.False(Run.Shown("helpPopup"));
		Assert.True(Run.Shown("StartPopUp"));
	}

	[Fact]
	public void LevelMarkerShowsItsTarget()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("SelectCityTheme", ("SelectedCar", 1), ("SelectedTheme", 2));
		Run.Do("enter level2 Player");
		Assert.True(Run.Shown("TargetPopUp"));
		Assert.Equal("Speed Test", Levelselection.instance.TargetTitleText.text);
		Assert.Equal("Maintain 90 SpeedLimit And reach the Destination", Levelselection.instance.TargetText.text);
		Assert.False(Car.GetComponent<RCC_CarControllerV3>().canControl);
		Run.Do("CloseTargetPopuUp");
		Assert.False(Run.Shown("TargetPopUp"));
		Assert.True(Car.GetComponent<RCC_CarControllerV3>().canControl);
		Run.Do("TagetOk");
		Assert.Equal("ForestTheme", Engine.scene);
		Assert.True(Run.Printed("scene: Loading"));
	}
}
