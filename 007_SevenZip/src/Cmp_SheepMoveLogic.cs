using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Moves a sheep. A plain sheep trots along the track at its own pace. A smart sheep is one the hero
/// jumped off: it runs with him, catching up with him, and jumps off whatever it tramples, so he
/// can mount it again; while one runs, the hero still counts as a sheep rider.
/// </summary>
public class Cmp_SheepMoveLogic : ComponentBase
{
	public const float JUMP_SPEED = 18.0f;
	private const float RUN_SPEED = 4.0f;
	/// <summary>
	/// A smart sheep closes this part of its distance to the hero each second.
	/// </summary>
	private const float CATCH_UP = 0.5f;

	private static readonly List<Cmp_SheepMoveLogic> smartSheeps = new List<Cmp_SheepMoveLogic>();

	private Sheep sheep;
	private Transform selfTransform;

	public float fakeSpeed;
	private bool smart;

	/// <summary>
	/// True while a smart sheep runs with the hero.
	/// </summary>
	public static bool NeedAddCoin
	{
		get { return smartSheeps.Count > 0; }
	}

	public static bool IsSheepIsSmart(Sheep sheep)
	{
		return sheep != null && sheep.Logic != null && sheep.Logic.smart;
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			sheep = playObject as Sheep;
			selfTransform = sheep.PlayTransform;
		}

		fakeSpeed = RUN_SPEED;
	}

	public void EnableSmart()
	{
		smart = true;
		if (!smartSheeps.Contains(this))
		{
			smartSheeps.Add(this);
		}
	}

	public void DisableSmart()
	{
		smart = false;
		smartSheeps.Remove(this);
	}

	/// <summary>
	/// The speed that keeps a sheep at this place with the hero: his speed, plus what closes the
	/// distance to him.
	/// </summary>
	public float ComputeTargetSpeed(Vector3 position)
	{
		PlayObject player = GameInfo.GetInstance().Player;
		float speed = PlayerVelocityInfo.Instance.GetVelocity();
		if (player != null)
		{
			speed += (player.PlayTransform.position.x - position.x) * CATCH_UP;
		}
		return Mathf.Max(0f, speed);
	}

	/// <summary>
	/// Bounces off what the sheep ran into.
	/// </summary>
	public void DoJump()
	{
		sheep.Jump(JUMP_SPEED);
	}

	private void LateUpdate()
	{
		if (Time.deltaTime <= 0f)
		{
			return;
		}

		float target = smart ? ComputeTargetSpeed(selfTransform.position) : RUN_SPEED;
		// Eases toward the target, a quarter of the gap per second for a plain sheep and faster for
		// a smart one, which has to keep up.
		fakeSpeed += (target - fakeSpeed) * Time.deltaTime * (smart ? 4f : 0.25f);
		sheep.Run(fakeSpeed);
	}
}
