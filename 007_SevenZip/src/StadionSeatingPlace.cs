/*
 * Scrolls an endless stadium band of seat blocks, arches, columns and flags for the
 * IBackgroundLayer caller. Awake measures each seat block's extents, fills each block with a
 * pooled spectator scene and gives the arches random sprites. InitPos lines the groups up against
 * the camera. UpdateLayer then moves any element that has passed the threshold px to the far end
 * of its group, in the direction of travel. QualityEnabler flags decide which groups are moved and
 * decorated, and the pos field is shared scratch space for every move method.
 */
using System;
using UnityEngine;

public class StadionSeatingPlace : MonoBehaviour, IBackgroundLayer
{
	/// <summary>
	/// Sprite names the arches may take; the last name is repeated, so random picks favour it.
	/// </summary>
	private static readonly string[] ARCH = new string[]{	"arch_1","arch_2","arch_3","arch_4",
															"arch_5","arch_5","arch_5","arch_5",
															"arch_5","arch_5"};

	public static StadionSeatingPlace Instance { get; private set; }

	[SerializeField] private Transform[] seating;
	[SerializeField] private Transform[] arch;
	[SerializeField] private Transform[] column;
	[SerializeField] private Transform[] flag;

	/// <summary>
	/// Offset from a seat block's position to where its spectator scene is placed; it is set once
	/// from the first seat block's sprite.
	/// </summary>
	private float offset_x, offset_y;

	private exSprite[] spr;

	private int[] imgIx;
	/// <summary>
	/// Per seat block: total width, and the distances from its position to its left and right
	/// edges, used to butt blocks against one another.
	/// </summary>
	private float[] lengthSeating;
	private float[] leftSeating, rightSeating;
	/// <summary>
	/// Each length is half the spacing between the first two named elements of its group, the
	/// distance an element may travel past px before it is recycled.
	/// </summary>
	private float lengthArch;
	private float lengthColumn;
	private float lengthFlag;

	private Vector3 pos;

	private void Awake()
	{
		useGUILayout = false;

		Instance = this;

		StartInit();
	}

	public void SetColumnVisible(bool visible)
	{
		foreach (var f in flag)
		{
			// Columns and flags stay hidden whenever seating decoration is disabled, whatever
			// visible says.
			f.GetComponent<exSprite>().enabled = QualityEnabler.EnableSeatingDecoration && visible;
		}
		foreach (var c in column)
		{
			c.GetComponent<exSprite>().enabled = QualityEnabler.EnableSeatingDecoration && visible;
		}
	}

	public void SetArchVisible(bool visible)
	{
		foreach (var f in arch)
		{
			f.GetComponent<exSprite>().enabled = visible;
		}
	}

	public void InitPos(float cameraPosX)
	{
		// 999999 means that no minimum has been found yet; a group whose flag is off leaves the
		// value unchanged, but that group is then not moved either.
		var min_arch_x = 999999f;
		var min_seating_x = 999999f;

		if (QualityEnabler.EnableSeatingPlace)
		{
			for (var i = 0; i < arch.Length; i++)
			{
				if (min_arch_x > arch[i].position.x)
				{
					min_arch_x = arch[i].position.x;
				}
			}

			for (var i = 0; i < seating.Length; i++)
			{
				if (min_seating_x > seating[i].position.x)
				{
					min_seating_x = seating[i].position.x;
				}
			}
		}

		// Columns and flags share min_arch_x with the arches, so all three groups keep their
		// spacing relative to one another. With seating place off, the minimum comes from columns
		// and flags alone.
		if (QualityEnabler.EnableSeatingDecoration)
		{
			for (var i = 0; i < column.Length; i++)
			{
				if (min_arch_x > column[i].position.x)
				{
					min_arch_x = column[i].position.x;
				}
			}

			for (var i = 0; i < flag.Length; i++)
			{
				if (min_arch_x > flag[i].position.x)
				{
					min_arch_x = flag[i].position.x;
				}
			}
		}

		// Shifts each group so its leftmost element ends 10 units left of cameraPosX; for example,
		// a leftmost arch at x=3 with cameraPosX=0 gives a shift of -13, which puts it at -10.
		min_seating_x -= cameraPosX;
		min_arch_x -= cameraPosX;

		if (QualityEnabler.EnableSeatingPlace)
		{
			for (var i = 0; i < arch.Length; i++)
			{
				arch[i].Translate(-min_arch_x - 10f, 0f, 0f);
			}

			for (var i = 0; i < seating.Length; i++)
			{
				seating[i].Translate(-min_seating_x - 10f, 0f, 0f);
			}
		}

		if (QualityEnabler.EnableSeatingDecoration)
		{
			for (var i = 0; i < column.Length; i++)
			{
				column[i].Translate(-min_arch_x - 10f, 0f, 0f);
			}

			for (var i = 0; i < flag.Length; i++)
			{
				flag[i].Translate(-min_arch_x - 10f, 0f, 0f);
			}
		}
	}

