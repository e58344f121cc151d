using UnityEngine;

/// <summary>
/// Keeps its object at a fixed offset from another one (a runner's name over its head).
/// </summary>
public class Cmp_Follower : MonoBehaviour
{
	public Vector3 Delta;
	public Transform ObjectToFollow;

	private void LateUpdate()
	{
		if (ObjectToFollow != null)
		{
			transform.position = ObjectToFollow.position + Delta;
		}
	}
}
