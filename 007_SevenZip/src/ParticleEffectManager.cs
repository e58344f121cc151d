/*
 * Pools particle systems per prefab so effects can be emitted again and again without
 * instantiating each time. Each request takes the next instance from that prefab's pool and queues
 * the pool for reset. Update then rewinds every queued pool, so within one frame each request gets
 * a distinct instance and later frames reuse them. The dictionary and list are static and created
 * in Awake, so this component must wake before any emit call. It also registers with MainThread to
 * clear all pooled effects at level start.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ParticleEffectManager : MonoBehaviour, IMainThread 
{
	private static Dictionary<ParticleSystem, EffectPool> pSystemDic;
	private static List<EffectPool> resetList;
	
    void Awake()
	{
		Debug.Log("Device model: " + SystemInfo.deviceModel);
		Debug.Log("Device name: " + SystemInfo.deviceName);
		Debug.Log("Device type: " + SystemInfo.deviceType);
			
		pSystemDic = new Dictionary<ParticleSystem, EffectPool>();
		resetList = new List<EffectPool>();
    }
	
	void Start()
	{
	    MainThread.GetInstance().AddListener(this);
	}

    void Update()
    {
        // Rewinding once per frame means new instances are made only when a frame asks for more
        // than any earlier frame did.
        if (resetList.Count > 0)
        {
            for (int i = 0, n = resetList.Count; i < n; i++)
            {
                resetList[i].Reset();
            }
            resetList.Clear();
        }
    }
	
	private static ParticleSystem GetParticleSystemInstance(ParticleSystem refToPrefab)
	{
		EffectPool tmpPool;
        if (!pSystemDic.ContainsKey(refToPrefab))
        {
            tmpPool = new EffectPool(refToPrefab);

			pSystemDic.Add(refToPrefab, tmpPool);
        }
        else
        {
            tmpPool = pSystemDic[refToPrefab];
        }
        // A pool can be queued several times in one frame; resetting it twice does no harm.
        resetList.Add(tmpPool);
        return tmpPool.GetItemFromPool();
	}
	
	public static void ClearParticle(ParticleSystem refToPrefab)
    {
        // Clear, Play and then Stop leaves the instance stopped with no live particles.
        ParticleSystem pSys = GetParticleSystemInstance(refToPrefab);
        pSys.Clear();
        pSys.Play();
        pSys.Stop();
    }
	
	public static void EmitParticle(ParticleSystem refToPrefab, int pCount, Vector3 pos)
	{
		// With particles disabled it returns before touching any pool, so no instance is created
		// or consumed.
		if (!QualityEnabler.EnableParticles)
			return;
		
		ParticleSystem pSys = GetParticleSystemInstance(refToPrefab);
        Transform t = pSys.transform;
        t.localPosition = pos;
		pSys.Emit(pCount);
	}
	
	public static void EmitParticle(ParticleSystem refToPrefab, int pCount, Vector3 pos, Transform parent)
	{
		if (!QualityEnabler.EnableParticles)
			return;
		
		ParticleSystem pSys = GetParticleSystemInstance(refToPrefab);
        Transform t = pSys.transform;
        t.parent = parent;
        t.localPosition = pos;
		pSys.Emit(pCount);
	}
	
	public static void EmitParticle(ParticleSystem refToPrefab, int pCount, Vector3 pos, Quaternion quat, float scale)
	{
		if (!QualityEnabler.EnableParticles)
			return;
		
		ParticleSystem pSys = GetParticleSystemInstance(refToPrefab);
		// Start size is set to half the given scale.
		pSys.startSize = scale * 0.5f;
        Transform t = pSys.transform;
		t.localPosition = pos;
        t.rotation = quat;
		pSys.Emit(pCount);
	}
	
	public static void EmitParticle(ParticleSystem refToPrefab, int pCount, Vector3 pos, Quaternion quat, float scale, Transform parent)
	{
		if (!QualityEnabler.EnableParticles)
			return;
		
		EmitParticle(refToPrefab, pCount, pos, quat, scale);
		ParticleSystem pSys = GetParticleSystemInstance(refToPrefab);
		pSys.transform.parent = parent;
	}
	
	public void Destroy()
	{
		if (pSystemDic != null)
		{
            pSystemDic.Clear();
    	    pSystemDic = null;
        }
	}
	
	public void LevelStart()
	{
		// Clears live particles on every pooled instance of every prefab, but does not rewind the
		// pool cursors.
		foreach(KeyValuePair <ParticleSystem, EffectPool> pSys in pSystemDic)
		{
			pSys.Value.Clear();
		}
	}
	
	public void LevelEnd()
	{
	}
	
	public void PlayerDeath()
	{
	}
	
	public void PlayerFinish()
	{
	}
	
	public void PlayerDeathStart()
	{
	}
}

/// <summary>
/// A growing list of instances plus a cursor. After a reset, three requests return items 0, 1 and
/// 2, creating any that do not exist yet.
/// </summary>
class EffectPool
{
    
    private ParticleSystem effPrefab;
    private List<ParticleSystem> list;
    private int index;
    
    public EffectPool(ParticleSystem pSys)
    {
        index = 0;
        effPrefab = pSys;
        list = new List<ParticleSystem>();
    }
    
    public ParticleSystem GetItemFromPool()
    {
        ParticleSystem t = null;
        if (index < list.Count)
        {
            t = list[index];
        }
        else
        {
            t = (ParticleSystem)GameObject.Instantiate(effPrefab);
            list.Add(t);
        }
        index++;
        return t;
    }
    
    public void Clear()
    {
        for (int i = 0, n = list.Count; i < n; i++)
        {
            // Passing true also clears child particle systems.
            list[i].Clear(true);
        }
    }
    
    public void Reset()
    {
        index = 0;
    }
}
