/*
 * Scrolls an endless row of tagged tree sprites for the IBackgroundLayer caller. Awake resolves
 * the txTree names to atlas indices, takes the gaps between neighbouring trees as each tree's
 * length, and recycles any tree already left of the camera view. UpdateLayer then recycles trees
 * that pass px, giving each a random sprite, size and gap. All movement is skipped while
 * QualityEnabler.EnableTrees is off.
 */
using System;
using UnityEngine;

public class StadionTrees : MonoBehaviour, IBackgroundLayer
{
	/// <summary>
	/// This field is public and serialized, so values set on the component replace this default
	/// list.
	/// </summary>
	public string[] txTree = new string[]{	"trees_0000_Layer-1",
											"trees_0001_Layer-2",
											"trees_0002_Layer-3",
											"trees_0003_Layer-4",
											"trees_0004_Layer-5",
											"trees_0005_Layer-0"};
	private const float LENGTH = 4f;

	private int[] txIndexTree;
	private Transform[] tree;
	private float[] lengthTree;

	private Vector3 pos;

	private float scale = 0.02f;

	private void Awake()
	{
		useGUILayout = false;

		tree = StadionBackground.GetChildrenWithTag(transform, "StadionTree");

		var atlas = tree[0].GetComponent<exSprite>().atlas;
		var n = txTree.Length;
		txIndexTree = new int[n];
		for (var i = 0; i < n; i++)
		{
			txIndexTree[i] = atlas.GetIndexByName(txTree[i]);
		}

		n = tree.Length;
		lengthTree = new float[n];
		var prev = (Transform)null;
		var mT = transform;
		for (var i = 0; i < n; i++)
		{
			var curr = tree[i];
			// lengthTree[i] is the previous tree's x minus this tree's x; tree 0 has no
			// predecessor, so it copies the last gap.
			if (i > 0) lengthTree[i] = prev.position.x - curr.position.x;
			prev = curr;
		}

		lengthTree[0] = lengthTree[n-1];

		// left is the camera x minus 1.8 times the orthographic size; trees whose bound lies left
		// of it are recycled once at startup.
		var width = 1.8f * Camera.mainCamera.orthographicSize;
		var cameraX = Camera.mainCamera.transform.position.x;
		var left = cameraX-width;

		MoveForward(tree, txIndexTree, lengthTree, left);
	}

	#region IBackgroundLayer implementation

	/// <summary>
	/// Shifts all trees so the leftmost one ends 10 units left of cameraPosX.
	/// </summary>
	public void InitPos(float cameraPosX)
	{
		var min_x = 999999f;
		
		for (var i = 0; i < tree.Length; i++)
		{
			if (min_x > tree[i].position.x)
			{
				min_x = tree[i].position.x;
			}
		}
		
		min_x -= cameraPosX;

		for (var i = 0; i < tree.Length; i++)
		{
			tree[i].Translate(-min_x - 10f, 0f, 0f);
		}
	}

	public void UpdateLayer(float dx, float px)
	{
		if (!QualityEnabler.EnableTrees) return;

		if (dx > 0f)
		{
			MoveForward(tree, txIndexTree, lengthTree, px);
		}
		else if (dx < 0f)
		{
			MoveBack(tree, txIndexTree, lengthTree, px);
		}
	}
	#endregion

	private void MoveForward(Transform[] obj, int[] index, float[] length, float px)
	{
		if (!QualityEnabler.EnableTrees) return;

		for (var i = 0; i < obj.Length; i++)
		{
			pos = obj[i].position;
			if ((pos.x + length[i]) < px)
			{
				var max = FindRight(obj, length);

				// The int overload of Random.Range excludes its upper bound, so any index in the
				// array can be chosen.
				var ix = UnityEngine.Random.Range(0, index.Length);

				var sprite = obj[i].GetComponent<exSprite>();
				sprite.SetSprite(sprite.atlas, index[ix]);

				var scale = this.scale * (0.9f + (0.2f * UnityEngine.Random.value));
				sprite.scale = new Vector2(scale, scale);

				// The new length is the sprite's scaled half width plus a random gap of 0.8 to
				// 4.8; for example, width 200 at scale 0.02 with a random value of 0.5 gives 2 +
				// 2.8 = 4.8.
				length[i] = sprite.width*sprite.scale.x*0.5f + (4f * (UnityEngine.Random.value+0.2f));

				pos.x = max + length[i];
			}

			obj[i].localPosition = pos;
		}
	}

	private void MoveBack(Transform[] obj, int[] index, float[] length, float px)
	{
		if (!QualityEnabler.EnableTrees) return;

		for (var i = 0; i < obj.Length; i++)
		{
			pos = obj[i].position;
			if ((pos.x - length[i]) > px)
			{
				var min = FindLeft(obj, length);
				
				var ix = UnityEngine.Random.Range(0, index.Length);
				
				var sprite = obj[i].GetComponent<exSprite>();
				sprite.SetSprite(sprite.atlas, index[ix]);
				
				var scale = this.scale * (0.9f + (0.2f * UnityEngine.Random.value));
				sprite.scale = new Vector2(scale, scale);

				// Backward gaps run from 0.4 to 4.4, slightly shorter than forward ones.
				length[i] = sprite.width*sprite.scale.x*0.5f + (4f * (UnityEngine.Random.value+0.1f));
				
				pos.x = min - length[i];
			}

			obj[i].localPosition = pos;
		}
	}

	/// <summary>
	/// Returns the rightmost bound over all trees, each tree's x plus its own length; the array
	/// must be non-empty.
	/// </summary>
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
}
