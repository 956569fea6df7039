using UnityEngine;

/// <summary>The lock of the card with that data index changed.</summary>
public delegate void CardLockEndDelegate(GameObject card, int index, bool locked);
