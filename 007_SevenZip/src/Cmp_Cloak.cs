/*
 * Turns a cloak sprite toward the direction its anchor moved since the last frame, at up to 360
 * degrees per second. When the player's cloak is lost, the first cloak to notice hands its current
 * animation name, time and pose to LostCloak. Every cloak then deactivates itself.
 */
using UnityEngine;
public class Cmp_Cloak : MonoBehaviour
{
    private const float RAD2DEG = 57.295776f;
    [SerializeField]
    private Transform anchorTransform;
    private Transform t;
    private Vector2 oldPosition;

    private void Awake()
    {
        if (this.anchorTransform == null)
            return;
        // Seeded one unit left of the anchor, so if the anchor has not moved by the first Update
        // the direction is (1,0), giving angle 0.
        this.oldPosition = (Vector2) (this.anchorTransform.position - new Vector3(1f, 0.0f, 0.0f));
        PlayerCloakLife.AddCloakGameObject(this.gameObject);
        this.t = this.transform;
    }

    private void Update()
    {
        if (this.anchorTransform == null)
            return;
        Vector2 vector2 = (Vector2) this.anchorTransform.position;
        Vector2 normalized = MathUtil.NormalizedSafe(vector2 - this.oldPosition);
        // At deltaTime 0 (paused) the rotation is left alone, but oldPosition is still refreshed
        // below.
        if ((double) Time.deltaTime > 0.0)
            this.t.rotation = Quaternion.RotateTowards(this.t.rotation, Quaternion2DHelper.RotationWithDegrees(Mathf.Atan2(normalized.y, normalized.x) * RAD2DEG), 360f * Time.deltaTime);
        this.oldPosition = vector2;
    }

    private void LateUpdate()
    {
        if (!PlayerCloakLife.CloakLost)
            return;
        if (PlayerCloakLife.CanShowLostCloak)
        {
            exSpriteAnimState currentAnimation = this.GetComponent<exSpriteAnimation>().GetCurrentAnimation();
            LostCloak.Instance.Set(currentAnimation.name, this.t.rotation, this.t.position, currentAnimation.time);
            // Cleared so later cloaks skip spawning another copy until other code sets the flag
            // again; they still deactivate below.
            PlayerCloakLife.CanShowLostCloak = false;
        }
        this.gameObject.active = false;
    }
}
