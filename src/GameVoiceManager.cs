/*
 * Loads a voice file from a local path with WWW and plays it once on an AudioSource that is found
 * or added on first use. The loading flag covers the wait before the clip exists, so
 * IsSoundPlaying is already true right after PlaySoundFromDownloadFile. StopSound stops the load
 * coroutine and clears that flag.
 */
using System.Collections;
using UnityEngine;
using com.solvedex.harvest;

/// <summary>
/// Plays a downloaded voice file on the AudioSource of its object, one voice at a time.
/// </summary>
public class GameVoiceManager<T> : SingletonMonoBehaviour<T> where T : MonoBehaviour
{
	private AudioSource audioSource;

	private bool loading;

	private AudioSource Source()
	{
		if (audioSource == null)
		{
			// Uses an AudioSource already on the object, else adds one.
			audioSource = GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>();
			audioSource.playOnAwake = false;
		}
		return audioSource;
	}

	public void SetVolume(float volume)
	{
		Source().volume = volume;
	}

	public bool IsSoundPlaying()
	{
		return loading || Source().isPlaying;
	}

	public bool isAllSoundStop()
	{
		return !IsSoundPlaying();
	}

	public void StopSound()
	{
		StopAllCoroutines();
		loading = false;
		Source().Stop();
	}

	public void PlaySoundFromDownloadFile(CLoadingSoundInfromation in_sound)
	{
		loading = true;
		StartCoroutine(LoadAndPlay(in_sound));
	}

	private IEnumerator LoadAndPlay(CLoadingSoundInfromation in_sound)
	{
		WWW www = new WWW("file://" + in_sound.m_localPath);
		yield return www;
		// Cleared before the error check, so a failed load also stops counting as playing.
		loading = false;
		if (!string.IsNullOrEmpty(www.error))
		{
			Log.Warn("Voice not played: " + in_sound.m_name + " " + www.error);
			yield break;
		}
		Source().clip = www.audioClip;
		Source().loop = false;
		Source().Play();
	}
}
