/*
 * Makes the cloak collectable during pursuit. It moves the object to the "Default" layer while the
 * player is a PlayerFall and back to "_obstacles/Coin" otherwise; touching it during pursuit
 * deactivates the cloak and calls PlayerCloakLife.NewCloak.
 */
using UnityEngine;

public class Cmp_BonusCloakCollision : MonoBehaviour
{
	[SerializeField]
	private PlayObject playObject;
	
	private bool isDead;
	
	private int layerDead;
	
	private int layerLive;
	
	private void Awake()
	{
		this.layerLive = LayerMask.NameToLayer("_obstacles/Coin");
		this.layerDead = LayerMask.NameToLayer("Default");
	}
	
	private void SetLayer(bool dead)
	{
		// The layer is reassigned only when the falling state changes.
		if (dead == this.isDead)
		{
			return;
		}
		this.isDead = dead;
		this.gameObject.layer = dead ? this.layerDead : this.layerLive;
	}
	
	private void LateUpdate()
	{
		PlayObject player = GameInfo.GetInstance().Player;
		if (player != null)
		{
			this.SetLayer(player is PlayerFall);
		}
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		// playObject must reference a Cmp_BonusCloak.
		if ((this.playObject as Cmp_BonusCloak).State == Cmp_BonusCloak.CloakState.PURSUIT)
		{
			PlayObjectStorage.GetInstance().DeactivatePlayObject(this.playObject);
			PlayerCloakLife.NewCloak();
		}
	}
}
