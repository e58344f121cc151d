using UnityEngine;

/// <summary>
/// One of the two men holding the rope of the ropers' sheep. The left one faces right, the right
/// one faces left; hitting either of them cuts the rope.
/// </summary>
public class Roper : PlayObject, IRoper
{
	[SerializeField]
	private float m_length = 1f;
	private float m_halfLength;

	private Ropers m_ropers;
	private Cmp_RoperVisual visual;
	private exSpriteAnimation spriteAnimation;
	private Transform selfTransform;

	private int layerRopers;
	private int layerDefault;

	private bool isLeft;
	private bool dead;

	public override string GetKeyName()
	{
		return "_other/Roper";
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			m_halfLength = m_length * 0.5f;
			visual = GetComponentInChildren<Cmp_RoperVisual>();
			spriteAnimation = GetComponentInChildren<exSpriteAnimation>();
			selfTransform = PlayTransform;

			layerRopers = LayerMask.NameToLayer("_obstacles/Ropers");
			layerDefault = LayerMask.NameToLayer("Default");
		}

		dead = false;
		SetLayer(layerRopers);
	}

	public Cmp_RoperVisual Visual
	{
		get { return visual; }
	}

	public bool IsLeft
	{
		get { return isLeft; }
		set
		{
			isLeft = value;
			ChangeScale();
		}
	}

	public void SetRopers(Ropers ropers)
	{
		m_ropers = ropers;
	}

	public float GetHalfLength()
	{
		return m_halfLength;
	}

	/// <summary>
	/// Turns the roper to face the rope: the right one is mirrored.
	/// </summary>
	public void ChangeScale()
	{
		Vector3 scale = selfTransform.localScale;
		scale.x = isLeft ? Mathf.Abs(scale.x) : -Mathf.Abs(scale.x);
		selfTransform.localScale = scale;
	}

	public void StartMove()
	{
		if (spriteAnimation != null)
		{
			spriteAnimation.PlayDefault();
		}
	}

	public void Dead()
	{
		Die();
	}

	/// <summary>
	/// The roper lets go of the rope: he stops and nothing hits him any more.
	/// </summary>
	public void Die()
	{
		if (dead)
		{
			return;
		}
		dead = true;

		if (spriteAnimation != null)
		{
			spriteAnimation.Stop();
		}
		SetLayer(layerDefault);
	}

	public override void KillPlayObject()
	{
		base.KillPlayObject();

		m_ropers.Hit(this);
	}
}
