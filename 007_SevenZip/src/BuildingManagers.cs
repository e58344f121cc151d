using UnityEngine;

/// <summary>
/// The row of buildings behind the stadium: its buildings (the children of its object) go round as the camera moves,
/// fall in the quake Hermes brings (ThrowDown) and stand up again for a new run (ShowUp) or when they come round.
/// </summary>
public class BuildingManagers : MonoBehaviour, IBackgroundLayer
{
	private static BuildingManagers instance;
	public static BuildingManagers Instance { get { return instance; } }

	/// <summary>How deep a fallen building sinks.</summary>
	[SerializeField]
	private float fallDepth = 10f;

	private Transform[] buildings;
	private float[] standY;
	/// <summary>The length of the row, by which a building that leaves it at one end comes in at the other.</summary>
	private float period;

	private void Awake()
	{
		instance = this;

		Transform self = transform;
		int count = self.childCount;
		buildings = new Transform[count];
		standY = new float[count];
		float minX = float.MaxValue, maxX = float.MinValue;
		for (int i = 0; i < count; i++)
		{
			buildings[i] = self.GetChild(i);
			Vector3 pos = buildings[i].localPosition;
			standY[i] = pos.y;
			minX = Mathf.Min(minX, pos.x);
			maxX = Mathf.Max(maxX, pos.x);
		}
		// The row's gap follows the buildings' own spacing: four buildings 10 apart make a row 40 long.
		period = count > 1 ? (maxX - minX) * count / (count - 1) : 0f;
	}

	/// <summary>
	/// Buildings left behind px (the camera moving by dx) come round to the other end of the row, standing.
	/// </summary>
	public void UpdateLayer(float dx, float px)
	{
		if (period <= 0f)
			return;

		for (int i = 0; i < buildings.Length; i++)
		{
			Vector3 pos = buildings[i].position;
			if (dx > 0f && pos.x < px)
				pos.x += period;
			else if (dx < 0f && pos.x > px)
				pos.x -= period;
			else
				continue;
			buildings[i].position = pos;
			Stand(i);
		}
	}

	public void ThrowDown()
	{
		for (int i = 0; i < buildings.Length; i++)
		{
			Vector3 pos = buildings[i].localPosition;
			pos.y = standY[i] - fallDepth;
			buildings[i].localPosition = pos;
		}
	}

	public void ShowUp()
	{
		for (int i = 0; i < buildings.Length; i++)
			Stand(i);
	}

	private void Stand(int i)
	{
		Vector3 pos = buildings[i].localPosition;
		pos.y = standY[i];
		buildings[i].localPosition = pos;
	}
}
