using UnityEngine;

/// <summary>
/// Plays the stage's song and tells where it is in beats. It must update before the seekers and
/// the scoring, which read this frame's beat count.
/// </summary>
public class MusicManager : MonoBehaviour
{
	private AudioSource audioSource;

	private bool started;

	private bool paused;

	public SongInfo CurrentSongInfo { get; set; }

	/// <summary>The song position in beats, in the unit of OnBeatActionInfo.beatTiming.</summary>
	public float BeatCountFromStart { get; private set; }

	/// <summary>Last frame's BeatCountFromStart.</summary>
	public float PreviousBeatCountFromStart { get; private set; }

	/// <summary>The song position in bars.</summary>
	public float ReproductionTime
	{
		get { return BeatCountFromStart / CurrentSongInfo.beatPerBar; }
	}

	public float AudioVolume
	{
		get { return audioSource.volume; }
		set { audioSource.volume = value; }
	}

	private void Awake()
	{
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.playOnAwake = false;
	}

	private void Update()
	{
		PreviousBeatCountFromStart = BeatCountFromStart;
		if (audioSource.isPlaying)
		{
			BeatCountFromStart = audioSource.time * CurrentSongInfo.beatPerSecond;
		}
	}

	public void SetMusic(AudioClip clip)
	{
		audioSource.clip = clip;
	}

	public void PlayMusicFromStart()
	{
		audioSource.Play();
		started = true;
		paused = false;
		BeatCountFromStart = PreviousBeatCountFromStart = 0f;
	}

	public void Seek(float beat)
	{
		audioSource.time = beat / CurrentSongInfo.beatPerSecond;
		BeatCountFromStart = PreviousBeatCountFromStart = beat;
	}

	public void PauseMusic()
	{
		audioSource.Pause();
		paused = true;
	}

	public void UnPauseMusic()
	{
		audioSource.UnPause();
		paused = false;
	}

	/// <summary>True while the song is audibly running: not before it starts, paused or finished.</summary>
	public bool IsPlaying()
	{
		return audioSource.isPlaying;
	}

	/// <summary>The song was started and has run to its end.</summary>
	public bool IsFinished()
	{
		return started && !paused && !audioSource.isPlaying;
	}
}
