// Stand-in for the Google+ +1 buttons plugin: showing and hiding them is printed.
using System;
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake() => mee = this;

	public void ShoweButtons() => Console.WriteLine("+1 buttons shown");
	public void HideButtons() => Console.WriteLine("+1 buttons hidden");
}
