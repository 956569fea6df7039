using UnityEngine;

/// <summary>
/// Plays the game's sound effects by name.
/// </summary>
public class GameSEManager : SingletonMonoBehaviour<GameSEManager>
{
	public void Play(string name)
	{
		AudioSource source = GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>();
		source.PlayOneShot(AudioClip.Create(name, 0.5f));
	}
}
