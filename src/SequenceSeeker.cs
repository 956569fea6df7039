using System.Collections.Generic;

/// <summary>
/// A cursor over a chart in beats: it tells the first note not yet reached and lists the notes it
/// has passed, for a consumer that removes them.
/// </summary>
public class SequenceSeeker
{
	private List<OnBeatActionInfo> sequence = new List<OnBeatActionInfo>();

	private float position;

	/// <summary>The notes passed since the last seek, by index; the consumer removes what it handled.</summary>
	public List<int> passedIndexList = new List<int>();

	/// <summary>The index of the first note at or after the position, 0..Count.</summary>
	public int NextIndex { get; private set; }

	public void SetSequence(List<OnBeatActionInfo> sequence)
	{
		this.sequence = sequence;
		Seek(0f);
	}

	/// <summary>Moves to the beat; the notes jumped over are not passed.</summary>
	public void Seek(float beat)
	{
		position = beat;
		passedIndexList.Clear();
		NextIndex = 0;
		while (NextIndex < sequence.Count && sequence[NextIndex].beatTiming < position)
		{
			NextIndex++;
		}
	}

	/// <summary>Moves on by the beats and passes every note whose timing it crosses.</summary>
	public void ProceedTime(float beatDelta)
	{
		position += beatDelta;
		while (NextIndex < sequence.Count && sequence[NextIndex].beatTiming < position)
		{
			passedIndexList.Add(NextIndex);
			NextIndex++;
		}
	}
}
