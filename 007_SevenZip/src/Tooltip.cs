/*
 * Wraps one sprite used as a tooltip: it swaps the image by name, rebuilds the mesh, reports the
 * scaled size, and toggles visibility through the sprite's enabled flag.
 */
using UnityEngine;

public class Tooltip : MonoBehaviour {
	
	private exSprite sprite;
	
	// Use this for initialization
	void Start () {
		sprite = GetComponent<exSprite>();
		Show = false;
	}
	
	public void SetSprite(string spriteName) {
		sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(spriteName), false);
		sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
	}
	
	public float Width {
		get {
			return sprite.scale.x * sprite.width;
		}
	}
	
	public float Height {
		get {
			return sprite.scale.y * sprite.height;
		}
	}
	
	public bool Show {
		get {
			return sprite.enabled;
		}
		set {
			sprite.enabled = value;
		}
	}
}
