/*
 * Spawns visual effect prefabs from the "_effects/" resource folder and returns their transforms,
 * or null when particles are disabled or a step fails. The four-argument InstanceOf is the shared
 * path: the dust helpers call it and then set the parent, scale and drawing layer of the result.
 * Dust is skipped when the ground under its x position belongs to an object tagged "Hole". Lava
 * splashes are created through PlayObjectStorage instead, and the most recent five are kept so
 * that a new splash can be depth-offset against nearby ones. That list is emptied when the scene
 * unloads.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public sealed class EffectManager : ResourcesManager
{
	/// <summary>
	/// Holds at most five splash transforms, oldest first; SpawnLavaSplash adds one and then drops
	/// the oldest once the count passes five.
	/// </summary>
	private Queue<Transform> lavaSplashes = new Queue<Transform>();
	private const string DUST_FLASH_BACK = "DustFlashBack";
	private const string DUST_FLASH_FRONT = "DustFlashFront";
	private const string DUST_BUILDING_BACK = "DustBuildingBack";
	private const string DUST_BUILDING_FRONT = "DustBuildingFront";
	private const string DUST_CLOUD = "DustCloud";
	private const string SHEEP_DUST = "SheepDust";
	private const string LAVA_SPLASH1 = "LavaSplash";
	
	public EffectManager ()
	{
		RootPath 				= "_effects/";
		needLoadAllResourcesOnAwake	= true;		
	}
	
	/// <summary>
	/// Prefers the EffectManager registered with ResourcesController and falls back to the base
	/// lookup by name when the controller or its instance is missing.
	/// </summary>
	public static EffectManager Instance
	{
		get 
		{
			ResourcesController rc = ResourcesController.Instance;
			if (rc != null)
			{
				EffectManager mgr = rc.GetInstance<EffectManager>();
				if (mgr != null)
				{
					return mgr;
				}
			}
			
			return (EffectManager)ResourcesManager.GetInstance("EffectManager");
		}
	}
	
	public Transform InstanceOf(string name, Vector3 position)
	{
		return InstanceOf(name, null, position, Quaternion.identity);
	}
	
	public Transform InstanceOf(string name, Vector3 position, Quaternion rotation)
	{
		return InstanceOf(name, null, position, rotation);
	}
	
	public Transform InstanceOf(string name, Transform parent, Vector3 position)
	{
		return InstanceOf(name, parent, position, Quaternion.identity);
	}
	
	/// <summary>
	/// Returns null when particles are disabled, the resource fails to load, or instantiation
	/// yields nothing; otherwise it parents the result only when a parent is given.
	/// </summary>
	public Transform InstanceOf(string name, Transform parent, Vector3 position, Quaternion rotation)
	{
		if (!QualityEnabler.EnableParticles)
		{
			return null;
		}
		
		UnityEngine.Object effectRes = LoadResource(name);
		
		if (effectRes == null) 
		{
			return null;
		}
		
		UnityEngine.Object GO  = UnityEngine.Object.Instantiate(effectRes, position, rotation);
		if (GO == null)
		{
			return null;
		}
		
		Transform tras = ((GameObject)GO).transform;	
		if (tras != null && parent != null)
		{	
			tras.parent = parent;
		}


		// Only these two effect names get a fixed drawing layer; every other effect keeps the
		// ordering from its prefab.
		if (name == "EffectSheepBang")
		{
			DrawingOrder.SetLayer(tras, 8);
		}
		else if (name == "PowerSheepExplosion")
		{
			DrawingOrder.SetLayer(tras, 5, true);
		}
		
		return tras;
	}

	public Transform SpawnLavaSplash(Vector3 pos, float scale = 1f)
	{
		// Each remembered splash within 2 units in x raises z to at least its own z and then
		// subtracts 0.001. For example, a splash at z=5 and a request at z=3 give z=4.999, so the
		// new splash never shares depth with a close neighbour.
		foreach(Transform lavaSplash in lavaSplashes)
		{
			if(Math.Abs(lavaSplash.position.x - pos.x) < 2f)
			{
				if(pos.z < lavaSplash.position.z)
				{
					pos.z = lavaSplash.position.z;
				}
				pos.z -= 0.001f;
			}
		}

		var effectLavaSplash = (EffectLavaSplash)PlayObjectStorage.GetInstance().CreatePlayObjectByName("_effects/" + LAVA_SPLASH1,pos,Quaternion.identity, null, false);
		if (effectLavaSplash == null) 
		{
			return null;
		}
		
		Transform tras = effectLavaSplash.transform;
		tras.localScale = new Vector3 (scale, scale, 1f);

		lavaSplashes.Enqueue(tras);
		if (lavaSplashes.Count > 5) 
		{
			lavaSplashes.Dequeue();
		}

		return tras;
	}

	public override void UnitySceneUnLoaded()
	{
		base.UnitySceneUnLoaded();

		// Clearing stops transforms from the unloaded scene being compared against new splashes.
		lavaSplashes.Clear();
	}
	
	public Transform[] SpawDustSplash(Vector3 pos, float scale = 0f, Transform parent = null, bool needYControl = true)
	{
		if (!QualityEnabler.EnableParticles)
		{
			return null;
		}
		exSprite front = null;
		exSprite back = null;
		if(DustUnderHole(pos))
		{
			return null;
		}
		// When needYControl is set, the y value is pinned to a fixed height and the drawing layers
		// are set at the end; otherwise the caller's y and the prefab layers are kept.
		if(needYControl)
		{
			pos.y = 2.24018f;
		}
		pos.z = 11f;
		Transform back_tra = InstanceOf(DUST_FLASH_BACK, pos);		back_tra.parent = parent;
		back =  back_tra.GetComponent<exSprite>();
		if (scale > 0f)
		{
			back.scale = new Vector2(scale, scale);
		}
		
		
		pos.z = -1f;
		Transform front_tra = InstanceOf(DUST_FLASH_FRONT, pos); 
		front = front_tra.GetComponent<exSprite>();
		front_tra.parent = parent;
		if (scale > 0f)
		{
			front.scale = new Vector2(scale, scale);
		}
		
		// The integer Random.Range excludes its maximum, so this yields 0 or 1. Both sprites flip
		// together so the pair stays mirrored alike.
		if (Random.Range(0, 2) == 0)
		{
			back.HFlip();
			front.HFlip();
		}
		
		if(needYControl)
		{
			DrawingOrder.SetLayer(front_tra, 1, true);
			DrawingOrder.SetLayer(back_tra, 9);
		}
		
		return new Transform[]{ back_tra, front_tra };
	}
	
	public Transform[] SpawDustBuilding(Vector3 pos, float scale = 0f, Transform parent = null)
	{
		if (!QualityEnabler.EnableParticles)
		{
			return null;
		}
		exSprite front = null;
		exSprite back = null;
		if(DustUnderHole(pos))
		{
			return null;
		}
		// The back sprite sits one unit behind the given z and the front sprite one unit ahead,
		// because +1 is followed by -2.
		pos.z += 1;
		Transform back_tra = InstanceOf(DUST_BUILDING_BACK, pos); 
		back_tra.parent = parent;
		back =  back_tra.GetComponent<exSprite>();
		if (scale > 0f)
		{
			back.scale = new Vector2(scale, scale);
		}
		
		pos.z -=2;
		Transform front_tra = InstanceOf(DUST_BUILDING_FRONT, pos); 
		front = front_tra.GetComponent<exSprite>();
		front_tra.parent = parent;
		if (scale > 0f)
		{
			front.scale = new Vector2(scale, scale);
		}
		
		return new Transform[]{ back_tra, front_tra };
	}
	
	public Transform SpawDustCloud(Vector3 pos, float scale = 0f, Transform parent = null)
	{
		if (!QualityEnabler.EnableParticles)
		{
			return null;
		}
		if(DustUnderHole(pos))
		{
			return null;
		}
		
		pos.z = 0.01f;
		
		Transform cloud_tra = InstanceOf(DUST_CLOUD, pos);
		cloud_tra.parent = parent;
		exSprite cloud = cloud_tra.GetComponent<exSprite>();
		if (scale > 0f)
		{
			cloud.scale = new Vector2(scale, scale);
		}

		DrawingOrder.SetLayer(cloud_tra, 1, true);
		
		return cloud_tra;
	}
	
	public void SpawnSheepDust(float x, float dir)
	{
		if (!QualityEnabler.EnableParticles)
		{
			return;
		}
		// dir is scaled by 3 and rounded, so small values such as 0.1 (giving 0.3, which rounds to
		// 0) spawn nothing, while 0.2 (giving 0.6) spawns.
		int variant = Mathf.RoundToInt(dir * 3);
		if (variant == 0) { return; }
		
		Transform sheep_tra = InstanceOf(SHEEP_DUST, new Vector3(x, 1.675137f, 0));
		
		exSprite sheep = sheep_tra.GetComponent<exSprite>();	
		// A non-positive dir negates the x scale, which mirrors the dust.
		sheep.scale = new Vector2(dir > 0 ? sheep.scale.x : -sheep.scale.x, sheep.scale.y);
		
		
		DrawingOrder.SetLayer(sheep_tra, 9);
	}
	
	
	/// <summary>
	/// Casts 20 units straight down from ground height at pos.x with z set to 0, and reports true
	/// only if the first hit is tagged "Hole".
	/// </summary>
	private bool DustUnderHole(Vector3 pos)
	{
		RaycastHit hit;
		bool isLand = Physics.Raycast(new Vector3(pos.x, Ground.GetInstance().GetHeighGround(), 0), new Vector3(0,-1,0), out hit, 20);	
		if(isLand && hit.transform.CompareTag("Hole"))
		{
			return true;
		}
		return false;
	}
	
}
