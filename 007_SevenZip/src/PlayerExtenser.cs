/*
 * Abstract player base that adds hero sound lookups, immortal sphere placement and a touch aiming
 * gesture that fires hand bullets. Initialize registers the player as a sound bundle listener and
 * prepares the sphere and arrow, and OnLoaded resolves sound folder indices. UpdateBulletSheep
 * runs from UpdateEvent: a touch on the left half of the screen starts aiming and slows time,
 * dragging moves the arrow, and releasing the touch or waiting out a one-second timeout fires
 * through HandBulletManager.
 */
using UnityEngine;

public abstract class PlayerExtenser : PlayObject, ISoundBundleLoader
{
	[SerializeField]
	private PlayerArrow playerArrow;

	[SerializeField]
	Transform parentForArrow = null;

	[SerializeField]
	Vector3 anchor;

	[SerializeField]
	protected ImmortalSphere immortalSphere = null;

	#region Audio

	private const string SOUNDS_LAVA_CONTACT = "Hero/LavaContact";
	private const string PERSY_RESURRECT = "Hero/Resurrect";

	/// <summary>
	/// -2 marks an index not yet looked up. These fields are static, so all instances share them
	/// and OnLoaded looks them up only while they still hold -2.
	/// </summary>
	private static int    soundLavaContact = -2;
	private static int resurrectSoundIndex = -2;

	#endregion

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
        SoundsManager.Instance.AddListener(this);
		if(immortalSphere != null)
        {
            if (firstInit)
            {
                immortalSphere.SetMaterial();
                _immortalSphere = immortalSphere;
            }
            Transform imspTrans = immortalSphere.transform;
			// Only a sphere still directly under PlayTransform is moved onto the "neck" child, one
			// unit along negative local z, so later Initialize calls skip the search once it has
			// been moved.
			if(imspTrans.parent == PlayTransform)
			{
				Transform neck = null;
				Transform [] children = GetComponentsInChildren< Transform >();
				foreach( Transform child in children )
				{
					if( child.name == "neck" )
					{
						neck = child;
						break;
					}
				}
				if(neck != null)
				{
					imspTrans.parent = neck;
					imspTrans.localPosition = new Vector3(0.0f,0.0f,-1.0f);
				}
			}
            immortalSphere.Stop();
		}

        if (playerArrow != null)
        {
            playerArrow.SetSpriteEnabled(false);
        }
        
