/*
 * Spawn marker play object. On a non-first Initialize it registers itself as GameInfo's Player,
 * and MakePlayer creates the "_persey/Player" object at the marker's position and then deactivates
 * the marker.
 */
using UnityEngine;

public class PlayerStart : PlayObject
{	
	public override string GetKeyName()
	{
		return "_persey/PlayerStart";
	}
	
	public override void Initialize(bool firstInit)
    {
		if(!firstInit)
		{
        	GameInfo.GetInstance().Player = this;
		}
    }
	
	public void MakePlayer()
	{
		PlayObjectStorage.GetInstance().CreatePlayObjectByName("_persey/Player", transform.position,Quaternion.identity, null, false);
		PlayObjectStorage.GetInstance().DeactivatePlayObject(this);	
	}
	
	void Update()
	{
	}
}
