/*
 * Spins and fades one wing effect over animationTime seconds, after which the object is destroyed.
 */
using UnityEngine;

public class Cmp_BonusWingFX : MonoBehaviour
{
	private float time;
	
	private float rotationVelocity;
	
	[SerializeField]
	private float animationTime = 1;
	
	[SerializeField]
	exSprite selfSprite;
	
	private void Awake()
	{
		this.time = this.animationTime;
		Destroy(this.gameObject, this.animationTime);
	}
	
	private void LateUpdate()
	{
		// progress drops from 1 to 0, so both the spin speed and the alpha fall off together.
		float progress = this.time / this.animationTime;
		this.transform.Rotate(0, 0, this.rotationVelocity * Time.deltaTime * progress);
		this.selfSprite.color = new Color(1, 1, 1, progress);
		this.time -= Time.deltaTime;
	}
	
	public void SetRotationVelocity(float rotVel)
	{
		this.rotationVelocity = rotVel;
	}
	
	public void SetLeft()
	{
		// Mirrors the sprite horizontally for the left wing.
		this.selfSprite.offset = new Vector2(-this.selfSprite.offset.x, this.selfSprite.offset.y);
		this.selfSprite.scale = new Vector2(-this.selfSprite.scale.x, this.selfSprite.scale.y);
	}
}
