/*
 * Base for a market tab that owns a list of cells and their container objects. Subclasses fill the
 * lists in CreateCells, which runs from this constructor. Show lays the visible cells into a
 * two-column grid and hands them to the shared scroll, and it hides the page by pushing containers
 * far back on z.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class MarketGUI_Page
{
	protected List<MarketCell> cells = new List<MarketCell> ();
	protected List<GameObject> items = new List<GameObject> ();
	protected List<Transform> itemsT = new List<Transform> ();

	protected abstract void CreateCells();

	/// <summary>
	/// C# runs subclass field initializers before this constructor, but subclass constructor bodies
	/// only after CreateCells returns.
	/// </summary>
	public MarketGUI_Page ()
	{
		CreateCells ();
	}

	public List<MarketCell> Cells { get { return cells; } }
	public List<GameObject> Items { get { return items; } }

	protected virtual void OnGetVisibleCells()
	{
	}

	protected List<MarketCell> VisibleCells
	{
		get
		{
			OnGetVisibleCells();
			List<MarketCell> array = new List<MarketCell>();

			int x = 0;
			int y = 0;
			// Hidden cells do not take a grid slot. For example, A, hidden B, C and D are placed
			// at A(0,0), C(1,0) and D(0,1).
			foreach (MarketCell cell in cells)
			{
				if (!cell.HiddenCell)
				{
					array.Add(cell);
					cell.SetPositionsInGrid(x, y);
					if (x > 0)
					{
						x = 0;
						y ++;
					}
					else
					{
						x = 1;
					}
				}
				else
				{
					cell.SetHiddenPosition();
				}
			}
			return array;
		}
	}

	public virtual void Show (bool show)
	{
		if (show)
		{
			ForceUpdateStates ();
			MarketGUI_Scroll.Instance.Reset();
			List<MarketCell> visibleList = VisibleCells;
			MarketGUI_Scroll.Instance.AddCells(visibleList.Count);
			MarketGUI_Scroll.Instance.SetCellsArray(visibleList);
			MarketGUI_Scroll.Instance.CellTap (0, false);
		}
		else
		{
			foreach (Transform t in itemsT)
			{
				Vector3 position = t.localPosition;
				// Moves items out of view without deactivating them.
				position.z = -10000;
				t.localPosition = position;
			}
		}
	}

	public virtual void Update ()
	{
		foreach (MarketCell cell in cells)
		{
			cell.Update ();
		}
	}

	public virtual bool CheckToBoughtAnythingAtPage ()
	{
		return false;
	}

	public int BadgeValue
	{
		get
		{
			int count = 0;
			foreach (MarketCell cell in cells)
			{
				if (cell.CanBuy)
				{
					count ++;
				}
			}
			return count;
		}
	}

	public virtual void ForceUpdateStates()
	{
	}
}
