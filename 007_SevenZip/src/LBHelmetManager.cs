/*
 * Scene singleton that maps helmet path strings to meshes, where paths[i] pairs with meshs[i] and
 * an unknown path falls back to the default mesh. Every getter returns null until Awake has stored
 * the instance.
 */
using System;
using UnityEngine;

public class LBHelmetManager : MonoBehaviour
{
	#region Properties

	[SerializeField]
	private Mesh[] meshs;

	[SerializeField]
	private string[] paths;

	[SerializeField]
	private Mesh defaultMesh;

	[SerializeField]
	private Mesh facebookMesh;

	#endregion

	#region Accessors

	public static LBHelmetManager Instance
	{
		get;
		private set;
	}

	#endregion

	#region Methods

	public static Mesh GetMeshByHelmetPath(string helmetPath)
	{
		if (Instance == null)
			return null;
		
		// Matching is exact, so with duplicate paths the first one wins. The found index is used
		// on meshs, so meshs must be at least as long as paths.
		int index = Array.FindIndex(Instance.paths, element => element == helmetPath);

		if (index != -1)
			return Instance.meshs[index];

		return Instance.defaultMesh;
	}

	public static Mesh GetDefaultMesh()
	{
		if (Instance == null)
			return null;

		return Instance.defaultMesh;
	}

	public static Mesh GetFacebookMesh()
	{
		if (Instance == null)
			return null;

		return Instance.facebookMesh;
	}

	#endregion

	#region MonoBehaviour functions

	void Awake()
	{
		Instance = this;
	}

	#endregion
}
