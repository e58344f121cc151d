/*
 * Scrolls a vertical list of market cells by mouse drag with inertia, turns taps into cell
 * selection, and eases the selected cell into view. Setup calls set sizes, columns and transforms,
 * and Reset must come before AddCells. LateUpdate then writes position to every scroll transform's
 * local y each frame. Drag, inertia, tap handling and auto-centering all share position and selY,
 * the selected cell's world y.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarketGUI_Scroll : MonoBehaviour {
    private static MarketGUI_Scroll instance = null;

    public static MarketGUI_Scroll Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(MarketGUI_Scroll)) as MarketGUI_Scroll;
            }
            return instance;
        }
    }


	private Transform[] scrollTransforms;
	private Transform selfTransform;
	private List<MarketCell> cellItems = new List<MarketCell>();
	
	private float velocity;
	private float autoVelocity;
	private float position;
	
	private float min;
	private float max;

	public void SetCellsArray(List<MarketCell> cells)
	{
		cellItems = cells;
	}

	private float mPos;
	private float mPosOld;
	private bool scrollActive;
	private bool auto;
	private float cellW;
	private float cellH;
	private float cellY;
	private float cellX;

	private float cellsX;
	private float cellsY;
	private int coloumns;
	private int cells;
	
	public void SetCellSize(float w, float h, float yOffset, float xOffset)
	{
		cellW = w;
		cellH = h;
		cellX = xOffset;
		cellY = yOffset;
	}

	public void SetFirstCellPosition(Vector3 pos)
	{
		cellsX = pos.x;
		cellsY = pos.y;
	}

	public void SetColoumns(int count)
	{
		coloumns = count;
	}
	
	public void AddCells(int count)
	{
		cells = count;
		// Rounds count up to even, halves it with integer division, subtracts 2 and allots 4 units
		// per step: 7 cells give (8 / 2 - 2) * 4 = 8, so max = min + 8; 3 cells give 0 and 1 cell
		// gives -4, where the clamp in LateUpdate holds position at min.
		SetHeight(4f * (((count % 2 == 0) ? count : count + 1) / 2 - 2f));
	}

	/// <summary>
	/// Leaves max alone; AddCells rebuilds it from min, so call this first.
	/// </summary>
	public void Reset()
	{
		cells = 0;
		position = velocity = autoVelocity = min = 0;
		scrollActive = auto = false;
	}

	private void SetHeight(float height)
	{
		max = min + height;
	}

	public void SetTransforms(Transform[] transforms)
	{
		scrollTransforms = transforms;
	}

	private Camera uiCamera;

    private Camera UICamera
    {
        get
        {
            if (uiCamera == null)
            {
                uiCamera = GameObject.FindGameObjectWithTag("UI_Camera").camera;
            }
            return uiCamera;
        }
    }

	private Vector2 mousePosition;
	private void CalculateMousePosition()
	{
		mousePosition = UICamera.ScreenToWorldPoint(Input.mousePosition);
	}

	private bool osXplatform;
	
    public int CellSelected
    {
        get;
        private set;
    }


	private float oldPosition;
	private float selY;

	private void Awake () 
	{
		selfTransform = transform;

		CellSelected = -1;

		Vector2 pos = selfTransform.position;
		// Makes the serialized rect relative to this object so it matches world-space mouse
		// coordinates.
		rectLeft += pos.x;
		rectRight += pos.x;
		rectTop += pos.y;
		rectBottom += pos.y;

		Application.targetFrameRate = 60;
		osXplatform = Application.platform == RuntimePlatform.OSXEditor || 
					  Application.platform == RuntimePlatform.OSXPlayer || 
					  Application.platform == RuntimePlatform.OSXWebPlayer;
	}

	public void ScrollPreview(float weight = 0.5f) 
	{
		auto = true;
		// Since selY - cellsY equals position, the easing in LateUpdate walks position back toward
		// 0, starting from half a cell height by default.
		position = weight * cellH;
		
		selY = cellsY + position;
	}
	
	public void ManualSelect(int index)
	{
		if(index >= cells)
			return;

		auto = true;
		// Two cells share a row here: index 5 sits 5 / 2 = 2 rows, or 2 * cellY, below the first.
		selY = cellsY + position - (index / 2) * cellY;

		Vector3 scrollPos = selfTransform.position;
		Vector3 m = new Vector3(0f, cellsY, 0f);
		Vector3 min = new Vector3(0f, cellsY - cellH, 0f);
		// A selY outside the band from cellsY - cellH to cellsY jumps, together with position,
		// straight to the nearest edge; LateUpdate clamps position on its next pass.
		if (MathUtil.Abs(selY - m.y) > 0.01f && MathUtil.Abs(selY - min.y) > 0.01f)
		{
			if (selY < min.y)
			{
				float num2 = min.y - selY;
				selY += num2;
				position += num2;
			}
			else if (selY > m.y)
			{
				float num3 = m.y - selY;
				selY += num3;
				position += num3;
			}
		}
	}

	// move trought items
	private void DrawDebug () 
	{
		// Lays cells out row-major, coloumns per row. A release counts as a tap only when velocity
		// is under 0.1 and position is within 0.1 of where the press began. The hit box is cellW
		// wide, centred on the anchor, and cellH tall above it.
		int c = 0;
		int r = 0;
		
		for(int i = 0; i < cells; i++)
		{
			Vector3 pos = new Vector3(c * cellX + cellsX, -r * cellY + cellsY + position);
			Vector3 ray = UICamera.ScreenToWorldPoint(Input.mousePosition);
			
			if(Input.GetMouseButtonUp(0)) {
				if (MathUtil.Abs(velocity) < 0.1f && MathUtil.Abs(oldPosition - position) < 0.1f) {
					if(ray.x >= pos.x - cellW * 0.5f && ray.x <= pos.x + cellW * 0.5f) {
						if(ray.y >= pos.y && ray.y <= pos.y + cellH) {
							CellTap(i);
							auto = true;
							selY = pos.y;
						}
					}
				}
			}
			
			c++;
			if(c >= coloumns)
			{
				c = 0;
				r++;
			}
		}
	}

	public void SetInfoToSelectedItem()
	{
		if (CellSelected > -1)
			cellItems[CellSelected].SetItemInfo();
	}

	public void CellTap(int index, bool earn = true)
	{
		if(index >= cells)
			return;
		bool needUpdateBadges = false;
		if(CellSelected == index && earn)
		{
			if(cellItems[index].Earn())
			{
				needUpdateBadges = true;
                MarketVisualModel.Instance.UpdateBadges();
			}
			
		}
		else
		{
			cellItems[index].SetItemInfo();
			MarketGUI_Sounds.Instance.SelectItem();
		}
		
		CellSelected = index;
		
		for(int i = 0; i < cellItems.Count; i++)
		{
            cellItems[i].SetState(i == CellSelected);
		}
		
		if(needUpdateBadges)
        {
			cellItems[index].SetJustState();
        }
	}
	
	[SerializeField]
	private float rectLeft;
	[SerializeField]
	private float rectRight;
	[SerializeField]
	private float rectTop;
	[SerializeField]
	private float rectBottom;

	private bool IsMouseInScrollRect
	{
		get
		{
			return mousePosition.x >= rectLeft && mousePosition.x <= rectRight && mousePosition.y >= rectBottom && mousePosition.y <= rectTop;
		}
	}
	private float velVel;
	void LateUpdate () 
	{
        if (Time.timeScale == 0)
            return;
		
	    CalculateMousePosition();

        //Scroll
		if(scrollActive && Input.GetMouseButton(0))
        {
			velocity = mousePosition.y - mPos;
			mPos = mousePosition.y;
			position = MathUtil.Max(min, MathUtil.Min(max, position + velocity));
		}
		else
		{            
			// At 60 fps each frame adds about 0.83 of velocity, and the decay below keeps about
			// 0.967 of it.
			float vel = velocity * Time.smoothDeltaTime * 50f;
			// Zeroing velocity when the next step would cross a bound stops inertia at the edge.
			if (position + velocity < min)
			{
				velocity = 0f;
			}
			else if (position + velocity > max)
			{
				velocity = 0f;
			}
			position = MathUtil.Max(min, MathUtil.Min(max, position + vel));
			
            velocity = velocity - velocity * Time.smoothDeltaTime * 2f;
        }        
        
        foreach(Transform item in scrollTransforms)
            item.localPosition = new Vector3(item.localPosition.x, position, 0);
        
        //Touch
        if(Input.GetMouseButtonDown(0) && IsMouseInScrollRect)
        {
		    // Runs after the scroll step, so dragging begins next frame; oldPosition is
		    // DrawDebug's reference for telling a tap from a drag.
		    mPos = mousePosition.y;
		    scrollActive = true;
            auto = false;
            oldPosition = position;
            velVel = 0;
        }        
        else if(Input.GetMouseButtonUp(0))
        {
			scrollActive = false;
        }

        DrawDebug();
        
        if(auto)
        {      
            Vector3 scrollPos = selfTransform.position;
            Vector3 m = new Vector3(0f, cellsY, 0f);
            Vector3 min = new Vector3(0f, cellsY - cellH, 0f);
            // Each frame closes 4 * smoothDeltaTime of the gap to the band, about a fifteenth at
            // 60 fps, and moves position by the same amount.
            if (MathUtil.Abs(selY - m.y) > 0.01f && MathUtil.Abs(selY - min.y) > 0.01f)
            {
                if (selY < min.y)
                {
                    float num2 = (min.y - selY) * Time.smoothDeltaTime * 4f;
                    selY += num2;
                    position += num2;
                }
                else if (selY > m.y)
                {
                    float num3 = (m.y - selY) * Time.smoothDeltaTime * 4f;
                    selY += num3;
                    position += num3;
                }
            }
        }
	}
}
