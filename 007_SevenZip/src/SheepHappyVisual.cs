/*
 * Plays the jump and down clips on the ModelSheme found at Awake. Without one, it logs a warning
 * and both calls do nothing.
 */
using UnityEngine;

public class SheepHappyVisual : MonoBehaviour
{
	
	private const string ANIM_JUMP = "jump";
	private const string ANIM_DOWN = "down";
	
	private ModelSheme md;
	
	private void Awake () {
		ComponentBase c = GetComponent<ModelSheme>();
		if (c)
			md = (ModelSheme)c;
		else
			Debug.LogWarning ("SheepHappyVisual modelScheme is NULL.");
	}
	
	
	public void Jump()
	{
		if(md) md.Play( ANIM_JUMP );
	}
	
	public void Down()
	{
		if(md) md.Play( ANIM_DOWN );
	}
}
