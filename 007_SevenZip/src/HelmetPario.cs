/*
 * Plays helmet-specific jump sounds. It subscribes as a listener to the player, or to the sheep
 * rider when player is null, and unsubscribes the same way on destroy. The first Jump after a
 * landing plays the jump sound, and any further Jump before LandGround plays the bounce sound. The
 * other listener callbacks are empty.
 */
using UnityEngine;

public class HelmetPario : HelmetBase, IPlayer, IPlayerSheepRider
{
	public override string[] GetDescription()
	{
		return this.description;
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		// Subscribes only on first initialization and only while the component is enabled, so
		// re-initializing does not add a second listener.
		if (firstInit && base.enabled)
		{
			if (this.player != null)
			{
				// Only one listener is ever added, because the sheep rider is used only when
				// player is null.
				this.player.AddListener(this);
			}
			else if (this.playerSheepRider != null)
			{
				this.playerSheepRider.AddListener(this);
			}
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this.player != null)
		{
			this.player.RemoveListener(this);
		}
		else if (this.playerSheepRider != null)
		{
			this.playerSheepRider.RemoveListener(this);
		}
	}

	public void Created()
	{
	}

	public void Run()
	{
	}

	public void Jump()
	{
		// LandGround sets this flag back to true, so exactly one jump sound plays per landing.
		// Later jumps in the air play the bounce sound.
		if (this.triggerJump)
		{
			SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceJump, SoundsPlayer.Instance.GetFoldexIndex(this.soundPathJump), QueueType.NotEnqueueForce);
			this.triggerJump = false;
		}
		else
		{
			SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceJump, SoundsPlayer.Instance.GetFoldexIndex(this.soundPathBounce), QueueType.NotEnqueueForce);
		}
	}

	public void Die()
	{
	}

	public void DieOf(PlayObject killer)
	{
	}

	public void LandGround()
	{
		this.triggerJump = true;
	}

	public void Levitation()
	{
	}

	public void CollisionWith(string tag, bool isJumpDown)
	{
	}

	public void Invulnerable(float time)
	{
	}

	public void PlayerEvent(EPlayerEvent plEvent, object obj)
	{
	}

	public void InHole()
	{
	}

	public void ChangeToPlayer()
	{
	}

	[SerializeField]
	private string[] description;

	private string soundPathJump = "Helmet/Pario/Jump";

	private string soundPathBounce = "Helmet/Pario/Bounce";

	/// <summary>
	/// Starts true so the very first jump uses the jump sound.
	/// </summary>
	private bool triggerJump = true;
}
