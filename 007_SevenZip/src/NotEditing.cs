/*
 * Runs in the editor too, and on Awake applies one hide-flags value to this object and all its
 * descendants.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NotEditing : MonoBehaviour {

	void Deactivate (Transform t, HideFlags hf) {
		t.gameObject.hideFlags = hf;
		for(int i = 0 ;i < t.GetChildCount(); ++ i) 
			Deactivate(t.GetChild(i) , hf);
	}
	
	void Awake() {	
		// When enabled, the object tree gets HideFlags.None, and when disabled it gets every flag
		// except NotEditable.
		Deactivate(this.transform, enabled ? HideFlags.None : ~(HideFlags.NotEditable ) );
	}

	void Update () {
	}
}
