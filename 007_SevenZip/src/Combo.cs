/*
 * Pooled play object that positions the combo display and forwards combo and coin counts to its
 * Cmp_ComboVisual. Initialize(true) caches the transform, so it must run before Play.
 */
using UnityEngine;

public class Combo : PlayObject
{
	[SerializeField]
	private Cmp_ComboVisual comboVisual;

	private const float Y = 3f;

    private const string SOUNDS_COMBO_END = "Objects/Coin/TakeSuper";

    private Transform selfTransform;

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			selfTransform = base.transform;
			// Passing true includes inactive children, so every child, hidden ones too, ends up on
			// this object's layer.
			Transform[] transfomrs = base.GetComponentsInChildren<Transform>(true);
			int layer = base.gameObject.layer;
			for (int i = 0, imax = transfomrs.Length; i < imax; i++)
			{
				transfomrs[i].gameObject.layer = layer;
			}
			selfTransform.localScale = new Vector3(1.001f, 1.001f, 1f);
		}
	}

	public override void Play()
	{
		selfTransform.localPosition = new Vector3(0f, 3f, 20f);
	}

	public void UpdateComboNumber(int a)
	{
		// The value is forwarded unchanged; the visual itself shows a + 1.
		comboVisual.UpdateComboNumber(a);
        PlaySound(a);
	}

	public void UpdateCointNumber(int a)
	{
		comboVisual.UpdateCoinNumber(a);
	}

    void PlaySound(int a)
    {
    }

	/// <summary>
	/// Returns the fixed key name for this play object type.
	/// </summary>
	public override string GetKeyName()
	{
		return "_effects/Combo";
	}
}
