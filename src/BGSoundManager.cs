using UnityEngine;

/// <summary>
/// Plays the game's sound effects by index through its AudioSource.
/// </summary>
public class BGSoundManager : MonoBehaviour
{
	public static BGSoundManager instance;
	public AudioClip[] clips;

	void Awake()
	{
		instance = this;
	}

	public void PlaySound(int i)
	{
		GetComponent<AudioSource>().PlayOneShot(clips[i]);
	}
}
