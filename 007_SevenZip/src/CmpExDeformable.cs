using UnityEngine;

/// <summary>
/// Bends the sprite mesh of its object after its motion, as cloth would trail: each frame the vertices are sheared
/// against the direction the object moved, more the further they are from its origin. Switched off, the mesh goes
/// back to its own shape.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
public class CmpExDeformable : MonoBehaviour {
	[SerializeField]
	private float stiffness = 8.0f;
	[SerializeField]
	private float amount = 0.05f;
	
	private Mesh mesh;
	private Vector3[] baseVertices;
	private Vector3[] vertices;
	private Vector3 lastPosition;
	private Vector2 shear;
	
	private void OnEnable() {
		this.mesh = this.GetComponent<MeshFilter>().mesh;
		this.baseVertices = this.mesh.vertices;
		this.vertices = new Vector3[this.baseVertices.Length];
		this.lastPosition = this.transform.position;
		this.shear = Vector2.zero;
	}
	
	private void OnDisable() {
		if (this.mesh != null) {
			this.mesh.vertices = this.baseVertices;
		}
	}
	
	private void LateUpdate() {
		var position = this.transform.position;
		var moved = position - this.lastPosition;
		this.lastPosition = position;
		
		// The shear follows the motion and eases back to rest at the stiffness rate.
		var target = new Vector2(-moved.x, -moved.y) * this.amount / Mathf.Max(Time.deltaTime, 0.0001f);
		this.shear += (target - this.shear) * Mathf.Clamp01(Time.deltaTime * this.stiffness);
		
		for (int i = 0, imax = this.baseVertices.Length; i < imax; ++i) {
			var v = this.baseVertices[i];
			var reach = v.magnitude;
			v.x += this.shear.x * reach;
			v.y += this.shear.y * reach;
			this.vertices[i] = v;
		}
		this.mesh.vertices = this.vertices;
	}
}
