/*
 * Calls Build on each assigned Limb every LateUpdate, after the Update pass.
 */
using UnityEngine;

public class LimbUpdater : MonoBehaviour {
	[SerializeField]
	Limb[]	limbs;

	void LateUpdate () {
		foreach (Limb limb in limbs)
			limb.Build();
	}
	
	public void SetLimbs (Limb[] limbs) {
		this.limbs = limbs;
	}
}
