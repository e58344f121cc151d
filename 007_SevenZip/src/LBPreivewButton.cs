/*
 * Singleton box button for the preview panel. A click hides LBPreview, and pressing or releasing
 * it changes nothing visually.
 */
using UnityEngine;

public class LBPreivewButton : BoxButton 
{
	#region Accessors

	public static LBPreivewButton Instance
	{
		get;
		private set;
	}

	#endregion

	#region MonoBehaviour functions

	void Awake()
	{
		Instance = this;
	}

	#endregion

	#region Methods

	public override void Down()
	{

	}

	public override void Click()
	{
		LBPreview.Instance.Hide();
	}

	public override void Out()
	{

	}

	#endregion
}
