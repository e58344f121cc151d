/*
 * Caches its own transform in Awake so other code can reach it through SelfTransform.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class Medal : MonoBehaviour {

    public Transform SelfTransform
    {
        get
        {
            return selfTransform;
        }
    }

    private Transform selfTransform;

	private void Awake() {
		selfTransform = transform;
	}
}
