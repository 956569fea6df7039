/*
 * Plays SCROLL_NOT_SNAP whenever the UIPanel's vertical clip offset has moved at least
 * slideValueToPlay, in either direction, since the last sound or rebase.
 */
using UnityEngine;
using com.solvedex.harvest.util;

public class PlaySoundOnScroll : MonoBehaviour 
{
	private UIPanel uiPanel;
	private Vector2 lastOffset;
	[SerializeField]
	private float slideValueToPlay = 124f;
	[SerializeField]
	private bool mute = false;

	public bool Mute 
	{ 
		get 
		{ 
			return mute; 
		} 
		set 
		{ 
			// Rebasing on every toggle stops movement made while muted from sounding at once on
			// unmute.
			lastOffset = uiPanel.clipOffset;
			mute = value; 
		} 
	}
	
	// Use this for initialization
	void Start () 
	{
		uiPanel = this.gameObject.GetComponent< UIPanel >();
		lastOffset = uiPanel.clipOffset;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( !mute )
		{
			Vector2 nowOffset = uiPanel.clipOffset;
			Vector2 slide = lastOffset - nowOffset;

			// With the default of 124, a move of y from 0 to 130 gives a slide of -130 and plays.
			if( slide.y <= -slideValueToPlay || slideValueToPlay <= slide.y )
			{
				SingletonMonoBehaviour< GameSEManager >.Instance.Play( "SCROLL_NOT_SNAP" );
				lastOffset = nowOffset;
			}
		}
	}
}
