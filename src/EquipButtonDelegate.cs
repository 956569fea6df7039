using UnityEngine;

/// <summary>A long press on a card or slot button with that index.</summary>
public delegate void EquipButtonDelegate(int index, GameObject button);
