/*
 * Trigger on a runner: any collider in its volume other than the ground or the player layer asks
 * the runner to jump on each stay. The speed is 18 * (0.2 * coef + 0.9), or 19.8 at coef 1, and
 * Jump itself still only succeeds randomly.
 */
using UnityEngine;
public class OvertakeRunner_Sensor : MonoBehaviour
{
    private const float JUMP_SPEED = 18f;
    [SerializeField]
    private OvertakeRunner runner;
    private int layerPlayer;

    private void Awake()
    {
        this.layerPlayer = LayerMask.NameToLayer("_persey/Player");
    }

    private void OnTriggerStay(Collider other)
    {
        GameObject gameObject = other.gameObject;
        if (gameObject.CompareTag("Ground") || gameObject.layer == this.layerPlayer)
            return;
        this.runner.Jump((float) ((double) PlayerVelocityInfo.Instance.VelocityCoef * 0.200000002980232 + 0.899999976158142) * 18f);
    }
}
