/*
 * Adds a constant downward acceleration of 20 units/s² to the play object's rigidbody every
 * rendered frame.
 */
using UnityEngine;

public class Cmp_CustomGravity : ComponentBase
{
	private Rigidbody m_rigidbody;
	private Vector3 m_gravity = new Vector3(0f, -20f, 0f);
	
	public override void Initialize(bool firstInit)
    {
		m_rigidbody = playObject.rigidbody;
	}
	
	private void Update()
    {
		m_rigidbody.velocity += Time.deltaTime * m_gravity;
	}
}
