/*
 * Handles the wheel's contacts with the ground and thrown objects. It keeps the wheel from sinking
 * below y equal to its radius and counts ground contacts. It damages Hades on landings and on hits
 * by attacking heads, and kicks sheep corpses upward. radius is read in Start, so Initialize must
 * set the collider before then.
 */
using UnityEngine;

public class WheelEjection : ComponentBase {
	
	/*
	 * SerializeField
	 */
	[SerializeField]
	SphereCollider collider;
	float radius;
	
	[SerializeField]
	ConstantForce	constForce;
	
	[SerializeField]
	float	collisionForceY = 20f;
	const float forceTimeout = 0.1f;
	float	constForceTimer = -1f;
	
	
	public void Initialize (SphereCollider collider, float collisionForceY) {
		this.collider = collider;
		this.collisionForceY = collisionForceY;
	}
	
	/*
	 * Local Fields
	 */
	int	groundInc = 0;
	Transform		self;
	Rigidbody		body;
	
	/*
	 * Init
	 */
	void Awake () {
		self = transform;
		body = rigidbody;
	}
	
	void Start () {
		radius = collider.radius;
	}
	
	/*
	 * Main Loop
	 */
	void FixedUpdate () {
		if (groundInc < 1) {
			Vector3 localPosition = self.position;
			if (localPosition.y - radius < 0f) {
				localPosition.y = radius;
				self.position = localPosition;
				body.velocity = Vector3.zero;
				if (groundInc == 0) {
					groundInc = -1;
					Hades.Instance.Damage(0.25f);
				}
			}
		}
		
		if (Time.timeScale > 0.0f) {
			// preserve constForce after pause
			constForce.force = new Vector3(0f, -25000f / Time.timeScale, 0f);
		}
	}
	
	public void ThrowUp () {
		constForceTimer = forceTimeout;
		rigidbody.velocity = new Vector3(0f, collisionForceY * 0.02f, 0f);
	}

	void LateUpdate () {
		if (constForceTimer > 0f)
			constForceTimer = MathUtil.Max(0f, constForceTimer - Time.deltaTime);
	}
	
	public override void Initialize (bool firstInit) {
		groundInc = 0;
	}
	
	void Eject (Collision collision) {
		// Picks the highest contact point; a point more than 0.8 radius above or below center is
		// ignored.
		Vector3	n = collision.contacts[0].point;
		for (int i = 1; i < collision.contacts.Length; ++i) {
			Vector3	p = collision.contacts[i].point;
			if (p.y > n.y)
				n = p;
		}
		Vector2	point = n;
		Vector2	center = self.position;
		if (MathUtil.Abs(point.y - center.y) > radius * 0.8f)
			return;
		float alpha = ((point.x - center.x) / radius);
		// A negative beta puts n.y on the lower half of the circle under the contact's x. With
		// radius 1 and a contact half a radius below center, n.y is center - 1, so the wheel is
		// raised 0.5.
		float beta = -Mathf.Acos(Mathf.Clamp(alpha, -1f, 1f));
		n.y = Mathf.Sin(beta) * radius + center.y;
		
		if (n.y < point.y) {
			center.y += point.y - n.y;
			self.position = center;
		}
	}

	void OnCollisionEvent (Collision collision, bool enter = false) {
		GameObject go = collision.gameObject;
		
		if (go.CompareTag("SheepCorpse")) {
			if (groundInc > 0)
				collision.rigidbody.velocity += new Vector3(0f, 40f, 0f);
			return;
		}
		
		if (go.CompareTag("Ground")) {
			if (enter) {
				// After the clamp has set -1, a landing resets the count and deals another 0.25.
				if (groundInc < 0) {
					groundInc = 0;
					Hades.Instance.Damage(0.25f);
				}
				++groundInc;
			}
			Eject(collision);
			return;
		}

		if (enter && go.CompareTag("TearedHead")) {
			TearedHead head = go.GetComponent<TearedHead>();
			if (head.IsAttackHades) {
				head.Kill();
				Hades.Instance.Damage(1f);
				rigidbody.velocity = new Vector3(0f, collisionForceY * 2f, 0f);
			}
		}
	}
	void OnCollisionEnter (Collision collision) {
		OnCollisionEvent(collision, true);
	}
	void OnCollisionStay (Collision collision) {
		OnCollisionEvent(collision);
	}
	void OnCollisionExit (Collision collision) {
		GameObject go = collision.gameObject;
		if (go.CompareTag("Ground"))
			groundInc = MathUtil.Max(0, groundInc - 1);
	}
}