	private void StartInit()
	{
		var mainT = transform;

		lengthSeating = new float[seating.Length];
		leftSeating = new float[seating.Length];
		rightSeating = new float[seating.Length];

		// Needs at least one seat block. Its sprite's scaled half width and half height set the
		// spectator offset; for example, width 100 at scale 0.02 gives offset_x = -1 + 0.5 = -0.5.
		var s = seating[0].GetComponent<exSprite>();
		offset_x = (-0.5f * s.width * s.scale.x) + 0.5f;
		offset_y = (-0.5f * s.height *s.scale.y);

		for (var i = 0; i < seating.Length; i++)
		{
			var currMax = float.MinValue;
			var currMin = float.MaxValue;
			// Scans every child sprite of the block for its outermost right and left edges, each
			// stored as the position plus or minus half the scaled width.
			foreach (var spr in seating[i].GetComponentsInChildren<exSprite>())
			{
				var posX = spr.transform.position.x;
				var half_width = spr.width * spr.scale.x * 0.5f;
				var max = posX + (spr.width * spr.scale.x);
				if (max > currMax)
				{
					currMax = posX + half_width;
				}
				
				var min = posX - (spr.width * spr.scale.x);
				if (min < currMin)
				{
					currMin = posX - half_width;
				}
			}

			// The block named seat_00 has its right edge pulled in by 0.85.
			if (seating[i].name == "seat_00")
			{
				currMax -= 0.85f;
			}

			// Extents are stored relative to the block's own position, so they stay valid after
			// the block moves.
			rightSeating[i] = currMax - seating[i].transform.position.x;
			leftSeating[i] = seating[i].transform.position.x - currMin;
			lengthSeating[i] = currMax - currMin;

			AddSpectator(seating[i]);
		}

		{
			spr = new exSprite[arch.Length];
					
			var atlas = arch[0].GetComponent<exSprite>().atlas;
			// Sprite names are resolved to atlas indices once, so recycling only has to pick an
			// index; the arches use the first arch's atlas.
			imgIx = new int[ARCH.Length];
			for (var i = 0; i < ARCH.Length; i++)
			{
				imgIx[i] = atlas.GetIndexByName(ARCH[i]);
			}

			for (var i = 0; i < arch.Length; i++)
			{
				spr[i] = arch[i].GetComponent<exSprite>();
				spr[i].SetSprite(atlas, imgIx[UnityEngine.Random.Range(0, ARCH.Length-1)]);
			}
		}

		// GameObject.Find needs objects with these exact names to exist in the scene.
		lengthArch = 0.5f * (GameObject.Find("arch_01").transform.position.x - GameObject.Find("arch_00").transform.position.x);
		lengthColumn = 0.5f * (GameObject.Find("column_01").transform.position.x - GameObject.Find("column_00").transform.position.x);
		lengthFlag = 0.5f * (GameObject.Find("flag_01").transform.position.x - GameObject.Find("flag_00").transform.position.x);
	}
	
