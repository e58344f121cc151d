/*
 * Shows and hides level hint graphics by switching sprite components on and off rather than
 * activating objects. The component registers itself as the static instance in Awake, and callers
 * pass an array of LevelPackHints values to Show. Show first calls Hide, which disables every
 * exSprite under this object. It then maps each value to one of the serialized objects and enables
 * the sprites under each mapped object. Values with no mapped object are skipped, so hints from an
 * earlier call never stay visible beside the new set.
 */
using System.Collections.Generic;
using UnityEngine;

public class Hints : MonoBehaviour
{
	[SerializeField]
	private GameObject RunnerDeath;

	[SerializeField]
	private GameObject RunnerJump;

	[SerializeField]
	private GameObject BarrierDeath;

	[SerializeField]
	private GameObject BarrierJump;

	[SerializeField]
	private GameObject BarrierLevitation;

	[SerializeField]
	private GameObject SheepDeath;

	[SerializeField]
	private GameObject SheepDust;

	[SerializeField]
	private GameObject SheepRide;

	[SerializeField]
	private GameObject PowerlifterDeath;

	[SerializeField]
	private GameObject PowerlifterJump;

	[SerializeField]
	private GameObject PullersDeath;

	[SerializeField]
	private GameObject PullersJumpCenter;

	[SerializeField]
	private GameObject PullersJumpSide;

	[SerializeField]
	private GameObject PullersMegacoin;

	[SerializeField]
	private GameObject CowthrowerDeath;

	[SerializeField]
	private GameObject CowthrowerJump;

	[SerializeField]
	private GameObject CowthrowerFly;

	/// <summary>
	/// Awake sets this with no check for an existing value, so the most recently awakened Hints
	/// becomes the instance.
	/// </summary>
	private static Hints instance;

	public static Hints Instance
	{
		get
		{
			return Hints.instance;
		}
	}

	private void Awake()
	{
		Hints.instance = this;
	}

	/// <summary>
	/// Hiding runs before the null and empty checks, so a null or empty array still clears every
	/// hint. Repeated values do no harm: the same object is looked up twice and its sprites are
	/// enabled twice.
	/// </summary>
	public void Show(LevelPackHints[] hints)
	{
		this.Hide();
		if (hints == null)
		{
			return;
		}
		if (hints.Length == 0)
		{
			return;
		}
		List<GameObject> list = new List<GameObject>();
		LevelPackHints[] array = hints;
		for (int i = 0; i < array.Length; i++)
		{
			LevelPackHints hint = array[i];
			list.Add(this.Hint(hint));
		}
		foreach (GameObject current in list)
		{
			// Null comes from Hint for a value with no case, or from a serialized field left
			// unassigned.
			if (current != null)
			{
				exSprite[] componentsInChildren = current.transform.GetComponentsInChildren<exSprite>();
				for (int j = 0; j < componentsInChildren.Length; j++)
				{
					exSprite exSprite = componentsInChildren[j];
					exSprite.enabled = true;
				}
			}
		}
	}

	public void Hide()
	{
		exSprite[] componentsInChildren = base.GetComponentsInChildren<exSprite>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			exSprite exSprite = componentsInChildren[i];
			exSprite.enabled = false;
		}
	}

	/// <summary>
	/// Maps each hint value to the serialized object with the matching name; any other value
	/// returns null.
	/// </summary>
	private GameObject Hint(LevelPackHints hint)
	{
		switch (hint)
		{
		case LevelPackHints.RunnerDeath:
			return this.RunnerDeath;
		case LevelPackHints.RunnerJump:
			return this.RunnerJump;
		case LevelPackHints.BarrierDeath:
			return this.BarrierDeath;
		case LevelPackHints.BarrierJump:
			return this.BarrierJump;
		case LevelPackHints.BarrierLevitation:
			return this.BarrierLevitation;
		case LevelPackHints.SheepDeath:
			return this.SheepDeath;
		case LevelPackHints.SheepDust:
			return this.SheepDust;
		case LevelPackHints.SheepRide:
			return this.SheepRide;
		case LevelPackHints.PowerlifterDeath:
			return this.PowerlifterDeath;
		case LevelPackHints.PowerlifterJump:
			return this.PowerlifterJump;
		case LevelPackHints.PullersDeath:
			return this.PullersDeath;
		case LevelPackHints.PullersJumpCenter:
			return this.PullersJumpCenter;
		case LevelPackHints.PullersJumpSide:
			return this.PullersJumpSide;
		case LevelPackHints.PullersMegacoin:
			return this.PullersMegacoin;
		case LevelPackHints.CowthrowerDeath:
			return this.CowthrowerDeath;
		case LevelPackHints.CowthrowerJump:
			return this.CowthrowerJump;
		case LevelPackHints.CowthrowerFly:
			return this.CowthrowerFly;
		default:
			return null;
		}
	}
}
