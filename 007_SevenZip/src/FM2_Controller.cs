/*
 * Base component whose level start and end hooks do nothing unless overridden.
 */
using UnityEngine;

public class FM2_Controller : MonoBehaviour 
{
	#region PUBLIC
	public virtual void Execute_LevelStart() {}
	public virtual void Execute_LevelEnd() {}
	#endregion
}
