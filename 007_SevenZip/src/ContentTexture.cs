using UnityEngine;

/// <summary>
/// A texture shown in a content cell on a quad of the given height, as wide as the texture's
/// aspect makes it, drawn with a material of the given shader.
/// </summary>
public class ContentTexture : ContentGameObject
{
	public ContentTexture(Texture2D texture, float height, Vector2 anchor, Shader shader) : base(CreateQuad(texture, height, shader), anchor)
	{
	}

	private static GameObject CreateQuad(Texture2D texture, float height, Shader shader)
	{
		float width = (float)texture.width / texture.height * height;
		float x = width * 0.5f;
		float y = height * 0.5f;

		Mesh mesh = new Mesh();
		mesh.vertices = new Vector3[] { new Vector3(-x, y, 0f), new Vector3(x, y, 0f), new Vector3(x, -y, 0f), new Vector3(-x, -y, 0f) };
		mesh.uv = new Vector2[] { new Vector2(0f, 1f), new Vector2(1f, 1f), new Vector2(1f, 0f), new Vector2(0f, 0f) };
		mesh.triangles = new int[] { 0, 1, 2, 2, 3, 0 };
		mesh.RecalculateBounds();

		GameObject go = new GameObject("ContentTexture");
		go.AddComponent<MeshFilter>().sharedMesh = mesh;
		Material material = new Material(shader);
		material.mainTexture = texture;
		MeshRenderer meshRenderer = go.AddComponent<MeshRenderer>();
		meshRenderer.sharedMaterial = material;
		meshRenderer.castShadows = false;
		meshRenderer.receiveShadows = false;
		return go;
	}
}
