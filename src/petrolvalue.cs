using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fuel tank, shared through PetrofillValue: a full tank (1) burns down with game time in
/// about two minutes, never below 0, and shows on petrolBar.
/// </summary>
public class petrolvalue : MonoBehaviour
{
	public static float PetrofillValue = 1;
	public Image petrolBar;

	void Update()
	{
		PetrofillValue = System.Math.Max(0, PetrofillValue - Time.deltaTime / 120f);
		petrolBar.fillAmount = PetrofillValue;
	}
}
