using UnityEngine;

/// <summary>
/// Editor data of a scene (a mission, or a piece of survival): where it lies, how fast the hero
/// runs through it and whether it can be played.
/// </summary>
public class SceneInfo : MonoBehaviour
{
	[SerializeField]
	private bool valid = true;

	[SerializeField]
	private bool isMission;

	/// <summary>
	/// The hero's speed coefficients, in percent of the speed range, at the start and at the end of
	/// the scene.
	/// </summary>
	[SerializeField]
	private float perseySpeed;

	[SerializeField]
	private float perseySpeed2;

	[SerializeField]
	private Vector3 realCenter;

	[SerializeField]
	private Vector3 realHalfSize;

	public bool Valid
	{
		get { return valid; }
	}

	public bool IsMission
	{
		get { return isMission; }
	}

	public float PerseySpeed
	{
		get { return perseySpeed; }
	}

	public float PerseySpeed2
	{
		get { return perseySpeed2; }
	}

	public Vector3 RealCenter
	{
		get { return realCenter; }
	}

	public Vector3 RealHalfSize
	{
		get { return realHalfSize; }
	}
}
