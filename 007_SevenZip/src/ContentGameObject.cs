using UnityEngine;

/// <summary>
/// Puts an existing object into a content cell: the object is shrunk to fit the cell if it is
/// larger, never enlarged, and the point of its drawn bounds at anchor (0 to 1 on each axis) is put
/// on the same point of the cell.
/// </summary>
public class ContentGameObject : IContentElement, ContentContainer.IMediator
{
	private GameObject go;

	private Vector2 anchor;

	public ContentGameObject(GameObject go) : this(go, new Vector2(0.5f, 0.5f))
	{
	}

	public ContentGameObject(GameObject go, Vector2 anchor)
	{
		this.go = go;
		this.anchor = anchor;
	}

	public ContentContainer.IMediator GetContentMediator()
	{
		return this;
	}

	public void SetParent(Transform parent)
	{
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// The size of the drawn bounds in the parent's space.
	/// </summary>
	public Vector2 GetSize()
	{
		Vector3 min, max;
		LocalBounds(out min, out max);
		return max - min;
	}

	public void Fit(Rect cell)
	{
		Vector3 min, max;
		LocalBounds(out min, out max);
		Vector2 size = max - min;
		float scale = 1f;
		if (size.x > cell.width)
		{
			scale = cell.width / size.x;
		}
		if (size.y > cell.height)
		{
			scale = Mathf.Min(scale, cell.height / size.y);
		}

		Transform t = go.transform;
		Vector3 pivot = t.localPosition;
		Vector3 anchorPoint = new Vector3(min.x + size.x * anchor.x, min.y + size.y * anchor.y, pivot.z);
		Vector3 target = new Vector3(cell.x + cell.width * anchor.x, cell.y + cell.height * anchor.y, pivot.z);
		t.localScale = t.localScale * scale;
		t.localPosition = target - (anchorPoint - pivot) * scale;
	}

	/// <summary>
	/// The union of the renderers' bounds under the object, in the parent's space; the object's
	/// position when it draws nothing.
	/// </summary>
	private void LocalBounds(out Vector3 min, out Vector3 max)
	{
		Transform t = go.transform;
		Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
		if (renderers.Length == 0)
		{
			min = max = t.localPosition;
			return;
		}
		Bounds bounds = renderers[0].bounds;
		for (int i = 1; i < renderers.Length; i++)
		{
			bounds.Encapsulate(renderers[i].bounds);
		}
		min = t.parent.InverseTransformPoint(bounds.min);
		max = t.parent.InverseTransformPoint(bounds.max);
		Vector3 low = Vector3.Min(min, max);
		max = Vector3.Max(min, max);
		min = low;
	}
}
