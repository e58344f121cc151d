/*
 * Abstract base that forwards Execute, LevelStart and LevelEnd to every power-up in its
 * editor-assigned array, and builds icons only for the power-ups a subclass accepts through
 * NeedToCreateIcon.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class FM2_Manager : MonoBehaviour 
{
	#region Editor ony
	[SerializeField]
	FM2_PowerUpBase[] 		powerups;

	[SerializeField]
	protected Camera 		cameraUI;

	[SerializeField]
	protected Transform 	transformCameraUI;
	#endregion
	
	protected List<FM2_Icon> icons = new List<FM2_Icon>(10);
	protected abstract bool NeedToCreateIcon(FM2_PowerUpBase powerup);

	public virtual void BuildIcons()
	{
        foreach(FM2_PowerUpBase power in powerups)
		{
			if( NeedToCreateIcon(power) )
				icons.Add( power.BuildIcon() );
		}
	}

	public virtual void KillIcons()
	{
		foreach(FM2_Icon icon in icons)
		{
			if(icon != null)
				icon.Kill();
		}

		// BuildIcons only appends, so without this clear between builds the list would keep stale
		// entries.
		icons.Clear();
	}

	public virtual void Execute()
	{
        foreach(FM2_PowerUpBase power in powerups)
		{
			power.Execute();
		}
	}
	
	public virtual void LevelStart()
	{
        foreach(FM2_PowerUpBase power in powerups)
		{
			power.LevelStart();
		}
	}

	public virtual void LevelEnd()
	{
        foreach(FM2_PowerUpBase power in powerups)
		{
			power.LevelEnd();
		}
	}
}
