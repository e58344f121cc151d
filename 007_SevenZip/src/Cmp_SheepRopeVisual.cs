/*
 * Plays one of the configured rope clips at random on each Initialize. GetInfoAboutSprite reports
 * the sprite index and the chosen clip index in the form SheepFly.SetInfoAboutSprite accepts.
 */
using UnityEngine;

public class Cmp_SheepRopeVisual : Cmp_VisualBase
{
	public exSprite sprite;
	public exSpriteAnimation animation;
	public string[] animNames;
	
	private int type;
	
	public override void Initialize (bool firstInit) {
		base.Initialize (firstInit);
		type = Random.Range(0,animNames.Length);
		animation.Play( animNames[type] );
	}

	public void GetInfoAboutSprite(out int spriteIndex, out int type)
	{
		spriteIndex = sprite.index;
		type = this.type;
	}
}
