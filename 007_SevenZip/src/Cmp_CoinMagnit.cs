/*
 * Pulls coin-layer objects within 7 units toward this object, scaling the step by frame time.
 */
using UnityEngine;

public class Cmp_CoinMagnit : ComponentBase
{
    private const float m_radius = 7f;
    private const float m_inv_radius = 1f / m_radius;

    private Transform self;
    private readonly int m_layerMask = 1 << LayerMask.NameToLayer("_obstacles/Coin");

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            self = transform;
        }
    }

    private void Update()
    {
        if (Time.deltaTime <= 0f)
        {
            return;
        }
        
        Vector3 position = self.position;

        // The sweep runs 1 unit along z, so the distance check below keeps only coins within
        // m_radius.
        RaycastHit[] results = Physics.SphereCastAll(position, m_radius, Vector3.forward, 1f, m_layerMask);
        foreach (RaycastHit result in results)
        {
            Vector3 delta = position - result.transform.position;
            
            float magnitude = MathUtil.magnitudeFast(delta);
            if (magnitude <= m_radius)
            {
                delta = MathUtil.NormalizedSafe(delta);
                // Multiplying by deltaTime × 60 gives the per-frame amount at 60 fps: a coin 3.5
                // units away moves 0.5 units in a 1/60 s frame.
                result.transform.Translate(delta * ((1f - magnitude * m_inv_radius) * Time.deltaTime * 60));
            }
        }
    }
}
