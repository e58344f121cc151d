using UnityEngine;

/// <summary>
/// Rocks the object about z by w degrees per frame, reversing about every 0.41 seconds as the timer
/// passes 40.
/// </summary>
public class Wings : MonoBehaviour {
	
	float time;
	public float w = 0.5f;
	
	void Awake() {
		useGUILayout = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		int tempi = (int)time;
		
		if (tempi>40)
		{
			w = -w;
			tempi = 0;
			time = 0f;
		}
		
		transform.Rotate(Vector3.forward*w);
		time += 100f*Time.deltaTime;
	}
}
