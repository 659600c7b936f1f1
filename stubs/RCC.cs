// Stand-in for the car-physics asset (RCC): the controller's switch and the steering settings,
// with no physics.
using System;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	bool control = true;

	public bool canControl {
		get => control;
		set {
			if (control != value)
				Console.WriteLine(gameObject.name + (value ? ": can drive" : ": frozen"));
			control = value;
		}
	}
}

public class RCC_Settings
{
	public static RCC_Settings Instance = new RCC_Settings();
	public bool useAccelerometerForSteering, useSteeringWheelForSteering;
}
