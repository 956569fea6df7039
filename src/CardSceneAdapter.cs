using UnityEngine;

/// <summary>
/// The base of the card screens' adapters.
/// </summary>
public class CardSceneAdapter : MonoBehaviour
{
}
