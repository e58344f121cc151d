using UnityEngine;

/// <summary>
/// The head of the hero riding a sheep: the emotion conditions are off and it shows the riding face.
/// </summary>
public class Cmp_PlayerSheepRiderHead : Cmp_PlayerHeadModel
{
	public override void Initialize(bool firstInit)
	{
		EmotionConditionsEnable(false);
		if (!PlayerEmotionManager.IsEmotionLocked)
		{
			AnimateEmotion(PlayerEmotions.ONSHEEP);
		}
		base.Initialize(firstInit);
	}
}
