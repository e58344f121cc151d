/*
 * A falling sheep bag. For its first 0.3 s it sits on the "Casper" layer, then switches to its own
 * layer. Its first ground contact spawns either a Sheep obstacle (when lucky) or a landed
 * SheepFly, then hides the bag. It can also be swapped for a SheepCorpse that carries its
 * velocity, or for a SheepBagBang. A static lock window is shared by all bags.
 */
using UnityEngine;

public class SheepBag : PlayObject 
{
	private Transform	selfTransform;
    private Rigidbody	body;
	private PlayObjectStorage	storage;
	private int			layerCasper;
	private int			layerSheepBag;
	private bool		visible;

	private float		casperTime;

	public bool lucky;

	static float m_startLockTime = 0.0f;
	static float m_lockTime = 0.0f;

	/// <summary>
	/// Bottom of the sphere collider in world y. For example, y = 2, center.y = 0 and radius 0.5
	/// give 1.5. Transform scale is not applied to the radius.
	/// </summary>
	public float GetColliderBottom()
	{
		var sphere = collider as SphereCollider;
		return transform.position.y + sphere.center.y - sphere.radius;
	}

	public override string GetKeyName()
    {
        return "_other/SheepBag";
    }

	/// <summary>
	/// Starts a lock window shared by all bags. Locking at t = 5 for 2 s makes IsLock true until t
	/// = 7.
	/// </summary>
	public static void LockRidding(float time)
	{
		m_startLockTime = Time.time;
		m_lockTime = time;
	}

	public static bool IsLock()
	{
		return m_startLockTime + m_lockTime > Time.time;
	}

	public override void Initialize(bool firstInit)
    {
        if (firstInit == true)
        {
            selfTransform = PlayTransform;
			body = rigidbody;
			storage = PlayObjectStorage.GetInstance();
			layerCasper = LayerMask.NameToLayer("Casper");
			layerSheepBag = LayerMask.NameToLayer("_other/SheepBag");
        }

		// Update counts this down to exactly 0, switches the layer on the following frame and then
		// sets it to -1, so the switch happens once per init.
		casperTime = 0.3f;
		SetLayer(layerCasper);

		visible = true;
		// Every init defaults to lucky. SetLucky can change it before landing.
		lucky = true;
    }

	public void ApplySpeed(float vx, float vy, float w)
	{
        body.velocity = new Vector3(vx, vy, 0.0f);
        body.angularVelocity = new Vector3(0.0f, 0.0f, w);
	}

	public void SetLucky(bool flag)
	{
        lucky = flag;
	}

	public void LandGround()
    {
		Vector3 pos = selfTransform.position;

        // The visible flag makes sure repeated ground contacts spawn only one sheep.
        if (visible == true)
        {
            visible = false;

		    if (lucky == true)
		    {
			    PlayObject playObject = storage.CreatePlayObjectByName("_obstacles/Sheep", pos, Quaternion.identity);
			    Vector3 sheepPos = playObject.PlayTransform.position;
			    sheepPos.y = sheepPos.y - 0.2f;
		    }
		    else
		    {
                PlayObject playObject = storage.CreatePlayObjectByName("_other/SheepFly", pos, Quaternion.identity);
                Vector3 sheepPos = playObject.PlayTransform.position;
                sheepPos.y = sheepPos.y - 0.2f;

                var fly = playObject as SheepFly;
                // The new SheepFly is told it has landed as soon as it is created.
                fly.LandGround();
		    }

		    Hide();
        }
	}

	public PlayObject ConvertToCorpse()
	{
		// Position and velocity are read before Hide deactivates this object.
		Vector3 pos = selfTransform.position;
		Vector3 vel = body.velocity;

		Hide();

		PlayObject playObject = storage.CreatePlayObjectByName("_other/SheepCorpse", pos, Quaternion.identity);

        var corpse = playObject as SheepCorpse;
        // Run adds 10 to the horizontal speed it is given.
        corpse.Run(vel.x, vel.y);

		return playObject;
	}

    public PlayObject ConvertToSheepBagBang()
    {
        Hide();

        PlayObject playObject = storage.CreatePlayObjectByName("_other/SheepBagBang",
            selfTransform.position,
            Quaternion.identity);

        return playObject;
    }

    public void Hide()
    {
        // Deactivates only while the game object is still active, so a second call after landing
        // does nothing.
        if (gameObject.active == true)
		    storage.DeactivatePlayObject(this);
    }

    // MonoBehaviour

	void Update()
    {
		// Exact comparison with zero works because the countdown is clamped to 0.0 by Max.
		if (casperTime == 0.0f)
		{
			SetLayer(layerSheepBag);
			casperTime = -1.0f;
		}
		else if (casperTime > 0.0f)
		{
			casperTime = MathUtil.Max(0.0f, casperTime - Time.deltaTime);
		}
	}
}
