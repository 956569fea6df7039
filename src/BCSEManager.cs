using UnityEngine;

/// <summary>
/// Plays the rhythm scene's sound effects: one-shots, and the hold loop that SUSPEND_LOOP_START
/// starts and SUSPEND_LOOP_END stops. Init needs the CriWare object in the scene.
/// </summary>
public class BCSEManager : MonoBehaviour
{
	private AudioSource seSource;

	private AudioSource loopSource;

	private float volume = 1f;

	public float Volume
	{
		get { return volume; }
		set
		{
			volume = value;
			if (loopSource != null)
			{
				loopSource.volume = value;
			}
		}
	}

	public void Init()
	{
		seSource = gameObject.AddComponent<AudioSource>();
		loopSource = gameObject.AddComponent<AudioSource>();
		loopSource.loop = true;
		loopSource.volume = volume;
	}

	public void ManageSE(SEManageID id)
	{
		switch (id)
		{
			case SEManageID.SUSPEND_LOOP_START:
				loopSource.clip = AudioClip.Create(id.ToString(), 1f);
				loopSource.Play();
				break;
			case SEManageID.SUSPEND_LOOP_END:
				loopSource.Stop();
				break;
			default:
				seSource.PlayOneShot(AudioClip.Create(id.ToString(), 0.2f), volume);
				break;
		}
	}
}
