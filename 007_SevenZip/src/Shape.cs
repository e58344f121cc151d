/*
 * Jitters the object back and forth by a small step along one randomly chosen axis, flipping
 * direction about twelve times a second.
 */
using UnityEngine;

public class Shape : MonoBehaviour {
	
	private const float STEP = 0.007f;
	private const float SPEED = 12.0f;
	
	Vector3 pos;
	float time;
	bool horizontal;
	static int random = 0;
	int Ix;
	
	// Use this for initialization
	void Start () {
		// The shared counter alternates the starting Ix between 0 and 1 across instances.
		random = (random + 1) % 2;
		Ix = random;
		time = Random.Range(0, 1f);
		horizontal = Random.Range(0, 2) == 0; 
	}
	
	// Update is called once per frame
	void Update () {
		time += SPEED * Time.deltaTime;
		
		int ix = (int)time % 2;
		if(ix == Ix) {
			return;
		}
		Ix = ix;
		
		pos = transform.position;
		if(ix == 0) {
			if(horizontal) {
				pos.x += STEP;
			}
			else {
				pos.y += STEP;
			}
		}
		else {
			if(horizontal) {
				pos.x -= STEP;
			}
			else {
				pos.y -= STEP;
			}
		}
		
		transform.position = pos;
	}
}
