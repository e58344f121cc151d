/*
 * A spectator that keeps its fixed sprite: refreshing and disabling do nothing.
 */
using UnityEngine;

public class SingleSpectator : Spectator
{	
	public override void Refresh()
	{
	}
	
	public override void Disable()
	{
	}
	
}
