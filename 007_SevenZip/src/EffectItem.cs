using UnityEngine;

/// <summary>
/// The effect shown with a helmet in the market; the market only keeps the prefab of it.
/// </summary>
public class EffectItem : MonoBehaviour
{
}
