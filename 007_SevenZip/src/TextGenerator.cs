using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds text meshes from a Font's glyph tables for TextRenderer and SimpleTextRenderer, and makes
/// ready text objects. Lines are split at '\n' and laid out one font line height apart; glyphs the
/// font lacks are skipped. The default generator is the prefab at TextGenerators/Default in
/// Resources, one per TextGeneratorType.
/// </summary>
public class TextGenerator : MonoBehaviour
{
	private const string RESOURCES_FOLDER = "TextGenerators/";

	/// <summary>
	/// A shadow sits this far behind its text.
	/// </summary>
	private const float SHADOW_DEPTH = 0.01f;

	private static TextGenerator defaultGenerator;

	[SerializeField]
	private Font font;

	[SerializeField]
	private Material fontMaterial;

	public Material FontMaterial
	{
		get { return fontMaterial; }
	}

	public static TextGenerator GetDefaultTextGenerator()
	{
		if (defaultGenerator == null)
		{
			defaultGenerator = (TextGenerator)Resources.Load(RESOURCES_FOLDER + TextGeneratorType.Default, typeof(TextGenerator));
		}
		return defaultGenerator;
	}

	/// <summary>
	/// A new object with a TextRenderer that uses this generator.
	/// </summary>
	public GameObject CreateTextRenderer(string text, Color color, Vector3 offset, Vector3 angle, Vector3 scale, TextAlignmentEx align, TextAnchor anchor)
	{
		GameObject go = new GameObject("Text");
		TextRenderer textRenderer = go.AddComponent<TextRenderer>();
		textRenderer.SetGenerator(this);
		textRenderer.SetParameters(text, color, offset, angle, scale, align, anchor);
		return go;
	}

	/// <summary>
	/// A new object with a SimpleTextRenderer that uses this generator.
	/// </summary>
	public GameObject CreateTextRenderer(string text, Color color, Vector2 scale, TextAnchor anchor = TextAnchor.MiddleCenter)
	{
		GameObject go = new GameObject("Text");
		SimpleTextRenderer textRenderer = go.AddComponent<SimpleTextRenderer>();
		textRenderer.SetGenerator(this);
		textRenderer.SetParameters(text, color, scale, anchor);
		return go;
	}

	/// <summary>
	/// The text with a copy in shadowColor as its child, moved by shadowOffset and drawn behind it.
	/// </summary>
	public GameObject CreateTextRendererWithShadow(string text, Color color, Color shadowColor, Vector3 offset, Vector3 shadowOffset, Vector3 angle, Vector3 scale, TextAlignmentEx align, TextAnchor anchor)
	{
		GameObject go = CreateTextRenderer(text, color, offset, angle, scale, align, anchor);
		GameObject shadow = CreateTextRenderer(text, shadowColor, offset + shadowOffset, angle, scale, align, anchor);
		shadow.name = "Shadow";
		shadow.transform.parent = go.transform;
		shadow.transform.localPosition = new Vector3(0f, 0f, SHADOW_DEPTH);
		return go;
	}

	/// <summary>
	/// Fills mesh (made when null) with the text, scaled, rotated by the Euler angle and then moved
	/// by offset. False when nothing is drawable: no font or no glyph of the text in it.
	/// </summary>
	public bool GenerateTextMesh(ref Mesh mesh, string text, ref Color color, ref Vector3 offset, ref Vector3 angle, ref Vector3 scale, TextAlignmentEx align, TextAnchor anchor)
	{
		return Generate(ref mesh, text, color, offset, angle, scale, align, anchor);
	}

	/// <summary>
	/// As GenerateTextMesh with no offset or rotation; lines line up on the anchor's side.
	/// </summary>
	public bool GenerateSimpleTextMesh(ref Mesh mesh, string text, ref Color color, ref Vector2 scale, TextAnchor anchor)
	{
		TextAlignmentEx align = TextAlignmentEx.Center;
		switch (anchor)
		{
		case TextAnchor.UpperLeft:
		case TextAnchor.MiddleLeft:
		case TextAnchor.LowerLeft:
			align = TextAlignmentEx.Left;
			break;
		case TextAnchor.UpperRight:
		case TextAnchor.MiddleRight:
		case TextAnchor.LowerRight:
			align = TextAlignmentEx.Right;
			break;
		}
		return Generate(ref mesh, text, color, Vector3.zero, Vector3.zero, scale, align, anchor);
	}

