/*
 * Scrolls the foreground sand tiles tagged StadionSand as an endless strip and can swap them to a
 * pit texture. StadionBackground calls InitPos and UpdateLayer, and StadionManager calls
 * ForceSetPit. Tiles wrap with no overlap, because FindRight and FindLeft return the exact outer
 * edge. Awake must come before every other call.
 */
using UnityEngine;

public class StadionForwardRoad : MonoBehaviour, IBackgroundLayer
{
	public string pitTexture = "cracked_ground_1";
	public string[] txSand = { "ground_1" };

	private int[] txIndexSand;

	private Transform[] sand;

	private float[] lengthSand, lengthStoneA, lengthStoneB, lengthStoneC;

	private Vector3 pos;

	public static StadionForwardRoad Instance { get; private set; }
	public bool Pit { get; private set; }

	#region Monobehaviour

	private void Awake()
	{
		Instance = this;
		Pit = false;
		useGUILayout = false;
		sand = StadionBackground.GetChildrenWithTag(transform, "StadionSand");

		// The atlas comes from the first exSprite among the children, while SetPit reads it from
		// the first sand tile.
		var atlas = GetComponentInChildren<exSprite>().atlas;
		int l = txSand.Length;
		txIndexSand = new int[l];
		for (int i = 0; i < l; i++)
			txIndexSand[i] = atlas.GetIndexByName(txSand[i]);

		l = sand.Length;
		lengthSand = new float[l];
		for (int i = 0; i < l; i++)
		{
			var tmp = sand[i].GetComponent<exSprite>();
			// Half of the scaled width, so position.x plus or minus this value gives a tile's
			// edges.
			lengthSand[i] = tmp.width * tmp.scale.x * 0.5f;
		}
	}

	public void InitPos(float cameraPosX)
	{
		float minX = 999999;
		for (int i = 0; i < sand.Length; i++)
			if (minX > sand[i].position.x)
				minX = sand[i].position.x;
		// For example, tiles at 30, 40 and 50 with cameraPosX 0 all move by -40, which puts the
		// leftmost at -10.
		minX -= cameraPosX;
		for (int i = 0; i < sand.Length; i++)
			sand[i].Translate(-minX - 10, 0, 0);
	}
	
	public void UpdateLayer(float dx, float px)
	{
		// With dx 0, no tile is recycled.
		if (dx > 0)
			MoveForward(sand, txIndexSand, lengthSand, px);
		else if (dx < 0)
			MoveBack(sand, txIndexSand, lengthSand, px);
	}

	public void SetPit(bool pit)
	{
		Pit = pit;
		var atlas = sand[0].GetComponent<exSprite>().atlas;
		txIndexSand[0] = atlas.GetIndexByName(pit ? pitTexture : txSand[0]);
	}

	public void ForceSetPit(bool pit)
	{
		Pit = pit;
		var atlas = sand[0].GetComponent<exSprite>().atlas;
		txIndexSand[0] = atlas.GetIndexByName(pit ? pitTexture : txSand[0]);

		// Forcing update mesh
		foreach (var item in sand)
		{
			var sprite = item.GetComponent<exSprite>();
			// Every tile gets the same texture, the one stored at index 0.
			sprite.SetSprite(sprite.atlas, txIndexSand[0]);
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
			// A tile is recycled only once its right edge is behind px, for example x 5 with
			// half-width 2 and px 8.
			if (pos.x + length[i] < px)
			{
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
				// When moving left, the tile is placed so its right edge meets the leftmost edge
				// of the row.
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

		return max;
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

		return min;
	}
	#endregion
}
