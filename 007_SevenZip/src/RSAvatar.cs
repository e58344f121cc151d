/*
 * Draws one leaderboard entry: a textured quad for the avatar picture, plus a crown for the top
 * three places, a numeric place label and an up or down marker. Start must run before ShowEmpty or
 * ShowRecord. It creates the per-instance quad and material they write to, and the quad shared by
 * entries without a picture.
 */
using UnityEngine;

public class RSAvatar : MonoBehaviour
{
	private Renderer selfRenderer = null;
	private MeshFilter selfMFilter = null;
	[SerializeField]
	private exSprite positionMarker = null;
	[SerializeField]
	private exSprite crown = null;
	[SerializeField]
	private exSpriteFont positionText = null;
	[SerializeField]
	private Texture2D facebookTexture = null;
	[SerializeField]
	private Texture2D emptyAvatarTexture = null;
	
	/// <summary>
	/// Shared by every avatar and built only by the first Start that finds it missing; OnDestroy
	/// destroys just the per-instance mesh and material.
	/// </summary>
	private static Mesh emptyAvatarMesh = null;
	
	private Material avatarMat = null;
	private Mesh mesh = null;
	
	private Renderer SelfRenderer
	{
		get
		{
			if (selfRenderer == null)
			{
				selfRenderer = renderer;
			}
			return selfRenderer;
		}
	}
	
	private MeshFilter SelfMFilter
	{
		get
		{
			if (selfMFilter == null)
			{
				selfMFilter = GetComponent<MeshFilter>();
			}
			return selfMFilter;
		}
	}
	
	public void ShowEmpty()
	{
		exPlane[] planes = GetComponentsInChildren<exPlane>();
		foreach (exPlane item in planes)
		{
			item.enabled = false;
		}
		SelfRenderer.enabled = true;
		avatarMat.mainTexture = facebookTexture;
	}
	
	public void ShowRecord(Texture2D avatar, int position, DifType type = DifType.NoDif)
	{
		exPlane[] planes = GetComponentsInChildren<exPlane>();
		foreach (exPlane item in planes)
		{
			item.enabled = true;
		}
		SelfRenderer.enabled = true;
		
		// Entries without a picture get the placeholder texture on the shared quad.
		if (avatar == null)
		{
			avatar = emptyAvatarTexture;
			SelfMFilter.sharedMesh = emptyAvatarMesh;
		}
		else
		{
			SelfMFilter.sharedMesh = mesh;
		}
		avatarMat.mainTexture = avatar;
		
        // Places 1 to 3 use a crown sprite picked from crownNames at place minus one, other
        // positive places print the number, and zero or below prints a dash; each branch disables
        // whichever of crown or label it doesn't use.
        if (position <= 0)
        {
            crown.enabled = false;
            positionText.text = "-";
        }
        else if (position <= 3)
        {
            positionText.enabled = false;
            crown.SetSprite(crown.atlas, crown.atlas.GetIndexByName(LeaderboardRecord.crownNames[position-1]), false);
        }
		else
        {
            crown.enabled = false;
			positionText.text = position.ToString();
        }

		Vector2 scl = positionMarker.scale;
		// Down flips the marker vertically and tints it red, Up keeps it upright and tints it
		// green, and any other value hides it.
		switch (type)
		{
		case DifType.Down:
			scl.y = MathUtil.Abs(scl.y) * -1f;
			positionMarker.color = new Color(248f/255f, 53f/255f, 28f/255f, 1f);
			break;
		case DifType.Up:
			scl.y = MathUtil.Abs(scl.y);
			positionMarker.color = new Color(95f/255f, 175f/255f, 37f/255f, 1f);
			break;
		default:
			positionMarker.enabled = false;
			break;
		}
		positionMarker.scale = scl;
	}
	
	public void Hide()
	{
		exPlane[] planes = GetComponentsInChildren<exPlane>();
		foreach (exPlane item in planes)
		{
			item.enabled = false;
		}
		SelfRenderer.enabled = false;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Builds a 1.3 by 1.3 quad centred on the origin, with UVs covering the whole texture, as
		// triangles 0-1-2 and 2-3-0.
		float x = 0.65f;
		float y = 0.65f;
		
		mesh = new Mesh();
		Vector3[] v3 = new Vector3[4];
		Vector2[] v2 = new Vector2[4];
		int[] ints = new int[6];
		
		v3[0] = new Vector3(-1f * x, -1f * y, 0f);
		v3[1] = new Vector3(1f * x, -1f * y, 0f);
		v3[2] = new Vector3(1f * x, 1f * y, 0f);
		v3[3] = new Vector3(-1f * x, 1f * y, 0f);
		v2[0] = new Vector2(0f, 0f);
		v2[1] = new Vector2(1f, 0f);
		v2[2] = new Vector2(1f, 1f);
		v2[3] = new Vector2(0f, 1f);
		ints[0] = 0;
		ints[1] = 1;
		ints[2] = 2;
		ints[3] = 2;
		ints[4] = 3;
		ints[5] = 0;
		
		mesh.vertices = v3;
		mesh.uv = v2;
		mesh.triangles = ints;
		
		SelfMFilter.sharedMesh = mesh;
		
		// Each avatar owns its material, so setting mainTexture on one leaves the others
		// unchanged.
		avatarMat = new Material(Shader.Find("Custom/Atlas/Flat"));
		SelfRenderer.sharedMaterial = avatarMat;
			
		if (emptyAvatarMesh == null)
		{
			emptyAvatarMesh = new Mesh();
			v3 = new Vector3[4];
			
			v3[0] = new Vector3(-1f * x, -1f * y, 0f);
			v3[1] = new Vector3(1f * x, -1f * y, 0f);
			v3[2] = new Vector3(1f * x, 1f * y, 0f);
			v3[3] = new Vector3(-1f * x, 1f * y, 0f);
			
			emptyAvatarMesh.vertices = v3;
			emptyAvatarMesh.uv = 	(new Vector2[]{
					new Vector2(0f, 0f),
					new Vector2(1f, 0f),
					new Vector2(1f, 1f),
					new Vector2(0f, 1f),
				});
			emptyAvatarMesh.triangles = (new int[]{
					0, 1, 2, 2, 3, 0,
				});
		}
	}
	
	void OnDestroy()
	{
		Destroy(avatarMat);
		Destroy(mesh);
	}
}
