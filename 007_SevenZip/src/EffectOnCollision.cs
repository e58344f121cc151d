/*
 * Emits a particle burst when a qualifying collision happens, then re-emits every 0.125 s while
 * enabled. The component starts disabled so Update doesn't run until a collision turns it on. It
 * turns itself off once its total running time passes 0.5 s.
 */
using UnityEngine;

public class EffectOnCollision : MonoBehaviour {
    
    #region Constants

    private const float MAX_TIME = 0.5f;
    private const float EMIT_TIME = 0.125f;

    [SerializeField]
    private ParticleSystem effect;

    [SerializeField]
    private int pCount;

    [SerializeField]
    private string[] tag_exclude;
    
    [SerializeField]
    private string[] tag_only;

    #endregion

    #region Fields

    private float elapsedLocalTime;
    /// <summary>
    /// Total time spent enabled. It is never reset, so after it passes MAX_TIME any later collision
    /// is followed by at most one Update before the component disables again.
    /// </summary>
    private float elapsedTime;
    private Transform selfTrans;

    private int tag_exclude_length;
    private int tag_only_length;

    #endregion

    #region Monobehaviour

    void Awake()
    {
        selfTrans = transform;
        tag_exclude_length = tag_exclude.Length;
        tag_only_length = tag_only.Length;
        enabled = false;
    }

    /// <summary>
    /// A collider with any excluded tag is ignored. Otherwise it qualifies if it matches a tag_only
    /// entry, or in every case when tag_only is empty.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        for (int i = 0; i < tag_exclude_length; i++)
        {
            if (other.gameObject.CompareTag(tag_exclude[i]))
            {
                return;
            }
        }

		bool tag_only_cond = false;
        for (int i = 0; i < tag_only_length; i++)
        {
            if (other.gameObject.CompareTag(tag_only[i]))
            {
                tag_only_cond = true;
                break;
            }
        }
        if (tag_only_length == 0)
        {
            tag_only_cond = true;
        }

		if (tag_only_cond)
        {
            EmitEffect();
            enabled = true;
        }
    }

    void Update()
    {
        elapsedLocalTime += Time.deltaTime;
        elapsedTime += Time.deltaTime;
        if (elapsedLocalTime > EMIT_TIME)
        {
            EmitEffect();
            elapsedLocalTime = 0;
        }
        if (elapsedTime > MAX_TIME)
        {
            enabled = false;
        }
    }

    void EmitEffect()
    {
        Vector3 pos = selfTrans.position;
        // Particles are placed 5 units further along z than this object.
        pos.z += 5.0f;
        ParticleEffectManager.EmitParticle(effect, pCount, pos);
    }

    #endregion
}
