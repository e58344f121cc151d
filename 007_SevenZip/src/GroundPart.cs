using UnityEngine;

/// <summary>
/// One box of the ground. The parts lie edge to edge, each knowing the part on its right; a hole
/// cuts the parts it covers and the ground gives them back their size when it lays them anew.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class GroundPart : MonoBehaviour
{
	public Transform selfTransform;
	public BoxCollider selfCollider;
	public GroundPart right;

	private Vector3 startSize;

	void Awake()
	{
		selfTransform = transform;
		selfCollider = GetComponent<BoxCollider>();
		startSize = selfCollider.size;
	}

	public float Right
	{
		get { return selfTransform.position.x + selfCollider.size.x * 0.5f; }
	}

	/// <summary>
	/// Takes back the whole width and puts the part's left edge at x.
	/// </summary>
	public void LayFrom(float x)
	{
		selfCollider.size = startSize;

		Vector3 pos = selfTransform.position;
		pos.x = x + startSize.x * 0.5f;
		selfTransform.position = pos;
	}
}
