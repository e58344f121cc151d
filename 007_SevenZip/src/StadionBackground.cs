/*
 * Drives the stadium's parallax. Each LateUpdate measures how far the camera moved, shifts each
 * layer root by a fraction of that move, then lets each layer recycle tiles against an edge one
 * view-width behind the camera. The latest move and edge are kept in static fields so Restart and
 * StadionManager can replay them. Awake caches the camera, the width and the starting layer
 * positions, so it must run before LateUpdate, ForceUpdate or Restart.
 */
using System.Collections.Generic;
using UnityEngine;

public class StadionBackground : MonoBehaviour, IMainThread
{
	public StadionForwardRoad forwardRoad;
	public StadionBackRoad backRoad;
	public StadionSeatingPlace seatingPlace;
	public StadionTrees trees;
	public StadionSky sky;
	public BuildingManagers buildingManager;

	private Transform forwardRoadLayer;
	private Transform backRoadLayer;
	private Transform seatingPlaceLayer;
	private Transform treesLayer;
	private Transform skyLayer;

	private Vector3 forwardRoadLayerPos;
	private Vector3 backRoadLayerPos;
	private Vector3 seatingPlaceLayerPos;
	private Vector3 treesLayerPos;
	private Vector3 skyLayerPos;

	private Transform cam;
	private float x, w;
	private float awakeCameraOffsetX;
	private static float _dx, _px;

	/// <summary>
	/// A root that follows 0.75 of the camera's move appears to scroll at a quarter of the
	/// foreground's speed.
	/// </summary>
	private float backRoadKoef = 0.75f;
	private float seatingPlaceKoef = 0.8f;
	private float treesLayerKoef = 0.9f;

	public static float Z { get; private set; }

	public void ForceUpdate(float xCoordinate) {
		x = xCoordinate;
		// Setting x first makes the next delta the distance from xCoordinate to the camera.
		LateUpdate();
	}

	#region Monobehaviour
	private void Awake()
	{
		useGUILayout = false;

		Z = transform.position.z;
		cam = Camera.mainCamera.transform;
		w = 2 * Camera.mainCamera.orthographicSize;
		x = cam.position.x;

		forwardRoadLayer = forwardRoad.transform;
		backRoadLayer = backRoad.transform;
		seatingPlaceLayer = seatingPlace.transform;
		treesLayer = trees.transform;
		skyLayer = sky.transform;

		awakeCameraOffsetX = cam.position.x;

		forwardRoadLayerPos = forwardRoadLayer.position;
		backRoadLayerPos = backRoadLayer.position;
		seatingPlaceLayerPos = seatingPlaceLayer.position;
		treesLayerPos = treesLayer.position;
		skyLayerPos = skyLayer.position;
		skyLayerPos.x += awakeCameraOffsetX;
	}

	public void Restart()
	{
		sky.UpdateLayer(_dx, _px);
		buildingManager.UpdateLayer(_dx, _px);
		LateUpdate();
		// This is the camera's offset from where it stood in Awake, and each road and seating
		// layer lays its tiles out around it.
		float offset = cam.position.x - awakeCameraOffsetX;
		forwardRoad.InitPos(offset);
		backRoad.InitPos(offset);
		seatingPlace.InitPos(offset);
		trees.InitPos(offset);
	}

	public static float Px
	{
		get
		{
			return _px;
		}
	}
	
	public static float Dx
	{
		get
		{
			return _dx;
		}
	}

	private void LateUpdate()
	{
		var xTemp = cam.position.x;
		var delta = xTemp - x;
		x = xTemp;

		float px;
		// For example, a camera moving right from 10 to 12 with w 10 gives delta 2 and px 2, the
		// edge behind it. With no movement, the camera x itself is used.
		if (delta > 0)
			px = x - w;
		else if (delta < 0)
			px = x + w;
		else
			px = x;
		
		_px = px;
		_dx = delta;

		// The forward road root is pinned to its Awake position so only its tiles move, while the
		// sky root follows the camera fully.
		forwardRoadLayer.position = forwardRoadLayerPos;
		backRoadLayerPos.x += delta * backRoadKoef;
		backRoadLayer.position = backRoadLayerPos;
		seatingPlaceLayerPos.x += delta * seatingPlaceKoef;
		seatingPlaceLayer.position = seatingPlaceLayerPos;
		treesLayerPos.x += delta * treesLayerKoef;
		treesLayer.position = treesLayerPos;
		skyLayerPos.x += delta;
		skyLayer.position = skyLayerPos;

		forwardRoad.UpdateLayer(delta, px);
		backRoad.UpdateLayer(delta, px);
		seatingPlace.UpdateLayer(delta, px);
		trees.UpdateLayer(delta, px);
		sky.UpdateLayer(delta, px);
		buildingManager.UpdateLayer(delta, px);
	}

	public static Transform[] GetChildrenWithTag(Transform root, string tag)
	{
		var res = new List<Transform>();
		// Only direct children are checked, and an empty array comes back when none match.
		for (int i = 0, count = root.childCount; i < count; i++)
		{
			var tr = root.GetChild(i);
			if (tr.tag == tag)
				res.Add(tr);
		}
		return res.ToArray();
	}

	public void LevelStart() {}

	public void LevelEnd() {}

	public void PlayerDeath() {}

	public void PlayerFinish() {}

	public void PlayerDeathStart() {}
	#endregion
}
