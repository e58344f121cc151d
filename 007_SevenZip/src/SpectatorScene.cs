/*
 * Groups spectators under one object. Show activates the tree according to the quality setting and
 * refreshes every child. Hide disables the children and deactivates the descendants while keeping
 * the root active. A unique scene is destroyed instead, and Hide returns false so the manager does
 * not take it back.
 */
using UnityEngine;

public class SpectatorScene : MonoBehaviour {

	[SerializeField]
	private bool unique;
	Spectator[] children;
	
	public float points = 100f;
	
	public bool IsUnique() {
		return unique;
	}
	
	void Awake() {
		children = GetComponentsInChildren<Spectator>();
		useGUILayout = false;
	}
	
	public void Show() {
		
		if(children == null) {
			Awake();
		}
		gameObject.SetActiveRecursively(QualityEnabler.EnableSeatingObjects);
		foreach(Spectator child in children) {
			child.Refresh();
		}
	}
	
	public bool Hide() {
		
		if(unique) {
			Destroy(gameObject);
			gameObject.SetActiveRecursively(false);
			gameObject.active = true;
			 
			return false;
		}
		
		foreach(Spectator child in children) {
			child.Disable();
		}
		
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
		
		return true;
	}
}
