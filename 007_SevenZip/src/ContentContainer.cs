using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays content out in an area of the given size whose point at anchor (0 to 1 on each axis) is
/// the container's origin. Each AddContent adds a block below the earlier ones; a block is a grid
/// of rows of equal height, and each row shares its width among its cells as their ContentConf
/// says.
/// </summary>
public class ContentContainer : IContentElement, ContentContainer.IMediator
{
	/// <summary>
	/// What a container needs from an element to lay it out: it is put under the container, sized,
	/// and fitted to a cell given in the container's space.
	/// </summary>
	public interface IMediator
	{
		void SetParent(Transform parent);

		Vector2 GetSize();

		void Fit(Rect cell);
	}

	private GameObject root;

	private Vector2 size;

	private Vector2 anchor;

	private float usedHeight;

	public ContentContainer(Vector2 size, Vector2 anchor)
	{
		this.size = size;
		this.anchor = anchor;
		root = new GameObject("ContentContainer");
	}

	public ContentContainer(Vector2 size, Vector2 anchor, ContentConf[][] content) : this(size, anchor)
	{
		AddContent(content);
	}

	public ContentContainer.IMediator GetContentMediator()
	{
		return this;
	}

	/// <summary>
	/// The content fills all the area.
	/// </summary>
	public void AddContent(ContentConf[][] content)
	{
		AddContent(content, Vector2.one, 0.5f);
	}

	/// <summary>
	/// The block takes relativeSize of the area's width and height, under the blocks added before;
	/// align places a narrower block from the left edge (0) to the right edge (1).
	/// </summary>
	public void AddContent(ContentConf[][] content, Vector2 relativeSize, float align)
	{
		float blockWidth = size.x * relativeSize.x;
		float blockHeight = size.y * relativeSize.y;
		float left = -size.x * anchor.x + (size.x - blockWidth) * align;
		float top = size.y * (1f - anchor.y) - usedHeight;
		usedHeight += blockHeight;

		float rowHeight = blockHeight / content.Length;
		for (int r = 0; r < content.Length; r++)
		{
			AddRow(content[r], left, top - (r + 1) * rowHeight, blockWidth, rowHeight);
		}
	}

	/// <summary>
	/// A row with no Dynamic cell is centred in its width.
	/// </summary>
	private void AddRow(ContentConf[] row, float left, float bottom, float rowWidth, float rowHeight)
	{
		List<IMediator> mediators = new List<IMediator>();
		float[] widths = new float[row.Length];
		float taken = 0f;
		float weights = 0f;
		for (int c = 0; c < row.Length; c++)
		{
			IMediator mediator = row[c].Element.GetContentMediator();
			mediator.SetParent(root.transform);
			mediators.Add(mediator);
			switch (row[c].Type)
			{
			case ContentQuotientType.Fixed:
				widths[c] = row[c].Quotient;
				taken += widths[c];
				break;
			case ContentQuotientType.Minimum:
				widths[c] = mediator.GetSize().x;
				taken += widths[c];
				break;
			default:
				weights += row[c].Quotient;
				break;
			}
		}

		float spare = Mathf.Max(0f, rowWidth - taken);
		float x = left;
		if (weights > 0f)
		{
			for (int c = 0; c < row.Length; c++)
			{
				if (row[c].Type == ContentQuotientType.Dynamic)
				{
					widths[c] = spare * row[c].Quotient / weights;
				}
			}
		}
		else
		{
			x += spare * 0.5f;
		}

		for (int c = 0; c < row.Length; c++)
		{
			mediators[c].Fit(new Rect(x, bottom, widths[c], rowHeight));
			x += widths[c];
		}
	}

	/// <summary>
	/// Puts the container under parent at its origin.
	/// </summary>
	public void SetParent(Transform parent)
	{
		root.transform.parent = parent;
		root.transform.localPosition = Vector3.zero;
	}

	public void SetLocalPosition(Vector3 position)
	{
		root.transform.localPosition = position;
	}

	public Vector2 GetSize()
	{
		return size;
	}

	/// <summary>
	/// As a cell of another container: shrunk to fit if larger, with its anchor point on the cell's.
	/// </summary>
	public void Fit(Rect cell)
	{
		float scale = Mathf.Min(1f, Mathf.Min(size.x > 0f ? cell.width / size.x : 1f, size.y > 0f ? cell.height / size.y : 1f));
		Transform t = root.transform;
		t.localScale = t.localScale * scale;
		t.localPosition = new Vector3(cell.x + cell.width * anchor.x, cell.y + cell.height * anchor.y, t.localPosition.z);
	}
}
