/*
 * Draws a tumbling sheep corpse and a dust overlay sprite parented under it, as a listener of the
 * SheepCorpse play object. Corpse events set state: Die marks it dead, LandGround reveals the dust
 * and spawns a splash, and StayOnGround builds up dust opacity. Each Update advances a spin angle
 * whose direction follows the sign of horizontal velocity, and picks one of seven freefall frames
 * from that angle. Once dead, it waits for the spin to reach an upright window, then shows the
 * dead frame, stops the parent body and moves the object to the "Casper" layer. Sprite indices are
 * looked up once and shared by every instance.
 */
using UnityEngine;

public class Cmp_CorpseSheepVisual : Cmp_VisualBase, ISheepCorpse
{
	#region constants

	private const float DUST_TIME = 0.75f;
	/// <summary>
	/// Reciprocal used to turn dustTime in [0, DUST_TIME] into alpha 0..1. For example, 0.375 s on
	/// the ground gives alpha 0.5.
	/// </summary>
	private const float DIV_DUST_TIME = 1.0f / DUST_TIME;
	private const int Z_NUM_MAX = 20;
	private const float Z_DELTA = 0.05f;
	private const float DEAD_MAX_SPEED = 6.0f;
	/// <summary>
	/// Degrees per second added to or subtracted from deadAngle in Update. At 60 fps this is 10
	/// degrees per frame.
	/// </summary>
	public const float DEAD_ANGULAR_VELOCITY = 600.0f;

	/// <summary>
	/// Entries 0-6 are freefall frames chosen by angle and entry 7 is the final dead frame.
	/// DUST_SPRITE_NAME must stay parallel to this array and have the same length, because
	/// ClassInit fills both index arrays in one loop over this array's length.
	/// </summary>
	private static readonly string[] SPRITE_NAME = new string[] {
		"sheep_freefall_1",
		"sheep_freefall_2",
		"sheep_freefall_3",
		"sheep_freefall_4",
		"sheep_freefall_5",
		"sheep_freefall_6",
		"sheep_freefall_7",
		"sheep_dead",
    };

    private static readonly string[] DUST_SPRITE_NAME = new string[] {
		"sheep_freefall_dust_1",
		"sheep_freefall_dust_2",
		"sheep_freefall_dust_3",
		"sheep_freefall_dust_4",
		"sheep_freefall_dust_5",
		"sheep_freefall_dust_6",
		"sheep_freefall_dust_7",
		"sheep_dead_dust",
    };

	#endregion

	#region members

    /// <summary>
    /// Shared by all instances and filled once by ClassInit, from the atlas of whichever instance
    /// initializes first.
    /// </summary>
    private static readonly int[] spriteIx = new int[SPRITE_NAME.Length];
    private static readonly int[] spriteDustIx = new int[DUST_SPRITE_NAME.Length];

	/// <summary>
	/// Class initialized
	/// </summary>
	private static bool classInit = false;
	/// <summary>
	/// Runs the atlas lookup only on its first call. Later calls return at once, so all instances
	/// use the indices from the first atlas seen.
	/// </summary>
	private static void ClassInit(exAtlas atlas)
	{
		if (true == classInit)
			return;

		classInit = true;

		for (int i = 0; i < SPRITE_NAME.Length; i++)
		{
			spriteIx[i] = atlas.GetIndexByName(SPRITE_NAME[i]);
			spriteDustIx[i] = atlas.GetIndexByName(DUST_SPRITE_NAME[i]);
		}
	}

    private bool dead = false;
    private bool end = false;

    private float deadAngle = 0.0f;

    private bool dirRot = false;

    private Rigidbody body;
    private Rigidbody parentBody;

    private exSprite sprite;
    private exAtlas atlas;

    private exSprite spriteDust;

    private Color dustColor;
    private float dustTime = 0.0f;

    private float deadTime = 0.0f;

    private int layerCasper;

	private float timeToSmoke = 0.1f;

	#endregion

	#region methods

	/// <summary>
	/// Builds the dust sprite on a new GameObject with the same scale and first dust frame as the
	/// body. Its z is shifted by 0.0001 so it does not share the body's depth. It is parented under
	/// selfTransform so it moves with the corpse.
	/// </summary>
	private void InitDustSheep()
	{
		var l_spriteDust = new GameObject().AddComponent<exSprite>();
		var dust = l_spriteDust.transform;
		var renderer = dust.renderer;

		Vector3 pos = selfTransform.position;
		pos.z -= 0.0001f;
		dust.position = pos;

		l_spriteDust.scale = sprite.scale;

		l_spriteDust.SetSprite(atlas, spriteDustIx[0]);

		renderer.castShadows = false;
		renderer.receiveShadows = false;

		dust.name = "dust";
		dust.parent = selfTransform;
		
		this.spriteDust = l_spriteDust;
	}

