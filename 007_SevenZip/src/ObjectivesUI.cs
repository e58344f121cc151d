using UnityEngine;

/// <summary>
/// The mission slots shown during a run. Flash makes a slot swell and settle back once, when its
/// mission moves on.
/// </summary>
public class ObjectivesUI : MonoBehaviour
{
	private static ObjectivesUI instance;

	[SerializeField]
	private Transform[] slots;

	[SerializeField]
	private float flashTime = 0.3f;

	[SerializeField]
	private float flashScale = 1.3f;

	private float[] flashLeft;

	private Vector3[] normalScales;

	public static ObjectivesUI Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// A flash already running starts over.
	/// </summary>
	public void Flash(int slotId)
	{
		flashLeft[slotId] = flashTime;
	}

	private void Awake()
	{
		instance = this;
		flashLeft = new float[slots.Length];
		normalScales = new Vector3[slots.Length];
		for (int i = 0; i < slots.Length; i++)
		{
			normalScales[i] = slots[i].localScale;
		}
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	private void Update()
	{
		for (int i = 0; i < slots.Length; i++)
		{
			if (flashLeft[i] <= 0f)
			{
				continue;
			}
			flashLeft[i] -= Time.deltaTime;
			if (flashLeft[i] <= 0f)
			{
				slots[i].localScale = normalScales[i];
				continue;
			}
			float t = 1f - flashLeft[i] / flashTime;
			slots[i].localScale = normalScales[i] * (1f + (flashScale - 1f) * Mathf.Sin(t * Mathf.PI));
		}
	}
}
