using UnityEngine;

/// <summary>
/// The loading screen: opens the scene named in LevelToGO.
/// </summary>
public class Loading : MonoBehaviour
{
	public static string LevelToGO;

	void Start()
	{
		Application.LoadLevel(LevelToGO);
	}
}
