/*
 * Picks one of the listed texture names at random on each refresh and shows it from the sprite's
 * own atlas; disabling does nothing.
 */
using UnityEngine;

public class MultySpectator : Spectator
{
	[SerializeField]
	public string[] textureNames;
	
	public override void Refresh()
	{
		exSprite sprite = GetComponent<exSprite>();
		exAtlas atlas = sprite.atlas;
		
		int width = textureNames.Length;
		float res = (float)random.NextDouble();
		int ix = (int) (res * width);
		sprite.SetSprite(atlas, atlas.GetIndexByName(textureNames [ix]), false);
	}
	
	public override void Disable()
	{
	}
}
