/*
 * Play object for a sheep on a rope that belongs to a Ropers group set through SetRopers. It
 * caches its length and half length on the first Initialize and forwards sprite info from its
 * visual. When killed, it reports a hit by the current player to its Ropers, so SetRopers must be
 * called first.
 */
using UnityEngine;

public class SheepRope : PlayObject
{
	private Ropers m_ropers;
	public Cmp_SheepRopeVisual visual;
	
	[SerializeField]
	private float m_length;
	private float m_halfLength;
	
	public override string GetKeyName()
	{
		return "_other/SheepRope";
	}
	
	private Rigidbody selfRigidBody;
	private PlayObjectStorage storage;
	private GameInfo gameInfo;
	
	public override void Initialize (bool firstInit)
	{
		if( firstInit )
		{
			m_halfLength = m_length * 0.5f;
			selfRigidBody = rigidbody;
			storage = PlayObjectStorage.GetInstance();
			gameInfo = GameInfo.GetInstance();
		}
	}
	
	public float GetLength()
	{
		return m_length;
	}
	
	public float GetHalfLength()
	{
		return m_halfLength;
	}
	
	public Rigidbody SelfRigidBody
	{
		get { return selfRigidBody; }	
	}
	
	public void SetRopers( Ropers ropers )
	{
		m_ropers = ropers;
	}
	
	public Ropers GetRopers()
	{
		return m_ropers;
	}

	public void Hide()
	{
		// Deactivates only while active, so a second call does nothing.
		if( gameObject.active )
		{
			storage.DeactivatePlayObject( this );
		}
	}
	
	public void GetInfoAboutSprite(out int spriteIndex, out int type)
	{
		visual.GetInfoAboutSprite(out spriteIndex, out type);
	}

	public override void KillPlayObject ()
	{
		base.KillPlayObject ();

		m_ropers.Hit(gameInfo.Player);
	}
}
