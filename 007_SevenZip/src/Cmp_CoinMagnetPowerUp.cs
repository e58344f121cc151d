/*
 * While the shop controller has a magnet, pulls coin-layer objects within 3 units toward this
 * object every frame.
 */
using UnityEngine;

public class Cmp_CoinMagnetPowerUp : ComponentBase
{
    private const float m_radius = 3f;
    private const float m_inv_radius = 1f / m_radius;
    private FM_Controller marketConstroller;

    private readonly int m_layerMask = 1 << LayerMask.NameToLayer("_obstacles/Coin");

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            marketConstroller = FM_Controller.Instance;
        }

        // The magnet check happens only at Initialize, so a magnet gained later takes effect at
        // the next Initialize.
        enabled = marketConstroller != null && marketConstroller.magnet != null;
    }

    private void Update()
    {
        // Frames with zero time, such as pauses, move nothing.
        if (Time.deltaTime <= 0f)
        {
            return;
        }

        Vector3 position = transform.position;

        RaycastHit[] results = Physics.SphereCastAll(position, m_radius, Vector3.forward, 1f, m_layerMask);
        foreach (RaycastHit result in results)
        {
            Vector3 delta = position - result.transform.position;
            float magnitude = MathUtil.magnitudeFast(delta);
            if (magnitude <= m_radius)
            {
                delta = MathUtil.NormalizedSafe(delta);
                // The step is applied per frame: a coin 1.5 units away moves 0.5 units, and one at
                // 3 units does not move.
                result.transform.Translate(delta * (1f - magnitude * m_inv_radius));
            }
        }
    }
}