	#region IBackgroundLayer implementation
	public void UpdateLayer(float dx, float px)
	{
		// The sign of dx picks the direction; a dx of zero moves nothing.
		if (dx > 0f)
		{
			if (QualityEnabler.EnableSeatingPlace)
			{
				MoveForwardSpectators(seating, px);
				MoveForward(arch, imgIx, lengthArch, px);
			}
			if (QualityEnabler.EnableSeatingDecoration)
			{
				MoveForward(column, lengthColumn, px, true);
				MoveForward(flag, lengthFlag, px);
			}
		}
		else if (dx < 0f)
		{
			if (QualityEnabler.EnableSeatingPlace)
			{
				MoveBackSpectators(seating, px);
				MoveBack(arch, imgIx, lengthArch, px);
			}
			if (QualityEnabler.EnableSeatingDecoration)
			{
				MoveBack(column, lengthColumn, px);
				MoveBack(flag, lengthFlag, px);
			}
		}
	}
	#endregion

	/// <summary>
	/// An element whose right bound (x plus length) is left of px gets a random sprite from index
	/// and is placed right of the rightmost bound. length is overwritten with the new sprite's half
	/// width, so later elements in the same pass use that value. Example: with length 2 and px 10,
	/// an element at 7 gives 9 &lt; 10, so it is recycled.
	/// </summary>
	private void MoveForward(Transform[] obj, int[] index, float length, float px)
	{
		for (var i = 0; i < obj.Length; i++)
		{
			pos = obj[i].position;
			if ((pos.x + length) < px)
			{
				var max = FindRight(obj, length);
				var ixRnd = index[UnityEngine.Random.Range(0, index.Length-1)];
				
				var sprite = obj[i].GetComponent<exSprite>();
				sprite.SetSprite(sprite.atlas, ixRnd);
				
				length = sprite.width * sprite.scale.x * 0.5f;
				
				pos.x = max + length;
			}
			
			obj[i].position = pos;
		}
	}

	/// <summary>
	/// Same recycling as above, but each sprite and the given length are kept.
	/// </summary>
	private void MoveForward(Transform[] obj, float length, float px, bool cn = false)
	{
		for (var i = 0; i < obj.Length; i++)
		{
			pos = obj[i].position;
			if ((pos.x + length) < px)
			{
				var max = FindRight(obj, length);
				pos.x = max + length;
			}
			
			obj[i].position = pos;
		}
	}

	/// <summary>
	/// A seat block whose right edge has passed px is placed after the block with the rightmost
	/// edge, so the edges touch. With that block at 20 and right extent 3, and a left extent of 2
	/// for the moved block, the moved block lands at 25. Its spectators are then replaced.
	/// </summary>
	private void MoveForwardSpectators(Transform[] obj, float px)
	{
		for (var i = 0; i < obj.Length; i++)
		{
			pos = obj[i].position;
			if ((pos.x + rightSeating[i]) < px)
			{
				var f = FindRightSeating();
				pos.x = seating[f].position.x + rightSeating[f] + leftSeating[i];
				
				AddSpectator(obj[i]);
			}
			
			obj[i].position = pos;
		}
	}

	/// <summary>
	/// Mirror of MoveForward for leftward travel: an element whose left bound is right of px goes
	/// left of the leftmost bound.
	/// </summary>
	private void MoveBack(Transform[] obj, int[] index, float length, float px)
	{
		for (var i = 0; i < obj.Length; i++)
		{
			pos = obj[i].position;
			if ((pos.x - length) > px)
			{
				var min = FindLeft(obj, length);
				var ixRnd = index[UnityEngine.Random.Range(0, index.Length-1)];
				
				var sprite = obj[i].GetComponent<exSprite>();
				sprite.SetSprite(sprite.atlas, ixRnd);
				
				length = sprite.width * sprite.scale.x * 0.5f;
				
				pos.x = min - length;
			}
			
			obj[i].position = pos;
		}
	}

