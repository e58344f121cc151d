/*
 * On Awake, assigns each configured texture as the main texture of its paired material, before any
 * Start runs on this object.
 */
using System;
using UnityEngine;

public class MaterialTextureSwicher : MonoBehaviour {

	[Serializable]
	public class TextureMaterialBound {
		[SerializeField]
		private Material mat;
		[SerializeField]
		private Texture texture;

		public void SetTexture() {
			mat.mainTexture = texture;
		}
	}

	[SerializeField]
	private TextureMaterialBound[] textureMaterialBound;

	private void Awake() {
		for (int i = 0, length = textureMaterialBound.Length; i < length; i++) {
			textureMaterialBound[i].SetTexture();
		}
	}
}
