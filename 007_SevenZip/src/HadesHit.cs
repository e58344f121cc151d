/*
 * Punch collider that strikes once per Reset: Activate turns it on a single time, and touching a
 * player-tagged object disables the collider again.
 */
using UnityEngine;

public class HadesHit : MonoBehaviour
{
    Collider coll;
    bool activated;
    bool canActivate = true;

    void Awake()
    {
        coll = collider;
        // Starts hidden until Activate.
        gameObject.SetActive(false);
    }

    void OnCollisionEnter(Collision collision)
    {
        var gameObject = collision.gameObject;
        if (gameObject.CompareTag("Player") ||
            gameObject.CompareTag("PlayerBullRider") ||
            gameObject.CompareTag("PlayerFall") ||
            gameObject.CompareTag("PlayerSheepRider")) {
            // Only the collider is turned off; the object stays active until Deactivate or Reset.
            coll.enabled = false;
            activated = false;
        }
    }

    public void Activate()
    {
        if (canActivate && !activated) {
            coll.enabled = activated = true;
            // Later Activate calls do nothing until Reset sets canActivate again.
            canActivate = false;
            gameObject.SetActive(true);
        }
    }

    public void Deactivate()
    {
        if (activated) {
            coll.enabled = activated = false;
            gameObject.SetActive(false);
        }
    }

    public void Reset()
    {
        canActivate = true;
        coll.enabled = activated = false;
        gameObject.SetActive(false);
    }
}