	private bool Generate(ref Mesh mesh, string text, Color color, Vector3 offset, Vector3 angle, Vector2 scale, TextAlignmentEx align, TextAnchor anchor)
	{
		if (font == null || string.IsNullOrEmpty(text))
		{
			return false;
		}

		string[] lines = text.Split('\n');
		float lineHeight = font.LineHeight * scale.y;
		List<Vector3> vertices = new List<Vector3>();
		List<Vector2> uv = new List<Vector2>();
		List<int> lineStarts = new List<int>();
		List<float> lineWidths = new List<float>();
		float blockWidth = 0f;

		// Each line is laid out from x 0 with its top at -lineIndex * lineHeight; glyph offsets grow
		// downward as in FontDrawer.
		for (int l = 0; l < lines.Length; l++)
		{
			lineStarts.Add(vertices.Count);
			float cursor = 0f;
			float top = l * lineHeight;
			string line = lines[l];
			for (int c = 0; c < line.Length; c++)
			{
				int index = GlyphIndex(line[c]);
				if (index < 0)
				{
					continue;
				}
				Vector4 uvs = font.UVs[index];
				Vector4 size = font.VSs[index];
				Vector3 glyphOffset = font.OFs[index];
				float x = cursor + glyphOffset.x * scale.x;
				float y = top + glyphOffset.y * scale.y;
				float w = size.z * scale.x;
				float h = size.w * scale.y;
				vertices.Add(new Vector3(x, -y, 0f));
				vertices.Add(new Vector3(x + w, -y, 0f));
				vertices.Add(new Vector3(x + w, -y - h, 0f));
				vertices.Add(new Vector3(x, -y - h, 0f));
				uv.Add(new Vector2(uvs.x, uvs.y));
				uv.Add(new Vector2(uvs.z, uvs.y));
				uv.Add(new Vector2(uvs.z, uvs.w));
				uv.Add(new Vector2(uvs.x, uvs.w));
				cursor += glyphOffset.z * scale.x;
			}
			lineWidths.Add(cursor);
			blockWidth = Mathf.Max(blockWidth, cursor);
		}
		lineStarts.Add(vertices.Count);

		if (vertices.Count == 0)
		{
			return false;
		}

		// Lines are aligned inside the widest one; Wide spreads the glyphs of a shorter line over
		// the full width.
		for (int l = 0; l < lines.Length; l++)
		{
			int first = lineStarts[l];
			int glyphs = (lineStarts[l + 1] - first) / 4;
			float spare = blockWidth - lineWidths[l];
			for (int g = 0; g < glyphs; g++)
			{
				float shift = 0f;
				switch (align)
				{
				case TextAlignmentEx.Center:
					shift = spare * 0.5f;
					break;
				case TextAlignmentEx.Right:
					shift = spare;
					break;
				case TextAlignmentEx.Wide:
					shift = glyphs > 1 ? spare * g / (glyphs - 1) : spare * 0.5f;
					break;
				}
				for (int v = first + g * 4; v < first + g * 4 + 4; v++)
				{
					vertices[v] += new Vector3(shift, 0f, 0f);
				}
			}
		}

		float blockHeight = lines.Length * lineHeight;
		Vector3 anchorShift = new Vector3(-blockWidth * AnchorX(anchor), blockHeight * AnchorY(anchor), 0f);
		Quaternion rotation = Quaternion.Euler(angle);
		Color[] colors = new Color[vertices.Count];
		int[] triangles = new int[vertices.Count / 4 * 6];
		for (int v = 0; v < vertices.Count; v++)
		{
			vertices[v] = rotation * (vertices[v] + anchorShift) + offset;
			colors[v] = color;
		}
		for (int q = 0, t = 0; q < vertices.Count; q += 4, t += 6)
		{
			triangles[t] = q;
			triangles[t + 1] = q + 1;
			triangles[t + 2] = q + 2;
			triangles[t + 3] = q + 2;
			triangles[t + 4] = q + 3;
			triangles[t + 5] = q;
		}

		if (mesh == null)
		{
			mesh = new Mesh();
		}
		mesh.Clear();
		mesh.vertices = vertices.ToArray();
		mesh.uv = uv.ToArray();
		mesh.colors = colors;
		mesh.triangles = triangles;
		mesh.RecalculateBounds();
		mesh.name = "text (" + text + ")";
		return true;
	}

	private int GlyphIndex(char character)
	{
		byte[] ids = font.IDs;
		for (int i = 0; i < ids.Length; i++)
		{
			if (ids[i] == character)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// 0 for left, 0.5 for centre, 1 for right.
	/// </summary>
	private static float AnchorX(TextAnchor anchor)
	{
		switch (anchor)
		{
		case TextAnchor.UpperLeft:
		case TextAnchor.MiddleLeft:
		case TextAnchor.LowerLeft:
			return 0f;
		case TextAnchor.UpperRight:
		case TextAnchor.MiddleRight:
		case TextAnchor.LowerRight:
			return 1f;
		}
		return 0.5f;
	}

	/// <summary>
	/// 0 for upper, 0.5 for middle, 1 for lower.
	/// </summary>
	private static float AnchorY(TextAnchor anchor)
	{
		switch (anchor)
		{
		case TextAnchor.UpperLeft:
		case TextAnchor.UpperCenter:
		case TextAnchor.UpperRight:
			return 0f;
		case TextAnchor.LowerLeft:
		case TextAnchor.LowerCenter:
		case TextAnchor.LowerRight:
			return 1f;
		}
		return 0.5f;
	}
}
