using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The game's helper over the sound library, on the CriWare object: it gives the sound output
/// latency, a fixed figure that stands in for the device's, which this machine can't measure.
/// </summary>
public class Adx2Util : MonoBehaviour
{
	/// <summary>The output latency, in milliseconds: a figure standing in for the device's.</summary>
	public float outputLatency = 20f;

	/// <summary>Calls back a frame later with the output latency in milliseconds.</summary>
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
