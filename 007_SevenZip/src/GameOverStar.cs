/*
 * One star in the result row. Show slides it in from 12 units to the right and sets a happy or sad
 * look by toggling sprite sets, moving the eyes and flipping the wings. Once the interpolator
 * reaches exactly 1, Update bobs the star around its rest position. State exposes the
 * interpolator's progress.
 */
using UnityEngine;

public class GameOverStar : MonoBehaviour
{
    /// <summary>
    /// Eyes for any state.
    /// </summary>
    [SerializeField]
    private Transform[] Eyes;

    /// <summary>
    /// Sad state sprites.
    /// </summary>
    [SerializeField]
    private exSprite[] sadExSprites;

    /// <summary>
    /// Happy state sprites.
    /// </summary>
    [SerializeField]
    private exSprite[] happeExSprites;

    /// <summary>
    /// Star wings.
    /// </summary>
    [SerializeField]
    private exSprite[] wings;
    
    private exSprite starSprite;

    /// <summary>
    /// Amplitude of the bobbing offset.
    /// </summary>
    private float radius = 0.1f;

    private float happyEyeY;

    private Vector3 normalPos;

    private float wingsNormalY;

    private float angle;

    private Interpolator inter;

    public float State
    {
        get
        {
            return inter.Interpol;
        }
    }

    private void Awake()
    {
        normalPos = transform.localPosition;
        starSprite = GetComponent<exSprite>();
        inter = GetComponent<Interpolator>();

        // Eyes and wings must each hold at least one element; the first eye's height becomes the
        // happy height for all eyes.
        happyEyeY = Eyes[0].localPosition.y;
        wingsNormalY = wings[0].transform.localPosition.y;
    }

    private void Update()
    {
        // Bobbing only starts after the slide-in has fully finished.
        if (inter != null && inter.Interpol == 1f)
        {
            // Advances by 16 × fixedDeltaTime each frame and wraps at 360.
            angle += Time.fixedDeltaTime * 16f;
            angle %= 360f;

            // Rotates the up vector by angle and scales it by radius × sin(4·angle in radians),
            // e.g. angle 22.5 gives sin(π/2)=1, so a 0.1 offset along that direction; the sine
            // makes four cycles per full turn.
            transform.localPosition = Matrix4x4.TRS(
                Vector3.zero,
                Quaternion2DHelper.RotationWithDegrees(angle),
                Vector3.one).MultiplyVector(
                    new Vector3(
                        0f,
                        1f,
                        0f)) * (radius * Mathf.Sin(((4f * angle) / 180f) * Mathf.PI)) + normalPos;
        }
    }

    public void Show(bool star = true)
    {
        inter.SetTo(normalPos);
        transform.localPosition = normalPos + new Vector3(12f, 0f, 0f);
        inter.SetFrom(transform.localPosition);

        // Every child sprite is enabled first; the star sprite and the face set that doesn't fit
        // the mood are then switched back off.
        foreach (var sprite in transform.GetComponentsInChildren<exSprite>())
        {
            sprite.enabled = true;
        }

        starSprite.enabled = star;

        if (star)
        {
            // star yes = star happy, eyes yes.
            foreach (var eye in Eyes)
            {
                var pos = eye.localPosition;
                pos.y = happyEyeY;
                eye.localPosition = pos;
            }

            foreach (var sprite in sadExSprites)
            {
                sprite.enabled = false;
            }
        }
        else
        {
            // star no = star sad, eyes no
            foreach (var eye in Eyes)
            {
                var pos = eye.localPosition;
                // Sad eyes sit at height 0.
                pos.y = 0f;
                eye.localPosition = pos;
            }

            foreach (var sprite in happeExSprites)
            {
                sprite.enabled = false;
            }
        }

        foreach (var sprite in wings)
        {
            var sc = sprite.transform.localScale;
            // A negative y scale flips the wing vertically; a sad wing also moves to -2.5× its
            // height, e.g. 0.4 becomes -1.0.
            sc.y = star ? 1f : -1f;
            sprite.transform.localScale = sc;

            sc = sprite.transform.localPosition;
            sc.y = star ? wingsNormalY : wingsNormalY * -2.5f;
            sprite.transform.localPosition = sc;

            // Each wing needs a GameOverStarSheepWing component.
            sprite.transform.GetComponent<GameOverStarSheepWing>().Happy = star;
        }

        inter.SetState(InterpolationState.ShowUp);
        inter.Play();
    }

    public void Hide()
    {
        foreach (var sprite in transform.GetComponentsInChildren<exSprite>())
        {
            sprite.enabled = false;
        }
    }
}
