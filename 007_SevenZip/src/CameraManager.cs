using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Remembers which cameras of the scene are on and puts them back so: cameras that came on since (with the objects
/// loaded meanwhile) are switched off, and the remembered ones on.
/// </summary>
public class CameraManager
{
	private readonly List<Camera> stored = new List<Camera>();

	public void StoreCameras()
	{
		stored.Clear();
		stored.AddRange(Camera.allCameras);
	}

	public void RevertCameras()
	{
		foreach (Camera cam in Camera.allCameras)
		{
			if (!stored.Contains(cam))
				cam.enabled = false;
		}
		foreach (Camera cam in stored)
		{
			if (cam != null)
				cam.enabled = true;
		}
	}
}
