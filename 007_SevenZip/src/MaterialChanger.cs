using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Puts a shader on the materials of whole objects.
/// </summary>
public static class MaterialChanger {
	
	public static void SetShader(List<GameObject> objects, Shader shader) {
		for (int i = 0, imax = objects.Count; i < imax; ++i) {
			SetShader(objects[i], shader);
		}
	}
	
	/// <summary>
	/// Every renderer under the object, inactive ones included, gets its own materials with the shader.
	/// </summary>
	public static void SetShader(GameObject obj, Shader shader) {
		var renderers = obj.GetComponentsInChildren<Renderer>(true);
		for (int i = 0, imax = renderers.Length; i < imax; ++i) {
			var materials = renderers[i].materials;
			for (int j = 0, jmax = materials.Length; j < jmax; ++j) {
				if (materials[j] != null) {
					materials[j].shader = shader;
				}
			}
		}
	}
}
