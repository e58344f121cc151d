/*
 * Holds per-object settings (prefab name, freeze flag) and destroys its own GameObject as soon as
 * it wakes, so it exists only as scene data. Its static helpers estimate where a moving obstacle
 * should spawn or die relative to the player. Player speed is a percentage coefficient times
 * PlayerVelocityInfo.RANGE_VELOCITY, plus 8. The gap between player and obstacle closes at the
 * difference between the two speeds. Mission scenes measure from the player spawner; other scenes
 * use the visible left edge and the mean of two player speeds.
 */
using UnityEngine;

public class ObjectLink : MonoBehaviour
{
	[SerializeField]
	bool isFreeze = false;
	
	[SerializeField]
	string prefabName = "_obstacles/Barrier";
	
	float objectSpeed = 0;
	
	public string PrefabName
	{
		get{ return prefabName;}
		set{ prefabName = value;}
	}
	
	public bool IsFreeze
	{
		get{ return isFreeze;}
		set{ isFreeze = value;}
	}
	
	public float GetSpeed ()
	{
		return objectSpeed;
	}
	
	void UpdateSpeed()
	{
		objectSpeed = GetSpeed(prefabName);
	}
	
	/// <summary>
	/// Runner and Sheep have fixed speeds; any other name gives 0, which the helpers treat as a
	/// static object.
	/// </summary>
	public static float GetSpeed(string prefabName)
	{
		if (prefabName == "_obstacles/Runner")
			return 5.6f;
		else if (prefabName == "_obstacles/Sheep")
			return 4f;
		return 0;
	}
	
	void Awake()
	{
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Example: with a player speed of 10 and an object speed of 4, a gap of 60 beyond the 25-unit
	/// margin closes in 60 / 6 = 10 time units. The object covers 40 in that time, so it spawns 40
	/// further ahead. A speed of 0 or less keeps the given x.
	/// </summary>
	static float GetSpawnPositionLevel(float perseySpeedCoef, float objectSpeed, float perseyX, float objectX)
	{
		if (objectSpeed <= 0) return 	objectX;
		
		float perseyEdge = PlayerVelocityInfo.RANGE_VELOCITY * perseySpeedCoef * 0.01f + 8;
		
		float objectEdge = perseyEdge - objectSpeed;
		float distanceBetween = objectX - perseyX - 25;
		float differenceTime = distanceBetween / objectEdge;
		
		float additionalPath = differenceTime * objectSpeed;
		
		return objectX + additionalPath;
	}

	static float GetSpawnPositionSurvival(SceneInfo scene, float objectSpeed, float objectX)
	{
		// The visible left edge minus 25 stands in for the player's position.
		float realLeftX = scene.RealCenter.x - scene.RealHalfSize.x - 25;
		float averageSpeed = (scene.PerseySpeed + scene.PerseySpeed2) * 0.5f;
		return GetSpawnPositionLevel(averageSpeed, objectSpeed, realLeftX, objectX);
	}
	
	public static float GetSpawnPosition(SceneInfo scene, float objectX, float objectSpeed)
	{
		return scene.IsMission?
			GetSpawnPositionLevel(scene.PerseySpeed, objectSpeed, PlayerSpawner.Instance.transform.position.x, objectX):
			GetSpawnPositionSurvival(scene, objectSpeed, objectX);
	}
	
	/// <summary>
	/// Same estimate as the spawn helper but without the 25-unit margin, and with the speed taken
	/// from the prefab name. It returns -1 for objects that do not move.
	/// </summary>
	static float GetDeathPositionLevel(float perseySpeedCoef, string prefabName, float perseyX, float objectX)
	{
		float objectSpeed = 0;
			
		if (prefabName == "_obstacles/Runner")
		{
			objectSpeed = 5.6f;
		}
		else if (prefabName == "_obstacles/Sheep")
		{
			objectSpeed = 4f;
		}
		
		if (objectSpeed == 0) return -1;
		
		float perseyEdge = PlayerVelocityInfo.RANGE_VELOCITY * perseySpeedCoef * 0.01f + 8;
		
		float objectEdge = perseyEdge - objectSpeed;
		float distanceBetween = objectX - perseyX;
		float differenceTime = distanceBetween / objectEdge;
		
		float additionalPath = differenceTime * objectSpeed;
		
		return objectX + additionalPath;
	}
	
	static float GetDeathPositionSurvival(string prefabName, SceneInfo scene, float objectX)
	{
		float realLeftX = scene.RealCenter.x - scene.RealHalfSize.x - 25;
		float averageSpeed = (scene.PerseySpeed + scene.PerseySpeed2) * 0.5f;
		return GetDeathPositionLevel(averageSpeed, prefabName, realLeftX, objectX);
	}
	
	public static float GetDeathPosition(SceneInfo scene, string prefabName, float objectX)
	{
		return scene.IsMission?
			GetDeathPositionLevel(scene.PerseySpeed, prefabName, PlayerSpawner.Instance.transform.position.x, objectX):
			GetDeathPositionSurvival(prefabName, scene, objectX);
	}
}
