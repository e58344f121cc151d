/*
 * The lifter's stick: fully frozen on the lifter layer after Initialize, released into 2D physics
 * by Die, and passing Hit on to its lifter's Die.
 */
using UnityEngine;

public class PowerLifterStick : PlayObject
{
	const RigidbodyConstraints m_2D_Constrains = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

	public Cmp_VisualBase selfVisual;
	PowerLifter powerLifter;
	Rigidbody selfRigidBody;
	PlayObjectStorage storage;
	int layerPowerlifter;

	public override string GetKeyName()
	{
        return "_other/PowerLifterStick";
	}

	public override void Initialize( bool firstInit )
	{
		if (firstInit)
		{
			selfRigidBody = rigidbody;
			layerPowerlifter = LayerMask.NameToLayer( "_obstacles/PowerLifter" );
			storage = PlayObjectStorage.GetInstance();
		}
		SetLayer( layerPowerlifter );
		selfRigidBody.constraints = RigidbodyConstraints.FreezeAll;
		selfRigidBody.WakeUp();
	}

	public void SetPowerLifter( PowerLifter powerLifter ) {
		this.powerLifter = powerLifter;
	}

	public Rigidbody Body { get { return selfRigidBody; } }

	/// <summary>
	/// PowerLifter.Die calls this. It frees x/y motion and rotation about z and wakes the body so
	/// it falls at once.
	/// </summary>
	public void Die()
	{
		selfRigidBody.constraints = m_2D_Constrains;
		selfRigidBody.WakeUp();
	}

	/// <summary>
	/// Requires SetPowerLifter to have been called, which PowerLifter does when it creates the
	/// stick.
	/// </summary>
	public void Hit()
	{
		powerLifter.Die();
	}

    void Hide()
	{
		storage.DeactivatePlayObject( this );
	}
}
