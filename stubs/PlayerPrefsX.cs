// Stand-in for the PlayerPrefsX script: int arrays kept as PlayerPrefs strings.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static int[] GetIntArray(string key)
	{
		var text = PlayerPrefs.GetString(key);
		return text == "" ? new int[0] : text.Split('|').Select(int.Parse).ToArray();
	}

	public static bool SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join("|", values));
		return true;
	}
}
