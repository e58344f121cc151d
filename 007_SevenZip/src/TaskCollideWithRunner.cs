using UnityEngine;

/// <summary>
/// Counted mission; points come from game code via AddPoint.
/// </summary>
public class TaskCollideWithRunner : TaskPoints
{
	
}
