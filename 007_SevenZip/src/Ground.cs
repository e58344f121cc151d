using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The ground the run goes over: its parts lie edge to edge from left to right, and a part the
/// camera has left behind is laid again after the rightmost one, so the ground never ends. Its
/// own position is the ground line.
/// </summary>
public class Ground : MonoBehaviour
{
	/// <summary>
	/// Objects further left than this behind the camera's left edge are no longer needed.
	/// </summary>
	private const float DEACTIVATE_RANGE = 10f;

	private static Ground instance;

	private Transform selfTransform;
	private float heighGround;
	private readonly List<GroundPart> parts = new List<GroundPart>();

	public static Ground GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
		selfTransform = transform;
		heighGround = selfTransform.position.y;

		parts.AddRange(GetComponentsInChildren<GroundPart>());
		parts.Sort(delegate(GroundPart a, GroundPart b) { return a.transform.position.x.CompareTo(b.transform.position.x); });
		Link();
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	/// <summary>
	/// Each part knows its right neighbour; the rightmost one knows the leftmost, the next to be
	/// laid after it.
	/// </summary>
	private void Link()
	{
		for (int i = 0, n = parts.Count; i < n; i++)
		{
			parts[i].right = parts[(i + 1) % n];
		}
	}

	void Update()
	{
		if (parts.Count < 2 || Camera.mainCamera == null)
		{
			return;
		}

		float leftRange = GetDeactivateObjectsLeftRange();
		// At most every part once a frame, however far the camera jumped.
		for (int i = 0, n = parts.Count; i < n && parts[0].Right < leftRange; i++)
		{
			GroundPart first = parts[0];
			GroundPart last = parts[n - 1];
			parts.RemoveAt(0);
			first.LayFrom(last.Right);
			parts.Add(first);
			Link();
		}
	}

	/// <summary>
	/// The height of the ground line, as the level was laid out.
	/// </summary>
	public float GetHeighGround()
	{
		return heighGround;
	}

	/// <summary>
	/// Where the ground line is now.
	/// </summary>
	public float GetYPosGround()
	{
		return selfTransform.position.y;
	}

	public float GetDeactivateObjectsLeftRange()
	{
		Camera cam = Camera.mainCamera;
		return cam.ViewportToWorldPoint(new Vector3(0f, 0f, cam.nearClipPlane)).x - DEACTIVATE_RANGE;
	}

	/// <summary>
	/// The collider goes through the ground, e.g. the falling hero's body.
	/// </summary>
	public void IgnoreCollision(Collider other)
	{
		foreach (GroundPart part in parts)
		{
			Physics.IgnoreCollision(other, part.selfCollider);
		}
	}
}