    /// <summary>
    /// Base initialization always receives true here, whatever firstInit is. The first init
    /// registers the listener, caches components and creates the dust sprite. Every init then
    /// resets the death flags, the dust state and the spin direction.
    /// </summary>
    public override void Initialize(bool firstInit)
    {
        base.Initialize(true);

        if (true == firstInit)
        {
    		((SheepCorpse)playObject).AddListener(this);

        	// selfTransform
        	this.selfTransform = this.transform;

			sprite = GetComponent<exSprite>();
			atlas = this.sprite.atlas;

            ClassInit(atlas);
			InitDustSheep();

			// body
			body = playObject.rigidbody;
			parentBody = selfTransform.parent.rigidbody;

			layerCasper = LayerMask.NameToLayer("Casper");
        }

        dead = false;
        end = false;

        spriteDust.color = dustColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        dustTime = 0.0f;

        deadTime = 0.0f;

        // True when moving left. In that case Update increases the angle; otherwise it decreases
        // it.
        dirRot = body.velocity.x < 0.0f;

        // The starting angle is the z component of the body's rotation quaternion.
        deadAngle = body.rotation.z;

        // Dust stays hidden until the first LandGround.
        spriteDust.enabled = false;
        spriteDust.renderer.enabled = false;
    }

    // ISheepCorpse
    public void Created()
    {
    }

    public void Fall()
    {
    }

    /// <summary>
    /// Setting deadTime to 1.0 puts it above the 0.02 threshold in Update. The next frame therefore
    /// shows the dead frame at once, without waiting for the upright window.
    /// </summary>
    public void Die()
    {
        dead = true;
        deadTime = 1.0f;
    }

    /// <summary>
    /// Enables the dust only on the first landing, but spawns a splash on every landing.
    /// </summary>
    public void LandGround()
    {
        if (spriteDust.enabled == false)
        {
            spriteDust.enabled = true;
            spriteDust.renderer.enabled = true;
        }

        EffectManager.Instance.SpawDustSplash(
            selfTransform.position, 0.0f, null, true);
    }

    /// <summary>
    /// Uses the same index for body and dust so both frames stay in step.
    /// </summary>
    private void SetSprite(int index)
    {
    	sprite.SetSprite(atlas, spriteIx[index]);
    	spriteDust.SetSprite(atlas, spriteDustIx[index]);
    }

    /// <summary>
    /// Truncates to an integer and wraps into [0, 360). For example, -100 stays -100 after %,
    /// becomes 260, falls in 249-291 and picks frame 2. Angles 0-59 and 354-359 pick frame 0, and
    /// 292-353 falls through to frame 1.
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
        	SetSprite(0);
        }
        else if (angle >= 60 && angle < 113)
        {
            SetSprite(6);
        }
        else if (angle >= 113 && angle < 155)
        {
        	SetSprite(5);
        }
        else if (angle >= 155 && angle < 200)
        {
        	SetSprite(4);
        }
        else if (angle >= 200 && angle < 249)
        {
        	SetSprite(3);
        }
        else if (angle >= 249 && angle < 292)
        {
        	SetSprite(2);
        }
        else
        {
        	SetSprite(1);
        }
    }

    private void Update()
    {
    	dirRot = body.velocity.x < 0.0f;
    	deadAngle += (dirRot ? DEAD_ANGULAR_VELOCITY : -DEAD_ANGULAR_VELOCITY) * Time.deltaTime;

    	if (dead == false)
    	{
    		float speed = body.velocity.sqrMagnitude;

    		// This compares squared speed with 6, so the real threshold is a speed of about 2.45.
    		if (speed < DEAD_MAX_SPEED)
    		{
    			dead = true;
    		}

    		SetSpriteByAngle(deadAngle);
    	}
    	else if (end == false)
		{
			int angle = (int)deadAngle % 360;

			if (angle < 0)
			{
				angle += 360;
			}

			// When death comes from low speed, deadTime starts at 0. It grows only on frames spent
			// inside the upright window, so it needs more than 0.02 s of such frames before the
			// corpse ends.
			if (deadTime > 0.02f)
			{
				end = true;

            	SetSprite(7);

            	// Stops the parent body so the finished corpse stays where it lies.
            	parentBody.velocity = Vector3.zero;
            	parentBody.angularVelocity = Vector3.zero;

            	playObject.SetLayer(layerCasper);
			}
			else
			{
			    // The upright window depends on spin direction. When moving right (angle
			    // decreasing) it is below 60 or above 353; when moving left it is above 292.
			    if ((dirRot == false && (angle < 60 || angle > 353)) ||
			    	(dirRot == true && (angle > 292)))
			    {
    				deadTime += Time.deltaTime;
    				SetSpriteByAngle(deadAngle);
    			}
    			else
    			{
    				SetSpriteByAngle(deadAngle);
    			}
			}
		}

        dustColor.a = dustTime * DIV_DUST_TIME;
        spriteDust.color = dustColor;

        // The transform rotation is reset every frame so the sprite never rotates physically; the
        // chosen frame alone shows the spin.
        selfTransform.rotation = Quaternion.identity;
    }

    /// <summary>
    /// Called every frame while the corpse touches ground. Dust time builds up and is clamped to
    /// DUST_TIME. A smoke puff spawns at most every 0.2 s, and only while horizontal speed times 5
    /// rounds to a non-zero integer, which means roughly |vx| above 0.1.
    /// </summary>
    public void StayOnGround()
    {
        dustTime += Time.deltaTime;
        timeToSmoke -= Time.deltaTime;
        if (Mathf.RoundToInt(body.velocity.x * 5f) != 0 && timeToSmoke <= 0f)
        {
			timeToSmoke = 0.2f;
			EffectManager.Instance.SpawnSheepDust(selfTransform.position.x, body.velocity.x);
        }
        if (dustTime > DUST_TIME)
        {
            dustTime = DUST_TIME;
        }
    }
	#endregion
}
