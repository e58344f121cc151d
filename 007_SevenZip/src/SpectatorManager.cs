/*
 * Hands out spectator scenes picked at random by weight from its children, and takes them back.
 * Each scene's share is its points divided by the sum of points. A returned non-unique scene is
 * reparented here at the manager's x and y. A unique scene is destroyed by its own Hide and is not
 * reparented.
 */
using UnityEngine;

public class SpectatorManager : MonoBehaviour {

	private const float UNIQUE_START = 400f;
	
	private static SpectatorManager instance = null;
	public static SpectatorManager GetInstance() {
		if(instance == null) {
			instance = GameObject.FindGameObjectWithTag("SpectatorManager").GetComponent<SpectatorManager>();
		}
		return instance;
	}
	
	private bool unique;
	
	void Awake() {
		instance = this;
	}
	
	public SpectatorScene GetSpectatorScene() {
		SpectatorScene[] objects = GetComponentsInChildren<SpectatorScene>(true);
		
		if(!unique) {
			unique = true;
		}

		float totalPoints = 0;
		foreach(SpectatorScene obj in objects) {
			if(!unique && obj.IsUnique()) {
				continue;
			}
			totalPoints += obj.points;
		}
		float roulet = (float) Spectator.random.NextDouble();
		float sum = 0;
		SpectatorScene objectFound = null;
		foreach(SpectatorScene obj in objects) {
			if(!unique && obj.IsUnique()) {
				continue;
			}
			// For example, points of 100 and 300 give shares of 0.25 and 0.75, and a roll of 0.4
			// lands in the second.
			float points = obj.points / totalPoints;
			if((sum < roulet) && (roulet < (sum + points))) {
				objectFound = obj;
				break;
			}
			
			sum += points;
		}
		
		objectFound.Show();
		return objectFound;
	}
	
	public void ReturnSpectatorScene(SpectatorScene scene) {
		
		if(scene.Hide()) {
			Vector2 pos = transform.position;
			scene.transform.position = new Vector3(pos.x, pos.y, scene.transform.position.z);
			scene.transform.parent = transform;
		}
	}
}
