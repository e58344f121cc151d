/*
 * Spins a falling sheep bag visually without rotating its transform. Each frame the angle moves by
 * 600 degrees per second against the sign of horizontal velocity. The angle picks one of seven
 * freefall frames, and the rotation is then reset to identity. Frame indices are looked up in the
 * atlas once and shared by all instances.
 */
using UnityEngine;

public class Cmp_SheepBagVisual : Cmp_VisualBase
{
	#region members

	private static readonly string[] SPRITE_NAME = new string[] {
		"sheep_freefall_1",
		"sheep_freefall_2",
		"sheep_freefall_3",
		"sheep_freefall_4",
		"sheep_freefall_5",
		"sheep_freefall_6",
		"sheep_freefall_7",
	};

	/// <summary>
	/// Static, so only the first instance initialized does the atlas lookup. Every later instance
	/// reuses its indices.
	/// </summary>
	private static bool needToFindIndices = true;

	private static int[] spriteIx = new int[SPRITE_NAME.Length];

	private Rigidbody body;

	private exSprite sprite;

	private exAtlas spriteAtlas;

	private float angle;

	private float angleSpeed;

	#endregion

	#region methods

	private static void FindIndices(exAtlas atlas)
	{
		if (needToFindIndices == false)
		{
			return;
		}

		for (int i = 0; i < SPRITE_NAME.Length; ++i)
		{
			spriteIx[i] = atlas.GetIndexByName(SPRITE_NAME[i]);
		}

		needToFindIndices = false;
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);

		if (true == firstInit)
		{
			// selfTransform
			this.selfTransform = this.transform;

			sprite = GetComponent<exSprite>();
			spriteAtlas = this.sprite.atlas;

			// body
			body = this.playObject.rigidbody;

			FindIndices(spriteAtlas);
		}

		// The angle starts from the body's current rotation in degrees, so the first frame matches
		// how the bag was spawned.
		angle = Quaternion2DHelper.DegreesFromRotation(body.rotation);
		angleSpeed = body.velocity.x > 0.0f ? 600.0f : -600.0f;
	}

	/// <summary>
	/// Uses the same angle-to-frame table as the corpse visual. For example, 100 degrees falls in
	/// 60-112 and picks frame 6, while -30 wraps to 330 and picks frame 1.
	/// </summary>
	public void SetSpriteByAngle(float f)
	{
		int angle = (int)f % 360;

		if (angle < 0)
		{
			angle += 360;
		}

		if (angle < 60 || angle > 353)
		{
			sprite.SetSprite(spriteAtlas, spriteIx[0]);
		}
		else if (angle >= 60 && angle < 113)
		{
			sprite.SetSprite(spriteAtlas, spriteIx[6]);
		}
		else if (angle >= 113 && angle < 155)
		{
			sprite.SetSprite(spriteAtlas, spriteIx[5]);
		}
		else if (angle >= 155 && angle < 200)
		{
			sprite.SetSprite(spriteAtlas, spriteIx[4]);
		}
		else if (angle >= 200 && angle < 249)
		{
			sprite.SetSprite(spriteAtlas, spriteIx[3]);
		}
		else if (angle >= 249 && angle < 292)
		{
			sprite.SetSprite(spriteAtlas, spriteIx[2]);
		}
		else
		{
			sprite.SetSprite(spriteAtlas, spriteIx[1]);
		}
	}

	private void Update()
	{
		// Mathf.Sign returns 1 for zero, so a bag with no horizontal motion spins as if moving
		// right. At a 50 Hz frame rate each step is 12 degrees.
		angle -= Mathf.Sign(body.velocity.x) * 600.0f * Time.deltaTime;
		SetSpriteByAngle(angle);
		selfTransform.rotation = Quaternion.identity;
	}

	#endregion
}
