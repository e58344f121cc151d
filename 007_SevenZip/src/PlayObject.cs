/*
 * Shared base for spawnable game objects: an inspector buffer size and creation options for other
 * code to read, timed invulnerability, a deactivation timestamp and components added at run time.
 * InitializeWithComponents activates the object and initializes it ahead of its child
 * ComponentBase parts. DeactivateWithComponents destroys run-time additions, deactivates the
 * cached parts and the object, then hides the whole hierarchy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class PlayObject : MonoBehaviour
{
    [SerializeField] private int m_bufferSize;
    [SerializeField] private bool m_createIfBufferIsEmpty = true;
    public bool CreateIfBufferIsEmpty { get { return m_createIfBufferIsEmpty; } }

    [SerializeField] private bool m_alternativeObjectCreate = true;
    public bool AlternativeObjectCreate { get { return m_alternativeObjectCreate; } }
    [SerializeField] private string m_alternativeObjectName = "_obstacles/MegaCoin";
    public string AlternativeObjectName { get { return m_alternativeObjectName; } }

    private float m_deactivateTime;
    private List<ComponentBase> m_runtimeComponent;
    private List<Transform> m_runtimeChildComponent;
    private float m_invulnerableEnd;
    private ComponentBase[] m_componentsInChildren;
    private Transform playTransform;
    public Transform PlayTransform
    {
        get { if (playTransform != null) return playTransform; else return playTransform = transform; }
    }
    protected ImmortalSphere _immortalSphere;

    public void SetInvulnerableTime(float time)
    {
        // Stores an absolute end time: at Time.time 10, a time of 30 keeps IsInvulnerable true
        // until 40. A time of 0 or less ends invulnerability at once and stops the sphere.
        m_invulnerableEnd = Time.time + time;

        if (_immortalSphere != null)
        {
            if (time <= 0)
                _immortalSphere.Stop();
            else
                _immortalSphere.Play(time);
        }
    }
    public bool IsInvulnerable(){ return Time.time < m_invulnerableEnd; }

    /// <summary>
    /// Stores an absolute moment, e.g. 5 at Time.time 12 gives 17, for comparison with Time.time.
    /// </summary>
    public void SetDeactivateTime(float time) { m_deactivateTime = time + Time.time; }
    public float GetDeactivateTime() { return m_deactivateTime; }

    public abstract string GetKeyName();
    public int GetBufferSize() { return m_bufferSize; }

    public void InitializeWithComponents(bool firstInit, bool activate = true)
    {
        // Child components are collected only on the first initialization, so parts added to the
        // hierarchy later are never included.
        if(firstInit)
            m_componentsInChildren = GetComponentsInChildren<ComponentBase>();
        if(activate)
            gameObject.SetActiveRecursively(true);
        // The object's own Initialize runs before its components', and InitializeComplete runs
        // after all of them.
        Initialize(firstInit);
        if (m_componentsInChildren != null)
            foreach (ComponentBase comp in m_componentsInChildren)
                comp.Initialize(this, firstInit);
        InitializeComplete();
    }
    public void DeactivateWithComponents()
    {
        if (m_runtimeComponent != null)
        {
            foreach (ComponentBase comp in m_runtimeComponent)
                Destroy(GetComponent(comp.GetType()));
            m_runtimeComponent = null;
        }
        if (m_runtimeChildComponent != null)
        {
            foreach (Transform comp in m_runtimeChildComponent)
                Destroy(comp);
            m_runtimeChildComponent = null;
        }
        // This relies on the array cached by an earlier InitializeWithComponents(true).
        foreach (ComponentBase comp in m_componentsInChildren)
            comp.Deactivate();
        Deactivate();
        gameObject.SetActiveRecursively(false);

    }

    /// <summary>
    /// The starting value lies outside 0..31, so the first call with any valid layer goes through.
    /// </summary>
    private int oldLayer = -100500;
    public void SetLayer(int layerMask)
    {
        if (oldLayer == layerMask)
            return;
        oldLayer = layerMask;
        // Out-of-range values are still remembered, so repeating one returns early. Only the
        // GameObjects holding colliders get the new layer.
        if (layerMask >= 0 && layerMask < 32)
        {
            Collider[] colls = GetComponentsInChildren<Collider>();
            for (int i = 0, count = colls.Length; i < count; i++)
                colls[i].gameObject.layer = layerMask;
        }
    }

    public ComponentBase AddComponentBase(Transform prefab)
    {
        if (m_runtimeChildComponent == null)
            m_runtimeChildComponent = new List<Transform>();

        // The prefab's root must carry a ComponentBase. The copy is placed beside this object
        // under the same parent and is tracked for removal on deactivation.
        ComponentBase cp = ((Transform)Instantiate(prefab, Vector3.zero, Quaternion.identity)).GetComponent<ComponentBase>();
        cp.Initialize(this, false);
        cp.transform.parent = transform.parent;
        m_runtimeChildComponent.Add(cp.transform);
        return cp;
    }

    public ComponentBase AddComponentBase(Type iCompClass)
    {
        if (m_runtimeComponent == null)
            m_runtimeComponent = new List<ComponentBase>();
        
        // iCompClass must derive from ComponentBase for the cast to succeed. The component is
        // destroyed again in DeactivateWithComponents.
        ComponentBase cp = (ComponentBase)gameObject.AddComponent(iCompClass);
        cp.Initialize(this, false);
        m_runtimeComponent.Add(cp);
        return cp;
    }

    public virtual void Initialize(bool firstInit) {}
    public virtual void InitializeComplete() {}

    public virtual void Play() {}
    public virtual void KillPlayObject() {}
    public virtual void Deactivate() {}
    public virtual bool ChanceToCreate { get { return true; } }
}
