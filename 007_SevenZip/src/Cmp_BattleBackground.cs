using UnityEngine;

/// <summary>
/// The background of the Hermes battle: the container the battle sky keeps its clouds in is named
/// after this type.
/// </summary>
public class Cmp_BattleBackground : MonoBehaviour
{
}
