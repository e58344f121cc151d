/*
 * Keeps a row of road tiles tagged StadionBackRoad scrolling without end. The owner passes the
 * camera's movement and a trailing edge, and any tile that falls fully past that edge is moved to
 * the far end of the row. It can also switch the tiles to a pit texture. Awake builds the tile,
 * index and half-width arrays, so it must run before any other call.
 */
using UnityEngine;

public class StadionBackRoad : MonoBehaviour, IBackgroundLayer
{
	public string pitTexture = "cracked_ground_2";
	public string[] txRoad = { "ground_2" };

	private int[] txIndexRoad;
	private Transform[] road;
	private float[] lengthRoad;
	private Vector3 pos;

	public static StadionBackRoad Instance { get; private set; }
	public bool Pit { get; private set; }

	#region Monobehaviour

	private void Awake()
	{
		useGUILayout = false;
		road = StadionBackground.GetChildrenWithTag(transform, "StadionBackRoad");

		// The first tile's atlas serves every name lookup, so at least one tagged child is
		// required.
		var atlas = road[0].GetComponent<exSprite>().atlas;
		int l = txRoad.Length;
		txIndexRoad = new int[l];
		for (int i = 0; i < l; i++)
			txIndexRoad[i] = atlas.GetIndexByName(txRoad[i]);

		l = road.Length;
		lengthRoad = new float[l];
		for (int i = 0; i < l; i++)
		{
			var tmp = road[i].GetComponent<exSprite>();
			// Half of the scaled sprite width: position.x plus or minus this value gives a tile's
			// edges.
			lengthRoad[i] = tmp.width * tmp.scale.x * 0.5f;
		}

		Instance = this;
	}

	public void InitPos(float cameraPosX)
	{
		float minX = 999999;
		for (int i = 0; i < road.Length; i++)
			if (minX > road[i].position.x)
				minX = road[i].position.x;
		// Every tile is shifted by the same amount so the leftmost ends at cameraPosX minus 10.
		// For example, minX 5 and cameraPosX 20 give a shift of 5 and a leftmost x of 10.
		minX -= cameraPosX;
		for (int i = 0; i < road.Length; i++)
			road[i].Translate(-minX - 10, 0, 0);
	}
	
	public void UpdateLayer(float dx, float px)
	{
		if (dx > 0)
			MoveForward(road, txIndexRoad, lengthRoad, px);
		else if (dx < 0)
			MoveBack(road, txIndexRoad, lengthRoad, px);
	}

	public void SetPit(bool pit)
	{
		Pit = pit;
		var atlas = road[0].GetComponent<exSprite>().atlas;
		// Only the stored pit state and index change here, while ForceSetPit also pushes the index
		// into every tile's mesh.
		txIndexRoad[0] = atlas.GetIndexByName(pit ? pitTexture : txRoad[0]);
	}

	public void ForceSetPit(bool pit)
	{
		Pit = pit;
		var atlas = road[0].GetComponent<exSprite>().atlas;
		txIndexRoad[0] = atlas.GetIndexByName(pit ? pitTexture : txRoad[0]);

		// Forcing update mesh
		foreach (var item in road)
		{
			var sprite = item.GetComponent<exSprite>();
			sprite.SetSprite(sprite.atlas, txIndexRoad[0]);
			sprite.ForceUpdateMesh(item.GetComponent<MeshFilter>().sharedMesh);
		}
	}
	#endregion
	#region Move
	private void MoveForward(Transform[] obj, int[] index, float[] length, float px)
	{
		for (int i = 0; i < obj.Length; i++)
		{
			pos = obj[i].position;
			if (pos.x + length[i] < px)
			{
				// FindRight is recomputed for each tile, so several tiles recycled in one pass
				// line up one after another.
				float right = FindRight(obj, length);
				pos.x = right + length[i];
			}
			obj[i].position = pos;
		}
	}

	private void MoveBack(Transform[] obj, int[] index, float[] length, float px)
	{
		for (int i = 0; i < obj.Length; i++)
		{
			pos = obj[i].position;
			if (pos.x - length[i] > px)
			{
				float left = FindLeft(obj, length);
				pos.x = left - length[i];
			}
			obj[i].position = pos;
		}
	}

	private float FindRight(Transform[] obj, float[] length)
	{
		float max = obj[0].position.x + length[0];
		for (int i = 1; i < obj.Length; i++)
		{
			float tmp = obj[i].position.x + length[i];
			if (max < tmp)
				max = tmp;
		}
		// Pulls the returned edge back by 0.02, so a recycled tile overlaps its neighbour
		// slightly.
		return max - 0.02f;
	}

	// Find leftmost objects
	private float FindLeft(Transform[] obj, float[] length)
	{
		float min = obj[0].position.x - length[0];
		for (int i = 1; i < obj.Length; i++)
		{
			float tmp = obj[i].position.x - length[i];
			if (min > tmp)
				min = tmp;
		}
		return min + 0.02f;
	}
	#endregion
}