	private void MoveBack(Transform[] obj, float length, float px)
	{
		for (var i = 0; i < obj.Length; i++)
		{
			pos = obj[i].position;
			if ((pos.x - length) > px)
			{
				var min = FindLeft(obj, length);
				pos.x = min - length;
			}
			
			obj[i].position = pos;
		}
	}

	/// <summary>
	/// Mirror of MoveForwardSpectators: the block is placed so its right edge touches the leftmost
	/// block's left edge.
	/// </summary>
	private void MoveBackSpectators(Transform[] obj, float px)
	{
		for (var i = 0; i < obj.Length; i++)
		{
			pos = obj[i].position;
			if ((pos.x - leftSeating[i]) > px)
			{
				var f = FindLeftSeating();
				pos.x = seating[f].position.x - leftSeating[f] - rightSeating[i];
				
				AddSpectator(obj[i]);
			}
			
			obj[i].position = pos;
		}
	}
	
	/// <summary>
	/// Returns the largest x plus length over all elements; obj must be non-empty.
	/// </summary>
	private float FindRight(Transform[] obj, float length)
	{
		var max = obj[0].position.x + length;
		for (var i = 1; i < obj.Length; i++)
		{
			var curr = obj[i].position.x + length;
			if (max < curr) max = curr;
		}
		return max;
	}

	private float FindRight(Transform[] obj, float[] length)
	{
		var max = obj[0].position.x + length[0];
		for (var i = 1; i < obj.Length; i++)
		{
			var curr = obj[i].position.x + length[i];
			if (max < curr) max = curr;
		}
		return max;
	}
	
	private float FindLeft(Transform[] obj, float[] length)
	{
		var min = obj[0].position.x - length[0];
		for (var i = 1; i < obj.Length; i++)
		{
			var curr = obj[i].position.x - length[i];
			if (min > curr) min = curr;
		}
		return min;
	}
	
	private float FindLeft(Transform[] obj, float length)
	{
		var min = obj[0].position.x - length;
		for (var i = 1; i < obj.Length; i++)
		{
			var curr = obj[i].position.x - length;
			if (min > curr) min = curr;
		}
		return min;
	}
	
	/// <summary>
	/// Returns the index of the seat block with the rightmost right edge; on a tie the lower index
	/// wins.
	/// </summary>
	private int FindRightSeating()
	{
		var max = seating[0].position.x + rightSeating[0];
		var f = 0;
		for (var i = 1; i < seating.Length; i++)
		{
			var curr = seating[i].position.x + rightSeating[i];
			if (curr > max)
			{
				max = curr;
				f = i;
			}
		}
		return f;
	}
	
	private int FindLeftSeating()
	{
		var min = seating[0].position.x - leftSeating[0];
		var f = 0;
		for (var i = 1; i < seating.Length; i++)
		{
			var curr = seating[i].position.x - leftSeating[i];
			if (curr < min)
			{
				min = curr;
				f = i;
			}
		}
				
		return f;
	}

	/// <summary>
	/// Does nothing when seating objects are disabled. Otherwise any scene already under the block
	/// goes back to SpectatorManager before a fresh one is taken, parented to the block and placed
	/// at the offset, keeping its own z.
	/// </summary>
	private void AddSpectator(Transform seatPlace)
	{
		if (!QualityEnabler.EnableSeatingObjects) return;
		var spectatroScene = seatPlace.GetComponentInChildren<SpectatorScene>();
		if (spectatroScene != null)
		{
			SpectatorManager.GetInstance().ReturnSpectatorScene(spectatroScene);
		}
		spectatroScene = SpectatorManager.GetInstance().GetSpectatorScene();
		spectatroScene.transform.parent = seatPlace;
		var posS = (Vector2)seatPlace.position;
		spectatroScene.transform.position = new Vector3(posS.x + offset_x, posS.y + offset_y, spectatroScene.transform.position.z);
	}
}
