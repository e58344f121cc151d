/*
 * A lifter obstacle that spawns its stick and two bags from the object storage each time it
 * initializes; on the inferno background it spawns no stick. Die runs at most once per life. It
 * counts the kill, flings the bags sideways, releases the stick, drops this object to the default
 * layer and notifies registered visuals. Collision components and bursting bags can all call Die,
 * so the died flag absorbs repeats.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerLifter : PlayObject
{
	const float HEIGHT = 2.7f;
	const float HALF_HEIGHT = HEIGHT / 2.0f;
	const float WIDTH = 6.0f;
	const float HALF_WIDTH = WIDTH / 2.0f;
	const float POWERLIFTER_Y = 3.04998f; //in Maya of original model

	bool died = false;
	PowerLifterStick stick;
	/// <summary>
	/// Index 0 is the left bag and index 1 the right, as the LeftBag and RightBag properties expose
	/// them.
	/// </summary>
	readonly PowerLifterBag[] bag = new PowerLifterBag[2];
    readonly List<IPowerLifter> m_listeners = new List<IPowerLifter>();
	PlayObjectStorage storage;
	Transform selfTransform;
	Rigidbody selfRigidBody;

	int layerPowerlifter;
	int layerCasper;
	int layerDefault;

    public PowerLifterStick Stick { get { return stick; } }
    public PowerLifterBag LeftBag { get { return bag[0]; } }
    public PowerLifterBag RightBag { get { return bag[1]; } }

    public override string GetKeyName()
    {
        return "_obstacles/PowerLifter";
    }

    void CreateStick(Vector3 pos)
    {
        stick = storage.CreatePlayObjectByName("_other/PowerLifterStick", pos, Quaternion.identity, null) as PowerLifterStick;
        stick.SetPowerLifter(this);
    }

    PowerLifterBag CreateBag(Vector3 pos)
    {
        PowerLifterBag tmpbag = storage.CreatePlayObjectByName("_other/PowerLifterBag", pos, Quaternion.identity, null) as PowerLifterBag;
        tmpbag.SetPowerLifter(this);

        return tmpbag;
    }

	bool withStick = false;
	public bool WithStick {
		get { return withStick; }
	}

	public override void Initialize( bool firstInit )
	{
		if (firstInit)
		{
			layerPowerlifter = LayerMask.NameToLayer( "_obstacles/PowerLifter" );
			layerCasper = LayerMask.NameToLayer( "Casper" );
			layerDefault = LayerMask.NameToLayer( "Default" );
			selfTransform = PlayTransform;
			selfRigidBody = rigidbody;
			storage = PlayObjectStorage.GetInstance();
		}
		SetLayer( layerPowerlifter );

		died = false;

		// The lifter is pinned to a fixed height, and attachments spawn HALF_HEIGHT (1.35) above
		// it.
		Vector3 spwnPos = selfTransform.position;
		spwnPos.y = POWERLIFTER_Y;
		selfTransform.position = spwnPos;

		spwnPos.y += HALF_HEIGHT;

		// Create Stick
		if (withStick = (BackgroundController.Instance.CurrentBG != BackgroundType.INFERNO))
		{
			CreateStick( spwnPos );
		}
		else
		{
			stick = null;
		}

		// Create Left Bag
		spwnPos.x -= HALF_WIDTH;
		bag[0] = CreateBag( spwnPos );

		// Create Right Bag
		spwnPos.x += WIDTH;
		// CreateBag calls SetPowerLifter, whose DisableDrop freezes the bag again after the bag's
		// own Initialize had dropped it.
		bag[1] = CreateBag( spwnPos );

		selfRigidBody.WakeUp();
	}

    public void AddListener(IPowerLifter listener)
    {
        m_listeners.Add(listener);
    }

	public bool IsAlive()
	{
		return !died;
	}

	/// <summary>
	/// Safe to call repeatedly; only the first call after Initialize has effect.
	/// </summary>
	public void Die()
	{
		if (died)
		{
			return;
		}

        died = true;

		// Leave Bags
		GameInfo.GetInstance().AddDeadPowerLifter( 1 );
        // The sides are ±2, which Drop turns into a horizontal speed of ±24 and a spin of ∓3 about
        // z.
        bag[0].Drop( -WIDTH / 3.0f );
        bag[1].Drop( WIDTH / 3.0f );

        if (withStick)
        {
            stick.Die();
            stick.SetLayer( layerCasper );
        }

		SetLayer( layerDefault );
        foreach (IPowerLifter listener in m_listeners)
        {
            listener.Die();
        }
	}

	/// <summary>
	/// The base kill runs first, then Die releases the bags and stick.
	/// </summary>
	public override void KillPlayObject()
	{
		base.KillPlayObject();
		Die();
	}

	public void Hide()
	{
		storage.DeactivatePlayObject( this );
	}
}
