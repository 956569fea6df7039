using UnityEngine;

/// <summary>
/// Plays the menus' sound effects by name, one-shot on the AudioSource of its object.
/// </summary>
public class GameSEManager : SingletonMonoBehaviour<GameSEManager>
{
	private AudioSource audioSource;

	public void Play(string name)
	{
		if (audioSource == null)
		{
			audioSource = gameObject.AddComponent<AudioSource>();
		}
		audioSource.PlayOneShot(AudioClip.Create(name, 0.2f));
	}
}
