using UnityEngine;

/// <summary>
/// A wall too high to jump: its child colliders kill whoever runs into them, and it stands there
/// until it is left behind.
/// </summary>
public class BigBarrier : PlayObject
{
	private int layerBarrier;

	public override string GetKeyName()
	{
		return "_obstacles/BigBarrier";
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			layerBarrier = LayerMask.NameToLayer("_obstacles/Barrier");
		}

		SetLayer(layerBarrier);
	}
}
