/*
 * Builds a text mesh from a Font glyph table: each character found in the font becomes one
 * coloured quad, laid out left to right and centred horizontally on the object. Setting Text
 * rebuilds only when the string changes, while the Font, Color and Scale setters do not rebuild,
 * so ForceGenerateMesh is needed after them. The component destroys a mesh it created in
 * OnDestroy; a mesh given through SetExternalMesh is kept but still overwritten on every rebuild.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]

[ExecuteInEditMode]
public class FontDrawer : MonoBehaviour 
{
	#region PUBLIC
	public Color Color
	{
		get { return color; }
		set { color = value; }
	}
	
	public string Text
	{
		get { return text; }
		set 
		{ 
			if (text == value)
				return;
			
			text = value; 
			
			GenerateMesh();
		}
	}
	
	public Material Material
	{
		set
		{ 
			Renderer r = renderer;
			   						r.sharedMaterial = value; 
			r.castShadows    = false;
			r.receiveShadows = false;
		}
	}
	
	public Font Font
	{
		get { return font; }
		set { font = value; }
	}
	
	public Vector2 Scale
	{
		get { return scale; }
		set { scale = value; }
	}
	
	public Bounds BoundingBox { get { return mesh.bounds; } }
	
    public void ForceGenerateMesh() {GenerateMesh();}
	
	public void SetExternalMesh(Mesh mesh)
	{
		if (mesh == null)
			return;
		
		// Only a mesh this component created is destroyed; an earlier external mesh is left alone.
		if (this.mesh != null && !externalMesh)
			Destroy(this.mesh);
		
		externalMesh = true;
		
		this.GetComponent<MeshFilter>().sharedMesh = this.mesh = mesh;
	}
	
	public Mesh CurrentMesh {get{return mesh;}}
	#endregion
	
	#region PRIVATE
	[SerializeField] Font font;
	[SerializeField] string text;
	Mesh mesh = null;
	bool externalMesh = false;
	
	[SerializeField] Color color 		= Color.white;
	[SerializeField] Vector2 scale 		= new Vector2(0.01f, 0.01f);
	
	void GenerateMesh()
	{
		if(font == null)
			return;
		
		// Text must be non-null here; an empty string produces an empty mesh.
		int length  = text.Length;
		int length4 = length * 4;
		
		List<Vector3> vertices 		= new List<Vector3>(length4);
		List<Vector2> uv 			= new List<Vector2>(length4);
		List<Color>	  colors		= new List<Color>(length4);
		List<int>     indexes 		= new List<int>(length4);
		
		float ofLines 	= 0;
		float ofLinesV 	= 0;
		
		int steps   = 0;
		int stepsV  = 0;
		
		while(steps < length)
		{
			int index = -1;
			
			// Linear search for the glyph; characters without an entry are skipped and do not
			// advance the pen.
			for (int i = 0, len = font.IDs.Length; i < len; i++)
				if (font.IDs[i] == text[steps])
				{
					index = i;
					break;
				}
			
			if (index < 0)
			{
				steps++;
				continue;
			}
			
			// stepsV counts emitted vertices rather than characters, so skipped characters leave
			// no gaps in the indices.
			int i0 = stepsV;
			int i1 = stepsV + 1;
			int i2 = stepsV + 2;
			int i3 = stepsV + 3;
			
			Vector4 uvs 	= font.UVs[index];
			Vector4 vss		= font.VSs[index];
			Vector3 offset 	= font.OFs[index];
			
			// Glyph size, offset and advance are scaled into local units; with the default 0.01
			// scale an advance of 50 becomes 0.5.
			vss.z *= scale.x;
			vss.w *= scale.y;
			
			offset.x *= scale.x;
			offset.y *= scale.y;
			offset.z *= scale.x;
			
			vss.x = ofLines  + offset.x;
			vss.y = ofLinesV + offset.y;
			
			// Corners run top-left, top-right, bottom-right, bottom-left with y negated, so font y
			// grows downward while mesh y grows upward.
			vertices.Add(new Vector3(vss.x, 				-vss.y, 		0));
			vertices.Add(new Vector3(vss.x + vss.z, 		-vss.y, 		0));
			vertices.Add(new Vector3(vertices[i1].x, 		-vss.y - vss.w, 0));
			vertices.Add(new Vector3(vss.x, 				vertices[i2].y, 0));
			
			uv.Add(new Vector2(uvs.x, uvs.y));
			uv.Add(new Vector2(uvs.z, uvs.y));
			uv.Add(new Vector2(uvs.z, uvs.w));
			uv.Add(new Vector2(uvs.x, uvs.w));
			
			colors.Add(color);
			colors.Add(color);
			colors.Add(color);
			colors.Add(color);
			
			indexes.Add(i0);
			indexes.Add(i1);
			indexes.Add(i2);
			
			indexes.Add(i2);
			indexes.Add(i3);
			indexes.Add(i0);
			
			ofLines += offset.z;
			steps++;
			stepsV += 4;
		}
		
		// Shifting left by half the total advance centres the line: three glyphs with advance 0.5
		// span 1.5 and move left by 0.75.
		ofLines = -ofLines * 0.5f;
		
		// Raises every quad by half the scaled line height.
		float ofLinesVAdder = font.LineHeight * scale.y * 0.5f;
		
		for (int i = 0, len = vertices.Count; i < len; i++)
			vertices[i] += new Vector3(ofLines, ofLinesVAdder, 0);
		
		// Covers a rebuild that runs when no mesh exists yet.
		if (mesh == null)
		{
			externalMesh = false;
			
			mesh = new Mesh();		
			this.GetComponent<MeshFilter>().sharedMesh = mesh;
		}
		
		mesh.Clear();
		
		mesh.vertices  = vertices.ToArray();
		mesh.uv        = uv.ToArray();
		mesh.colors	   = colors.ToArray();
		mesh.triangles = indexes.ToArray();
		mesh.RecalculateBounds();
		
		mesh.name = "text (" + text + ")";
	}
	
	void Awake()
	{
		// A mesh already present at Awake is treated as external and will not be destroyed here.
		if (mesh == null)
		{
			externalMesh = false;
			
			mesh = new Mesh();		
			this.GetComponent<MeshFilter>().sharedMesh = mesh;
		}
		else
		{
			externalMesh = true;
		}
		GenerateMesh();
	}
	
	void OnDestroy()
	{
		if (!externalMesh)
			Destroy(mesh);
	}
	#endregion
}
