/*
 * Starts the default sprite animation on Start, jumped ahead to half its length.
 */
using UnityEngine;

public class ToiletSmoke : MonoBehaviour
{
	[SerializeField] private exSpriteAnimation anim;

	private void Start()
	{
		anim.PlayDefault();
		anim.GetCurrentAnimation().time = anim.GetCurrentAnimation().length*0.5f;
	}
}
