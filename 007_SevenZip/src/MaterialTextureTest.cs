/*
 * Each left mouse click alternates between instantiating a copy of gm and immediately destroying
 * that copy.
 */
using UnityEngine;

public class MaterialTextureTest : MonoBehaviour {
	[SerializeField]Material mat;
	public Texture tex;
	
	[SerializeField] public GameObject gm, gm2;
	
	private GameObject indstance;
	
	private bool toggle = false;
	
	void Update() {
		if (Input.GetMouseButtonDown(0)) {
			toggle = !toggle;
			if (toggle) {
				indstance = (GameObject)Instantiate( gm );
			} else {
				DestroyImmediate(indstance);
			}
		}
	}

}
