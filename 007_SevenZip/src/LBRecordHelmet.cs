/*
 * Clickable helmet icon on a leaderboard row. Show enables its renderer, takes its mesh from
 * LBHelmetManager by path, and registers it with BoxButtonListener; a click asks the parent
 * LeaderboardRecord to open the preview. Awake must run before Show because it caches the mesh
 * filter.
 */
using UnityEngine;

public class LBRecordHelmet : BoxButton 
{
	#region Properties

	private MeshFilter meshFilter;

	private MeshRenderer selfMeshRenderer;

	private LeaderboardRecord parentRecord;

	#endregion

	#region Accessors

	private MeshRenderer SelfMeshRenderer
	{
		get 
		{ 
			if (selfMeshRenderer == null)
				selfMeshRenderer = renderer as MeshRenderer;

			return selfMeshRenderer;
		}
	}
	
	/// <summary>
	/// Returns the renderer's shared material, not a per-instance copy.
	/// </summary>
	public Material CurrentMaterial
	{
		get { return SelfMeshRenderer.sharedMaterial; }
	}

	#endregion

	#region MonoBehaviour functions

	void Awake()
	{
		meshFilter = GetComponent<MeshFilter>();
		// The parent transform must hold a LeaderboardRecord, because Click calls into it.
		parentRecord = transform.parent.GetComponent<LeaderboardRecord>();
	}

	#endregion

	#region Methods

	public void Show(string helmetPath)
	{
		SelfMeshRenderer.enabled = true;

		// An unknown path gets the default mesh. With no LBHelmetManager instance the mesh becomes
		// null.
		meshFilter.sharedMesh = LBHelmetManager.GetMeshByHelmetPath(helmetPath);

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

		parentRecord.ShowPreview();
	}

	public override void Out()
	{
		transform.localScale = Vector3.one;
	}

	#endregion
}
