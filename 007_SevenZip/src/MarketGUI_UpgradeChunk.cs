/*
 * Builds stretchable strip meshes from a reference mesh: three quads over eight vertices, with
 * fixed-width end caps and a middle that fills the rest, centred on the origin.
 * MakeProgressBarMesh sizes the strip from a given inner width, and MakeMesh sizes it from one of
 * chunksCount slots across another mesh. MakeMesh falls back to CopyMeshWithResize when the caps
 * do not fit.
 */
using UnityEngine;

public class MarketGUI_UpgradeChunk : MonoBehaviour 
{	
	public static Mesh MakeProgressBarMesh(Mesh side, float width)
	{
		// Cap width comes from side vertices 0 and 1, and height from vertices 0 and 2; with caps
		// 0.2 wide and width 1, the strip spans -0.7 to 0.7.
		float chunkWidth = side.vertices[1].x - side.vertices[0].x;
		float totalWidth = (chunkWidth * 2) + width;
		
		float x1 = -totalWidth * 0.5f;
		float x2 = totalWidth * 0.5f;
		
		float y1 = side.vertices[0].y;
		float y2 = side.vertices[2].y;
		
		
		Mesh copy = new Mesh();
		
		Vector3[] vertices = new Vector3[8];
		
		vertices[0] = new Vector3(x1, y1, 0);
		vertices[1] = new Vector3(x1 + chunkWidth, y1, 0);
		vertices[2] = new Vector3(x1, y2, 0);
		vertices[3] = new Vector3(x1 + chunkWidth, y2, 0);
		vertices[4] = new Vector3(x2 - chunkWidth, y1, 0);
		vertices[5] = new Vector3(x2 - chunkWidth, y2, 0);
		vertices[6] = new Vector3(x2, y1, 0);
		vertices[7] = new Vector3(x2, y2, 0);
		
		copy.vertices = vertices;
		copy.triangles = new int[] {
			0,2,1,
			1,2,3,
			1,3,4,
			3,5,4,
			4,5,6,
			6,5,7
		};
		
		Vector2[] uvs = new Vector2[8];
		Vector2 border = new Vector2(-0.001f, 0);
		
		uvs[0] = side.uv[0];
		uvs[1] = side.uv[1] + border;
		uvs[2] = side.uv[3];
		uvs[3] = side.uv[2] + border;
		
		// The middle quad's two ends share the cap's inner-edge UVs, shifted 0.001 left in u, so
		// it stretches that single column.
		uvs[4] = side.uv[1] + border;
		uvs[5] = side.uv[2] + border;
		
		uvs[6] = side.uv[0];
		uvs[7] = side.uv[3];

		copy.uv = uvs;
		copy.RecalculateBounds();
		return copy;
	}

	private static Mesh CopyMeshWithResize(Mesh refMesh, float width)
	{
		float halfW = width * 0.5f;
		
		Vector3[] cVertices = refMesh.vertices;
		for(int i = 0; i < cVertices.Length; i++)
		{
			// Vertices at x = 0 go to the left edge, as only positive x maps right.
			cVertices[i].x = (cVertices[i].x > 0) ? halfW : -halfW;
		}
		
		Mesh copy = new Mesh();
		copy.vertices = cVertices;
		copy.uv = refMesh.uv;
		copy.triangles = refMesh.triangles;
		copy.RecalculateBounds();
		return copy;
	}

	public static Mesh MakeMesh(Mesh refMesh, Mesh widthMesh, float chunkSideWidth = 0.333333f, float sideOffset = 0.01f, int chunksCount = 5)
	{
		// For a 5-wide widthMesh, 5 chunks and sideOffset 0.01, each chunk is 0.98 wide; with a
		// 0.3-wide refMesh and chunkSideWidth 1/3, the caps take 0.1 each, leaving 0.78 for the
		// middle.
		float width = widthMesh.bounds.size.x / chunksCount - sideOffset * 2f;
		
		float halfW = width * 0.5f;
		
		float width2 = width - chunkSideWidth * refMesh.bounds.size.x * 2;
		float halfW2 = width2 * 0.5f;

		float x2 = halfW;
		
		float off = refMesh.bounds.size.y;
		float halfOff = off * 0.5f;
		
		// True only when the middle width is negative, meaning the caps are wider than the chunk.
		if(halfW2 < -halfW2) {
			return CopyMeshWithResize(refMesh, width);
		}

		Mesh copy = new Mesh();
		
		Vector3[] vertices = new Vector3[8];
		vertices[0] = new Vector3(-halfW, -halfOff, 0);
		vertices[1] = new Vector3(-halfW2, -halfOff, 0);
		vertices[2] = new Vector3(-halfW, halfOff, 0);
		vertices[3] = new Vector3(-halfW2, halfOff, 0);
		vertices[4] = new Vector3(halfW2, -halfOff, 0);
		vertices[5] = new Vector3(halfW2, halfOff, 0);
		vertices[6] = new Vector3(halfW, -halfOff, 0);
		vertices[7] = new Vector3(halfW, halfOff, 0);
		
		copy.vertices = vertices;
		copy.triangles = new int[] {
			0,2,1,
			1,2,3,
			1,3,4,
			3,5,4,
			4,5,6,
			6,5,7
		};
		
		float bx1 = refMesh.uv[0].x;
		float bx2 = refMesh.uv[2].x;
		float by1 = refMesh.uv[0].y;
		float by2 = refMesh.uv[2].y;
		
		// Inner cap edges sample the texture at the same fraction chunkSideWidth uses for their
		// geometric width.
		float etbx1 = MathUtil.Lerp(bx1, bx2, chunkSideWidth);
		float etbx2 = MathUtil.Lerp(bx1, bx2, 1 - chunkSideWidth);
		
		Vector2[] uvs = new Vector2[8];
		uvs[0] = new Vector2(bx1, by1);
		uvs[1] = new Vector2(etbx1, by1);
		uvs[2] = new Vector2(bx1, by2);
		uvs[3] = new Vector2(etbx1, by2);
		
		uvs[4] = new Vector2(etbx2, by1);
		uvs[5] = new Vector2(etbx2, by2);
		
		uvs[6] = new Vector2(bx2, by1);
		uvs[7] = new Vector2(bx2, by2);
		copy.uv = uvs;
		copy.RecalculateBounds();
		return copy;
	}

}
