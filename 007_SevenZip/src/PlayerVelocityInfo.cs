/*
 * Holds the player's speed coefficient, kept within 0 to 1, and turns it into a velocity. The
 * singleton is created on first use. The coefficient grows by adding or by multiplying. After
 * SetLastCoef lowers it, m_last_coef remembers the earlier value, and growth is scaled by the
 * revival acceleration until the coefficient climbs back to it. Static bonus speeds are added on
 * top of the result.
 */
using UnityEngine;

public class PlayerVelocityInfo 
{
    public const float MIN_VELOCITY = 8;
	private const float MAX_VELOCITY_INTERNAL = 16.5f;
	
	/// <summary>
	/// The top speed grows with the player's additional-velocity property.
	/// </summary>
	public static float MAX_VELOCITY { get { return MAX_VELOCITY_INTERNAL + PropertiesResolverPlayer.ValueAdditionalVelocity; } }

	public static float RANGE_VELOCITY { get { return MAX_VELOCITY - MIN_VELOCITY; } }

	public const float MAX_VELOCITY_COEF = 1;
		
	private PlayerVelocityInfo()
	{
		m_coef = 0;
	}

	private static PlayerVelocityInfo m_instance = null;

	/// <summary>
	/// VelocityCoef and RealVelocityCoef share the same clamping setter; only VelocityCoef's getter
	/// applies the cap of 1 again on read.
	/// </summary>
	public float VelocityCoef
	{
		get
		{
			return MathUtil.Min(MAX_VELOCITY_COEF, m_coef);
		}

		set
		{
			m_coef = MathUtil.Min(MAX_VELOCITY_COEF, MathUtil.Max(0, value));
		}
	}

	public float RealVelocityCoef
	{
		get
		{
			return m_coef;
		}

		set
		{
			m_coef = MathUtil.Min(MAX_VELOCITY_COEF, MathUtil.Max(0, value));
		}
	}

	private float m_absolute_coef = 1.0f;
	public float AbsoluteCoef
	{
		get
		{
			return m_absolute_coef;
		}
		
		set
		{
			// Overall multiplier, clamped to the range 0 to 1.
			m_absolute_coef = MathUtil.Min(1, MathUtil.Max(0, value));
		}		
	}
	
	public static PlayerVelocityInfo Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new PlayerVelocityInfo();
			}
			return m_instance;
		}
	}
	
	private static float additionalSpeed = 0;
	public static float AdditionalSpeed
	{
		get { return additionalSpeed; } set{ additionalSpeed = value; } 
	}
	
	private static float helmetAdditionalSpeed = 0;
	public static float HelmetAdditionalSpeed
	{
		get { return helmetAdditionalSpeed; } set{ helmetAdditionalSpeed = value; } 
	}
	
    public float GetVelocity()
    {
		float sheepAdditional = PlayerSheepRider.IsPlayerSheepRider ? PropertiesResolverSheepRider.SheepAdditionalVelocity : 0.0f;
		// Log base 2 of coef+1 maps 0 to 1 onto 0 to 1 and rises fastest early. Example: coef 0.5
		// gives log2(1.5) ≈ 0.585. With a top speed of 16.5, multipliers of 1 and no extras, the
		// speed is 8 + 8.5 × 0.585 ≈ 12.97.
		return (MIN_VELOCITY + (RANGE_VELOCITY * Mathf.Log(m_coef + 1.0f, 2.0f))) * m_absolute_coef * PropertiesResolverPlayer.ValueSpeedMultiplier 
					+ additionalSpeed + helmetAdditionalSpeed + sheepAdditional;
    }

    public static float RealPlayerVelocity
    {
		get 
		{
			PlayObject player = GameInfo.GetInstance().Player;
			if (player is Player || player is PlayerSheepRider || player is PlayerBullRider)
				return player.rigidbody.velocity.x;
			else
				return Instance.GetVelocity();
		}
    }
	
	public void SetLastCoef(float startCoef)
	{
		// Remembers the highest coefficient reached, then caps the current one at startCoef.
		if (m_last_coef < m_coef)
			m_last_coef = m_coef;
		
		if( m_coef > startCoef )
			m_coef = startCoef;
	}
	
	public void AlgebraicallyIncreaseCoef(float increase)
	{
        if (m_coef < m_last_coef)
        {
            // While below the remembered coefficient, growth is scaled by PlayerAccel; the factor
            // 2 applies in both branches.
            m_coef += increase * 2f * PlayerRevival.Instance.PlayerAccel;
        }
        else
        {
            m_coef += increase * 2f;
        }

	    CheckCorrectCoef();
	}
	
	public void GeometricallyIncreaseCoef(float increase)
	{
        if (m_coef < m_last_coef)
        {
            // Growth by multiplying cannot move a coefficient of 0.
            m_coef *= increase * PlayerRevival.Instance.PlayerAccel;
        }
        else
        {
            m_coef *= increase;
        }       

	    CheckCorrectCoef();
	}

    private void CheckCorrectCoef()
    {
        if (m_coef < 0.0f)
        {
            m_coef = 0.0f;
        }
        else if (m_coef > 1.0f)
        {
            m_coef = 1.0f;
        }

        // Recovery ends once the coefficient reaches the remembered value. Example: with
        // m_last_coef at 0.8 and m_coef raised to 0.85, m_last_coef resets to 0.
        if (m_coef >= m_last_coef)
        {
            m_last_coef = 0.0f;
        }
    }

	// coefs
	private float m_coef;
	private float m_last_coef;
}
