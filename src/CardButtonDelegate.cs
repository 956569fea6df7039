using UnityEngine;

/// <summary>A tap on the card with that data index.</summary>
public delegate void CardButtonDelegate(int index, GameObject card);
