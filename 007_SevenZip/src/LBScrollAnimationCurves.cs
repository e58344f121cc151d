/*
 * Singleton that holds three animation curves set in the inspector and exposes them read-only. The
 * instance is assigned in Start rather than Awake, so Instance stays null for any caller that
 * reads it before this object's Start has run.
 */
using UnityEngine;

public class LBScrollAnimationCurves : MonoBehaviour 
{
	#region Properties

	[SerializeField] AnimationCurve increaserCurve;

	[SerializeField] AnimationCurve decreaserCurve;

	[SerializeField] AnimationCurve moveCurve;
    
	#endregion
	
	#region Accessors
	
	public AnimationCurve IncreaserCurve
	{
		get { return increaserCurve; }
	}
	
	public AnimationCurve DecreaserCurve
	{
		get { return decreaserCurve; }
	}
	
	public AnimationCurve MoveCurve
	{
		get { return moveCurve; }
	}

	public static LBScrollAnimationCurves Instance
	{
		get;
		private set;
	}
	
	#endregion

    #region MonoBehaviour functions

    void Start()
    {
        Instance = this;
    }

    #endregion
}