		PropertiesResolverLevitation.ValueIsPlayerSheepRider = false;
	}

    public void OnLoaded()
    {
        if (resurrectSoundIndex == -2)
        {
            resurrectSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(PERSY_RESURRECT);
        }

        if(soundLavaContact == -2)
        {
            soundLavaContact = SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_LAVA_CONTACT);
        }
    }

    /// <summary>
    /// The lava contact sound always plays. The resurrect line plays only when from is true and at
    /// least timeForHoleReplic seconds have passed since it last played. Because
    /// elapsedTimeForHoleReplic starts at 999, the first such call plays it.
    /// </summary>
    protected void HoleSound(bool from = false)
    {
        SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceCollision, soundLavaContact, QueueType.NotEnqueueForce);

        if ( from && elapsedTimeForHoleReplic >= timeForHoleReplic )
        {
            SoundsPlayer.Instance.PlayFolder( PlayerSourcesStorage.Instance.AudioSourceReplic , resurrectSoundIndex , QueueType.NotEnqueue );
            elapsedTimeForHoleReplic = 0.0f;
        }
    }
    #region Bullet sheep
    private bool touchBegined = false;
	private Vector3 touchDown = Vector3.zero;
	private Vector3 touchCurrent = Vector3.zero;
	private float power = 10F;
    private int touchDownId = -1;
    int lastTick = 0;

	protected void CancelBulletSheep()
	{
        touchBegined = false;
	}

    /// <summary>
    /// True only when the player has at least one sheep bullet and a touch began on the right half
    /// of the screen this frame.
    /// </summary>
    protected bool IsSkipJump()
    {
        if (GameInfo.GetInstance().SheepBulletCount < 1)
        {
            return false;
        }

        var isGoingToSet = false;
        foreach (var touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                if (touch.position.x > (Screen.width / 2.0f))
                {
                    isGoingToSet = true;
                    break;
                }
            }
        }

        if (isGoingToSet)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Always reports true, whatever UpdateBulletSheep returned.
    /// </summary>
    protected bool UpdateEvent()
	{
        UpdateBulletSheep();

		return true;
	}
	
    [SerializeField]
    float timeForHoleReplic = 5.0f;
    float elapsedTimeForHoleReplic = 999.0f;
    protected void Update()
    {
        // Uses scaled time, so during the 0.2 slow motion of aiming the replica cooldown advances
        // at a fifth of normal speed.
        elapsedTimeForHoleReplic += Time.deltaTime;
    }
    
    bool UpdateBulletSheep()
	{
		// A time scale below 0.01 is treated as paused. The 0.2 scale set while aiming stays above
		// this check, so input is still processed then.
		if(Time.timeScale < 0.01f)
		{
			return false;
		}
        
        if (GameInfo.GetInstance().SheepBulletCount < 1)
        {
            return false;
        }
		
		foreach (Touch touch in Input.touches)
		{  
            if (touch.phase == TouchPhase.Moved)
            {
                if (touchDownId == touch.fingerId)
                {
                    // touchCurrent is updated only while the tracked finger is on the right half.
                    // It becomes the release point if the timeout fires the shot.
                    if (touch.position.x > (Screen.width / 2.0f))
                    {
                        touchCurrent = touch.position;
                        break;
                    }           
                }
            }
		}

        foreach (Touch touch in Input.touches)
		{                  
			if (touch.phase == TouchPhase.Began)
			{
                if (touch.position.x < (Screen.width / 2.0f))
                {
                    touchDownId = touch.fingerId;
                    touchDown = touch.position;
                    Time.timeScale = 0.2F;
                    touchBegined = true;
					// Masking with int.MaxValue clears the sign bit, so the tick count stays
					// non-negative after TickCount wraps. lastTick is set only here, so the
					// timeout counts from the start of the touch, not from the last movement.
					lastTick = System.Environment.TickCount & int.MaxValue;
                    break;
                }
			}
		}

        Vector3 endPosition = Vector3.zero;
        bool isSet = false;

		if(touchBegined)
		{
			isSet = false;
			foreach (Touch touch in Input.touches)
			{
				if(touch.fingerId == touchDownId)
				{
					endPosition = touch.position;
					isSet = true;
					break;
				}
			}

			if (isSet)
			{
				Time.timeScale = 0.2F;
				Vector3 worldEndPos = Camera.mainCamera.ScreenToWorldPoint(endPosition);
                Vector3 worldStartPos = Camera.mainCamera.ScreenToWorldPoint(touchDown);
				Vector3 bulletVelocity = worldEndPos - worldStartPos;
                bulletVelocity.z = 0.0f;

                // Power is the world-space drag length times 12, clamped to 20..35. For example, a
                // drag of 2 units gives 24, and the arrow then sits 0.3 + 24/20 = 1.5 units from
                // the anchor.
                power = MathUtil.magnitudeFast(bulletVelocity) * 12.0f;
                if (power < 20.0f) { power = 20.0f; }
                if (power > 35.0f) { power = 35.0f; }
                
                if (playerArrow != null)
                {
                    // A squared length below 0.5, which is a drag shorter than about 0.71 units,
                    // hides the arrow.
                    if (bulletVelocity.sqrMagnitude < 0.5f)
                    {
                        playerArrow.SetSpriteEnabled(false);
                    }
                    else
                    {                        
                        playerArrow.SetSpriteEnabled(true);
                        bulletVelocity = MathUtil.NormalizedSafe(bulletVelocity);
                        bulletVelocity *= 0.3f + (power / 20.0f);
                        playerArrow.SetPositionLocal(bulletVelocity.x + anchor.x, bulletVelocity.y + anchor.y);
                        // The arrow angle is the drag direction's angle plus 180 degrees.
                        playerArrow.SetRotation2D(Mathf.Atan2(bulletVelocity.y, bulletVelocity.x) * Mathf.Rad2Deg + 180.0f);
                    }
                }
			}
		}

        Vector3 lastPosition = Vector3.zero;
		
		int timeNow = System.Environment.TickCount & int.MaxValue;
        // More than 1000 ms since the aim began fires the shot even if the finger has not lifted.
        bool noInput = ( timeNow - lastTick > 1000 ) && touchBegined;
		isSet = false;           
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                if (touch.fingerId == touchDownId)
                {
                    lastPosition = touch.position;
                    isSet = true;
                    touchDownId = -1;
                    break;
                }
            }
        }

		// This fires on a release of the tracked finger during an aim, or on the timeout. Either
		// way the aim ends and the time scale goes back to 1.
		if(isSet && touchBegined || noInput)
		{
			if(noInput)
			{
				lastPosition = touchCurrent;
			}
            
            if (playerArrow != null)
            {
                playerArrow.SetSpriteEnabled(false); 
            }

			Vector3 worldEndPos = Camera.mainCamera.ScreenToWorldPoint(lastPosition);
			Vector3 worldStartPos = Camera.mainCamera.ScreenToWorldPoint(touchDown);
			Vector3 bulletVelocity = worldEndPos - worldStartPos;
            bulletVelocity.z = 0.0f;
			
			touchBegined = false;
			Time.timeScale = 1.0F;

            // Drags too short to show the arrow cancel the shot, and the method then returns
            // false.
            if (bulletVelocity.sqrMagnitude < 0.5f)
            {
                return false;
            }
			bulletVelocity = MathUtil.NormalizedSafe(bulletVelocity);
			// The launch speed is a fixed 35 in the drag direction, and power only sizes the
			// arrow. The player's horizontal velocity is added, and the player's z position is
			// passed as the correction.
			bulletVelocity *= 35f;
			bulletVelocity.x += rigidbody.velocity.x;

			HandBulletManager.Instance.Fire(bulletVelocity, rigidbody.position.z);
		}
		
		return true;
	}
    #endregion
}
