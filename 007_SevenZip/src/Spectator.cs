using UnityEngine;

public abstract class Spectator : MonoBehaviour {
	
	/// <summary>
	/// -1000 marks the depth as not yet set; the first Start reads it from the object tagged
	/// BackGround.
	/// </summary>
	protected static float z = -1000f;
	public static System.Random random = new System.Random( System.DateTime.Now.Millisecond );
	
	/// Called when object is visible.
	public abstract void Refresh();
	
	/// Called when object is hiden.
	public abstract void Disable();

	// Use this for initialization
	void Start () {
		if(z < -100f) {
			z = GameObject.FindGameObjectWithTag("BackGround").transform.position.z - 2f;
		}
		
		Transform trans = transform;
		Vector3 pos = trans.position;
		// Figures lower on screen sit nearer the camera: localPosition.y of -2 gives z + 0.08, y
		// of 0 gives z + 0.1.
		pos.z = z + 0.01f*(trans.localPosition.y + 10.0f);
		trans.position = pos;
		
		Refresh();
	}
}
