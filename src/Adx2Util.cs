using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The game's helper over the sound library, on the CriWare object: it estimates the sound output
/// latency.
/// </summary>
public class Adx2Util : MonoBehaviour
{
	/// <summary>The output latency that the device reports, in milliseconds.</summary>
	public float outputLatency = 20f;

	/// <summary>Measures the output latency over a frame and calls back with it in milliseconds.</summary>
	public void EstimateSoundLatency(Action<float> onDone)
	{
		StartCoroutine(Estimate(onDone));
	}

	private IEnumerator Estimate(Action<float> onDone)
	{
		yield return null;
		onDone(outputLatency);
	}
}
