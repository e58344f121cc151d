using UnityEngine;

/// <summary>
/// Implementation of collision component for Bonus
/// </summary>
public class Cmp_BonusCollision : ComponentBase {
    /// <summary>
    /// Get/Set parent - Bonus
    /// </summary>
    public Bonus Parent { get; set; }

    /// <summary>
    /// Initialize component
    /// </summary>
    /// <param name="firstInit">Is first init</param>
    public override void Initialize( bool firstInit ) { }

    /// <summary>
    /// Default behaviour for Bonus
    /// If play hit Bonus - he collected
    /// </summary>
    /// <param name="other">Collider</param>
    void OnTriggerEnter(Collider other) {
        GameObject collidingGameObject = other.gameObject;
        // Nothing is collected while the bonus reports it cannot be collected, whatever touched
        // it.
        if (!Parent.CanCollect)
            return;

        // A special bonus accepts the battle tag but never a sheep, and it returns here so the
        // shield and sheep rules below never apply to it.
        if (Parent is BonusSpecial) {
            if (collidingGameObject.CompareTag("Player") ||
                collidingGameObject.CompareTag("PlayerSheepRider") ||
                collidingGameObject.CompareTag("PlayerBullRider") ||
                collidingGameObject.CompareTag("BattleGermes"))
            {
                Parent.OnCollected();
            }
            return;
        }

        if (Parent is BonusShield && (Parent as BonusShield).needToDeactivate)
        	return;

        // A sheep counts only while it keeps running with the player, so a sheep left behind
        // cannot pick things up.
        if (collidingGameObject.CompareTag("Player") ||
		    collidingGameObject.CompareTag("PlayerSheepRider") ||
		    collidingGameObject.CompareTag("PlayerBullRider") ||
		    ( collidingGameObject.CompareTag("Sheep") && 
			    collidingGameObject.GetComponent<Sheep>().IsContinueRunWithPlayer) )
			    Parent.OnCollected();
		}
	}
