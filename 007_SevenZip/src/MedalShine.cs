/*
 * Fades a shine mesh by writing vertex-color alpha. FadeStart sets a 1/6 s timer, and Update
 * lowers alpha each frame until it reaches zero. ResetAlpha and ZeroAlpha set alpha outright.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class MedalShine : MonoBehaviour {
	
	private const float SHINE_FADE_TIME = 0.16666667f; //10Frames
	
	private Mesh newMesh;
	
	private float currentFadeTime;
		
	/// <summary>
	/// Clones the shared mesh into a private copy on first use, so alpha edits leave the shared
	/// asset alone; OnDestroy frees that copy.
	/// </summary>
	private void Initialize() {
		
		if(newMesh != null) {
			return;
		}
		
		var filter = GetComponent<MeshFilter>();		
		var oldMesh = filter.sharedMesh;
		
		newMesh = new Mesh();
		
		newMesh.vertices = (Vector3[])oldMesh.vertices.Clone();
		newMesh.triangles = (int[])oldMesh.triangles.Clone();
		newMesh.uv = (Vector2[])oldMesh.uv.Clone();
		newMesh.colors = (Color[])oldMesh.colors.Clone();
		
		newMesh.RecalculateBounds();
		
		filter.mesh = newMesh;
	}
	
	public void ResetAlpha() {
		
		Initialize();
		
		var colors = newMesh.colors;
		for (int i = 0; i < colors.Length; ++i) {
			colors[i].a = 1f;
		}
		
		newMesh.colors = colors;
	}
	
	public void ZeroAlpha() {
		
		Initialize();
		
		var colors = newMesh.colors;
		for (int i = 0; i < colors.Length; ++i) {
			colors[i].a = 0f;
		}
		
		newMesh.colors = colors;
	}
	
	public void FadeStart() {
		
		currentFadeTime = SHINE_FADE_TIME;
	}
	
	private void FadeAlpha() {
		
		Initialize();
		
		// Subtracts fixedDeltaTime once per Update call, so the fade length follows the frame
		// count rather than elapsed time; a remainder at or below 0.01 snaps to 0 and ends the
		// fade.
		currentFadeTime -= Time.fixedDeltaTime;
		
		if (currentFadeTime <= 0.01f) {
			currentFadeTime = 0f;
		}
		
		var colors = newMesh.colors;
		for (int i = 0; i < colors.Length; ++i) {
			colors[i].a = currentFadeTime/SHINE_FADE_TIME;
		}

		newMesh.colors = colors;
	}
	
	void Update () {
		if (currentFadeTime > 0) {
			FadeAlpha();
		}
	}
	
	void OnDestroy() {
		Object.Destroy(newMesh);
		newMesh = null;
	}
	
}
