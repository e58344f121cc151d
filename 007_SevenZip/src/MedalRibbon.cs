/*
 * Swings a medal ribbon after an impulse and plays its particle and shine effects; Update sweeps
 * the rotation back and forth with a shrinking amplitude, then sleeps once it has nearly stopped.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class MedalRibbon : MonoBehaviour {
	
	public Transform SelfTransform
    {
        get
        {
            return selfTransform;
        }
    }
	
	/// <summary>
	/// Writes the swing amplitude to both angles and wakes Update; t and side keep their values, so
	/// the swing resumes from its current phase.
	/// </summary>
	public float ShakeImpulse {
        set {
			currentAngle = value;
			targetAngle = currentAngle;
			sleep = false;
        }
    }
	
    [SerializeField]
	private MedalShine shine;
    [SerializeField]
	private ParticleSystem particles;
	
	private Transform selfTransform;
	
	private float currentAngle;
	private float targetAngle;
	
	private float t;
	
	private float side = 1f;
	
	private bool sleep = true;
	
	private void Awake() {
		selfTransform = transform;
		if (shine != null) {
			shine.ZeroAlpha();
		}
	}
	
	public void PlayBandEffect() {
		if (particles!= null) {
			particles.Emit(10);
		}
		if (shine!= null) {
			shine.ResetAlpha();
			shine.FadeStart();
		}
	}
	
	public void EnableEffectObjects() {
		if (particles != null) {
			particles.gameObject.active = true;
		}
		if (shine != null) {
			shine.gameObject.active = true;
		}
	}
	
	public void DisableEffectObjects() {
		if (particles != null) {
			particles.gameObject.active = false;
		}
		if (shine != null) {
			shine.gameObject.active = false;
		}
	}
	
	private void Update() {
		
		if (sleep) {
			return;	
		}
		
		// Below 0.1 the swing snaps to an upright rotation and Update stops until the next
		// impulse.
		if (Mathf.Abs(currentAngle) < 0.1f) {
			currentAngle = 0f;
			sleep = true;
			selfTransform.rotation = Quaternion.identity;
			return; 
		}
		
		// t moves 4 units per second, so each sweep between 0 and 1 takes a quarter second, and
		// every bounce halves targetAngle.
		t += Time.deltaTime*4f*side;
		
		if (t >= 1) {
			t = 1f;
			side = -side;
			targetAngle *= 0.5f;
		}
		if (t <= 0) {
			t = 0f;
			side = -side;
			targetAngle *= 0.5f;
		}
		
		currentAngle = Mathf.Lerp(currentAngle, targetAngle, 0.1f);
		
		// The angle runs from -currentAngle at t=0 to +currentAngle at t=1; an impulse of 20
		// sweeps from -20 to 20, then eases toward 10 after the first bounce.
		selfTransform.rotation = Quaternion2DHelper.RotationWithDegrees(-currentAngle + t * currentAngle*2);
		
	}
	
}
