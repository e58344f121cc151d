/*
 * Box button on a leaderboard record that posts a Facebook message when clicked. Show makes it
 * visible and registers it with BoxButtonListener using the value 4, Hide reverses both steps, and
 * Down and Out scale it to 1.2 and back.
 */
using UnityEngine;

public class LBRecordFacebook : BoxButton 
{
	#region Properties

	private MeshRenderer selfRenderer;

	#endregion

	#region Accessors

	private MeshRenderer SelfMeshRenderer
	{
		get 
		{ 
			// The renderer is cast to MeshRenderer and cached on first access.
			if (selfRenderer == null)
				selfRenderer = renderer as MeshRenderer;

			return selfRenderer;
		}
	}

	#endregion

	#region Methods

	public void Show()
	{
		SelfMeshRenderer.enabled = true;

		BoxButtonListener.GetInstance().AddButton(this, 4);
	}

	public void Hide()
	{
		SelfMeshRenderer.enabled = false;
		
		BoxButtonListener.GetInstance().RemoveButton(this);
	}

	public override void Down()
	{
		transform.localScale = Vector3.one * 1.2f;
	}

	public override void Click()
	{
		Out();

		FacebookListener.PostMessage();
	}

	public override void Out()
	{
		transform.localScale = Vector3.one;
	}

	#endregion
}
