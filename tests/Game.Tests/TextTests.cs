using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The game's text meshes (TextGenerator for TextRenderer) and the popups' content layout.</summary>
    public class TextTests : EngineTest
    {
        /// <summary>A generator whose font has 'A' and 'B': glyphs 10 by 20, 12 apart, lines 20 high.</summary>
        private static TextGenerator Generator()
        {
            var go = new GameObject("TextGenerator");
            var font = go.AddComponent<Font>();
            font.IDs = new[] { (byte)'A', (byte)'B' };
            font.UVs = new[] { new Vector4(0f, 1f, 0.5f, 0f), new Vector4(0.5f, 1f, 1f, 0f) };
            font.VSs = new[] { new Vector4(0f, 0f, 10f, 20f), new Vector4(0f, 0f, 10f, 20f) };
            font.OFs = new[] { new Vector3(0f, 0f, 12f), new Vector3(0f, 0f, 12f) };
            font.LineHeight = 20f;
            var generator = go.AddComponent<TextGenerator>();
            Set(generator, "font", font);
            Set(generator, "fontMaterial", new Material(Shader.Find("Custom/Font")));
            return generator;
        }

        [Fact]
        public void ATextRendererShowsItsLinesCentredOnItsAnchor()
        {
            TextGenerator generator = Generator();
            GameObject go = generator.CreateTextRenderer("AB\nA?", Color.red, Vector3.zero, Vector3.zero, new Vector3(0.1f, 0.1f, 1f), TextAlignmentEx.Center, TextAnchor.MiddleCenter);
            Mesh mesh = go.GetComponent<MeshFilter>().sharedMesh;

            // '?' has no glyph: three quads. The lines are 2.4 and 1.2 wide by 2 high, the short one
            // centred under the long one, the block centred on the origin; B's quad ends 0.2 before
            // its advance.
            Assert.Equal(12, mesh.vertexCount);
            Assert.Equal(2.2f, mesh.bounds.size.x, 3);
            Assert.Equal(4f, mesh.bounds.size.y, 3);
            Assert.Equal(-0.1f, mesh.bounds.center.x, 3);
            Assert.Equal(0f, mesh.bounds.center.y, 3);
            Assert.Equal(Color.red, mesh.colors[0]);
            Assert.Same(generator.FontMaterial, go.GetComponent<MeshRenderer>().sharedMaterial);

            TextRenderer text = go.GetComponent<TextRenderer>();
            text.Text = "B";
            Assert.Equal(4, go.GetComponent<MeshFilter>().sharedMesh.vertexCount);
            text.Text = "?";
            Assert.Null(go.GetComponent<MeshFilter>().sharedMesh);
        }

        [Fact]
        public void ContentIsFittedIntoItsCells()
        {
            Shader shader = Shader.Find("Custom/PopupColored");
            // As a popup button's label: a fixed 1 unit cell for the icon, the rest for the label.
            var icon = new ContentTexture(new Texture2D(2, 1), 0.5f, new Vector2(0.5f, 0.5f), shader);
            var label = new ContentTexture(new Texture2D(2, 1), 2f, new Vector2(0.5f, 0.5f), shader);
            var container = new ContentContainer(new Vector2(3.25f, 1f), new Vector2(0.5f, 0.5f), new ContentConf[][]
            {
                new ContentConf[] { new ContentConf(icon, 1f, ContentQuotientType.Fixed), new ContentConf(label) }
            });
            var button = new GameObject("Button");
            button.transform.position = new Vector3(10f, 5f, 0f);
            container.SetParent(button.transform);

            Transform root = button.transform.GetChild(0);
            Transform iconQuad = root.GetChild(0);
            Transform labelQuad = root.GetChild(1);
            // The icon (1 by 0.5) fits its cell and keeps its size; the label (4 by 2) is halved to fit
            // its 2.25 by 1 cell. Each is centred in its cell.
            Assert.Equal(new Vector3(10f - 1.125f, 5f, 0f), iconQuad.position);
            Assert.Equal(Vector3.one, iconQuad.localScale);
            Assert.Equal(0.5f, labelQuad.position.x - 10f, 3);
            Assert.Equal(5f, labelQuad.position.y, 3);
            Assert.Equal(0.5f, labelQuad.localScale.x, 3);
        }
    }
}
