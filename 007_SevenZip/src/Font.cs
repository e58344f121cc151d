/*
 * Serialized glyph table read by FontDrawer: parallel arrays indexed by glyph, where IDs holds the
 * character code each entry matches, UVs its texture rectangle, VSs its quad size in z and w, and
 * OFs its x and y offset plus advance in z.
 */
using UnityEngine;

public class Font : MonoBehaviour 
{
	#region PUBLIC
	public byte[] IDs
	{
		get { return ids; }
		set { ids = value; }
	}
	
	public Vector4[] UVs
	{
		get { return uvs; }
		set { uvs = value; }
	}
	
	public Vector4[] VSs 
	{
		get { return vss; }
		set { vss = value; }
	}
	
	public Vector3[] OFs 
	{
		get { return ofs; }
		set { ofs = value; }
	}
	
	public Vector2 Scale
	{
		get { return scale; }
		set { scale = value; }
	}
	
	public float LineHeight
	{
		get { return lineHeight; }
		set { lineHeight = value; }
	}
	#endregion
		
	#region PRIVATE
	/// <summary>
	/// Stored as bytes, so characters above code 255 never match an entry.
	/// </summary>
	[SerializeField] byte[] 	ids;
	[SerializeField] Vector4[] 	uvs;
	[SerializeField] Vector4[] 	vss;
	[SerializeField] Vector3[] 	ofs;
	[SerializeField] Vector2 	scale;
	[SerializeField] float 		lineHeight = 0;
	#endregion
}
