/*
 * Drives a flying sheep's rigidbody along a spline, then hands it over to physics. StartGuid
 * stores the spline and enables the component. Each Update samples the spline at the current
 * parameter and adds the offset from the spline's first point to the position recorded in
 * Initialize. It also uses that offset's z value as a rotation in degrees. When the parameter
 * reaches 1, the end velocity is estimated from the spline and written to the rigidbody, and
 * SheepFly.Free is called. Initialize must run before StartGuid.
 */
using UnityEngine;

public class Cmp_SheepFlySplineGuid : ComponentBase
{
	private const float T_SPEED_DEFAULT = 3;
	
	private const int MAX_ROTATION_LIST_SIZE = 5;
	private const float EPSILON = 0.02f;
	private const float ONE_DIV_EPSILON = 1 / EPSILON;
	
	private SheepFlySpline sheepFlySpline;
	private float m_t_coef;
	private float m_t_speed;
	private Vector3 m_startPosition;
	private Vector3 m_zeroSplinePosition;
	
	private Transform m_drivenTransform;
	private Rigidbody m_drivenRigidBody;
	
	private bool m_isInitialized;
	private SheepFly m_sheepFly;
	
	public static readonly Vector3[] TRAJECTORY_1 = { new Vector3( -1.649166f, 0.07127619f, 0.0f ),
		                    new Vector3( -0.8474846f, 1.173794f, -40.0533f ),
		                    new Vector3( -0.02272797f, 1.934211f, -62.41321f ),
		                    new Vector3( 0.8310432f, 2.957398f, -85.68091f ),
		                    new Vector3( 2.297523f, 3.63972f, -136.1196f ) };
	
	public static readonly Vector3[] TRAJECTORY_2 = { new Vector3(-3.384247f, 0.07127619f, 0.0f ),
							new Vector3( -2.346371f, 1.71214f, 10.2298f ),
							new Vector3( -1.208344f, 3.020456f, -15.739685f ),
							new Vector3( 0.2528839f, 4.459601f, -45.56201f ),
							new Vector3( 1.8f, 5.8f, -83.537415f ) };
	
	public static readonly Vector3[] TRAJECTORY_3 = {  new Vector3( -5.123119f, 0.07127619f, 0.0f ),
							new Vector3( -3.835354f, 1.014454f, 47.21702f ),
							new Vector3( -2.90699f, 3.211145f, 9.078902f ),
							new Vector3( -0.998436f, 5.313491f, -17.354492f ),
							new Vector3( 0.1963158f, 7.8872f, -71.9852f ) };
	
	public static readonly Vector3[] TRAJECTORY_4 = { new Vector3( -6.865253f, 0.07127619f, 0.0f ),
							new Vector3( -5.338619f, -0.05451632f, 32.66531f ),
							new Vector3( -4.446651f, 2.526251f, 46.11211f ),
							new Vector3( -2.684063f, 5.736432f, -4.7901f ),
							new Vector3( -1.460022f, 8.896756f, -66.55621f ) };
	
	public static readonly Vector3[] TRAJECTORY_5 = { new Vector3( -8.568703f, 0.07127619f, 0.0f ),
							new Vector3( -7.04546f, -0.5932546f, 11.13398f ),
							new Vector3( -5.763584f, 1.266213f, 48.57998f ),
							new Vector3( -4.908001f, 5.541608f, 16.66266f ),
							new Vector3( -3.563828f, 9.403316f, -69.2457f ) };
		
	/// <summary>
	/// Mirrors a path by negating x and z of every point while y stays the same. Since Update reads
	/// z as an angle, the mirrored path also turns the other way. Returns a new array and leaves
	/// the input unchanged.
	/// </summary>
	public static Vector3[] GetInverseTrajectory( Vector3[] trajectory )
	{
		int count = trajectory.Length;
		Vector3[] result = new Vector3[count];
		for( int i = 0; i < count; ++i )
		{
			result[i] = trajectory[i];
			result[i].x *= -1.0f;
			result[i].z *= -1.0f;
		}
		return result;
	}

	// Use this for initialization
	public override void Initialize(bool firstInit)
	{
		if(firstInit)
		{
			m_sheepFly = playObject as SheepFly;
			
			m_drivenTransform = playObject.PlayTransform;
			m_drivenRigidBody = playObject.rigidbody;
		}
		// Stays disabled until StartGuid, so Update never runs without a spline.
		enabled = false;
		
		m_startPosition = m_drivenTransform.position;
		
		m_drivenRigidBody.velocity = Vector3.zero;
		m_drivenRigidBody.angularVelocity = Vector3.zero;
		
		m_drivenRigidBody.MoveRotation( Quaternion.identity );
	}
	
	public void StartGuid( SheepFlySpline spline, float t_speed = T_SPEED_DEFAULT )
	{
		sheepFlySpline = spline;
		
		// With the default speed of 3, the parameter runs from 0 to 1 in about a third of a
		// second.
		m_t_coef = 0.0f;
		m_t_speed = t_speed;
		
		enabled = true;
		
		m_zeroSplinePosition = sheepFlySpline.GetPoint(0);
	}
	
	void Update ()
	{
		Vector3 delta = sheepFlySpline.GetPoint(m_t_coef) - m_zeroSplinePosition;
		m_drivenRigidBody.MoveRotation( Quaternion2DHelper.RotationWithDegrees( delta.z ) );
		
		// Position is set before the parameter advances, so on the frame it crosses 1 the sheep
		// sits at the previous sample. Depth stays at the start z.
		m_drivenRigidBody.MovePosition( new Vector3( 
			m_startPosition.x + delta.x,
			m_startPosition.y + delta.y,
			m_startPosition.z ) );
		
		m_t_coef += m_t_speed * Time.deltaTime;
		if( m_t_coef >= 1 )
		{
			// Finite difference over the last speed*EPSILON of the parameter, which the guide
			// covers in EPSILON seconds. Multiplying by ONE_DIV_EPSILON (50) turns it into units
			// per second. With speed 3, the samples are taken at 1 and 0.94.
			Vector3 delta_current = sheepFlySpline.GetPoint(1) - sheepFlySpline.GetPoint(1-m_t_speed*EPSILON);
			m_drivenRigidBody.velocity = new Vector3( delta_current.x*ONE_DIV_EPSILON, delta_current.y*ONE_DIV_EPSILON, 0 );
			// Spin of 8 around z, opposite in sign to the horizontal direction of travel.
			m_drivenRigidBody.angularVelocity = new Vector3( 0, 0, -Mathf.Sign(delta_current.x)*8.0f );
			
			m_sheepFly.Free();
			
			enabled = false;
		}
	}
}
