using UnityEngine;

/// <summary>
/// The sprite animation of a roper; the ropers' rope reads which frame it shows to place the sheep hanging on it.
/// </summary>
public class Cmp_RoperVisual : Cmp_VisualBase
{
	private exSpriteAnimation m_animation;

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);

		if (firstInit)
		{
			m_animation = GetComponent<exSpriteAnimation>();
		}
	}

	/// <summary>
	/// The index of the frame shown in the current clip; -1 with no clip.
	/// </summary>
	public int GetIndexCurrentFrame()
	{
		exSpriteAnimState state = m_animation.GetCurrentAnimation();
		return state != null ? state.frame : -1;
	}

	/// <summary>
	/// The name of the current clip; empty with no clip.
	/// </summary>
	public string GetNameCurrentFrame()
	{
		exSpriteAnimState state = m_animation.GetCurrentAnimation();
		return state != null ? state.name : string.Empty;
	}
}
