/*
 * Destroys its GameObject when the ModelSheme animation current at Awake completes a cycle, by
 * registering itself as that clip's cycle listener.
 */
using UnityEngine;

[RequireComponent(typeof(ModelSheme))]
public class ModelSchemeDestroyOnPlayEnd : MonoBehaviour, IAnimEventListener {
	private ModelSheme md;
	private string finalAnim;
	
	private void Awake() {
		md = this.GetComponent<ModelSheme>();
		md.Initialize();
		finalAnim = md.GetCurAnimStateName();
		md.AddCycleEvent(finalAnim, this);
	}
	
	public void AnimEvent(string eventName, ModelSheme mdScheme) {
	}
	
	public void AnimCycleEvent(string animName, ModelSheme mdScheme) {
		Destroy(this.gameObject);
	}
}
