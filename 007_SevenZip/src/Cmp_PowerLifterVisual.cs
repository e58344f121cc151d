/*
 * Plays the lifter's stay and fall sprite animations. On the inferno background it also floats
 * both bags and pulses their shine sprites. Initialize picks normal or zombie animation names,
 * stacks the stick and bags just in front of the lifter in depth, and starts the stay animation.
 * The owning PowerLifter calls Die on this component when it dies. The component's own enabled
 * flag is set together with the two shine sprites, so LateUpdate runs only while the shines are
 * shown.
 */
using UnityEngine;

public class Cmp_PowerLifterVisual : Cmp_VisualBase, IPowerLifter
{
    #region Constants
    private const string ANIM_STAY_N = "anim_stay";
    private const string ANIM_DIE_N = "anim_fall";

    private const string ANIM_STAY_Z = "anim_power_zombie_stay";
    private const string ANIM_DIE_Z = "anim_power_zombie_fall";

    private const float offsetX = 0.78f;
    private const float offsetY = -0.03f;

    private const float LivitationAnimationLength  = 1f;
    private const float LivitationOffsetRange      = 0.3f; // total radius is double
    private const float RightAnimationOffsetRange  = 0.2f; // in 0..1

    /// <summary>
    /// The phase covers only 0..π, so scale01 stays in 0.5..1 and the shine scale moves between
    /// 0.02 and 0.025 rather than the full min..max span.
    /// </summary>
    private const float MagicAnimationLength      = 1f;
    private const float MagicScaleStartMax        = 0.025f;
    private const float MagicScaleStartMin        = 0.015f;
    private const float MagicScaleStartRange      = MagicScaleStartMax - MagicScaleStartMin;
    #endregion

    exSprite sprite;
    exSpriteAnimation anim;
    PowerLifter powerLifter;

    Transform leftBag;
    Transform rightBag;
    Transform stick;

    [SerializeField]
    Transform   leftShineTransform;
    [SerializeField]
    Transform   rightShineTransform;
    [SerializeField]
    exSprite    leftShineSprite;
    [SerializeField]
    exSprite    rightShineSprite;

    string animName_Stay;
    string animName_Die;

    /// <summary>
    /// Sprite offset applied while the fall animation plays: (0.78, -0.03) on inferno, zero
    /// otherwise.
    /// </summary>
    Vector2 dieOffset;

    /// <summary>
    /// After SetZForAttributes this holds the lifter's z minus 0.001, the depth used for both shine
    /// sprites.
    /// </summary>
    float visualZ;

    float animationTime = 0.0f;
    float rightAnimationOffset = 0.0f;
    /// <summary>
    /// Taken from the left bag only, so both bags float around the same base height.
    /// </summary>
    float livitationStartY = 0.0f;

    void SetZOrder(Transform t, float z)
    {
        Vector3 pos = t.position;
        pos.z = z;
        t.position = pos;
    }

    /// <summary>
    /// Needs the lifter's bags, and its stick when WithStick is true, to exist already. Example
    /// with lifter z = 5: the stick goes to 4.999, both bags to 4.998, and visualZ ends at 4.999
    /// for the shines.
    /// </summary>
    void SetZForAttributes()
    {
        visualZ = (transform).position.z;
        if (powerLifter.WithStick)
        {
            SetZOrder(powerLifter.Stick.selfVisual.transform, visualZ - 0.001f);
        }
        SetZOrder(powerLifter.LeftBag.selfVisual.transform, visualZ -= 0.002f);
        SetZOrder(powerLifter.RightBag.selfVisual.transform, visualZ);
        visualZ += 0.001f ;
    }

    #region Overrides

    public override void Initialize( bool firstInit )
    {
        base.Initialize( firstInit );

        if (firstInit)
        {
            powerLifter = playObject as PowerLifter;
            powerLifter.AddListener( this );

            sprite = GetComponent<exSprite>();
            anim = GetComponent<exSpriteAnimation>();

            // Read on first init only; later re-initializations keep this base height.
            livitationStartY = powerLifter.LeftBag.PlayTransform.position.y;
        }

        if (BackgroundController.Instance.CurrentBG == BackgroundType.INFERNO)
        {
            animName_Stay = ANIM_STAY_Z;
            animName_Die = ANIM_DIE_Z;

            dieOffset = new Vector2(offsetX, offsetY);

            // The chained assignment also enables this component, which starts LateUpdate.
            leftShineSprite.enabled = enabled = rightShineSprite.enabled = true;

            // A random start phase keeps several lifters from floating in step; the right bag then
            // leads or trails the left by 0.2 time units.
            animationTime       = Random.value * LivitationAnimationLength;
            rightAnimationOffset = Random.value > 0.5f ? 
                                   -RightAnimationOffsetRange :
                                   RightAnimationOffsetRange;
        }
        else
        {
            animName_Stay = ANIM_STAY_N;
            animName_Die = ANIM_DIE_N;

            dieOffset = Vector2.zero;

            // Disabling the component stops LateUpdate, so bags are not floated off inferno.
            leftShineSprite.enabled = enabled = rightShineSprite.enabled = false;
        }
        // Clears a die offset left over from a previous life of a reused object.
        sprite.offset = Vector2.zero;
        SetZForAttributes();
        Stay();
    }

    #endregion

    #region IPowerLifter implementation

    /// <summary>
    /// Switches to the fall animation with its offset. If the shines are on, it turns them and this
    /// component off, which freezes the bags' floating.
    /// </summary>
    public void Die()
    {
        anim.Play( animName_Die );
        sprite.offset = dieOffset;

        if (enabled)
        {
            // shining sprite disabling
            leftShineSprite.enabled = enabled = rightShineSprite.enabled = false; 
        }
    }

    public void Stay()
    {
        anim.Play( animName_Stay );
    }

    /// <summary>
    /// Levitation phase runs over 0..π, so sin stays in 0..1 and the bag rises from
    /// livitationStartY up to 0.3 above it and back. Example: time 0.5 gives phase π/2 and y =
    /// start + 0.3. If the right bag's time is negative, the remainder is negative and the bag dips
    /// below the start instead.
    /// </summary>
    void AnimateMagicAndLivitation(Transform bag, Transform shineT, exSprite shine, float time)
    {
        // Phase of the levitation cycle with the LivitationAnimationLength period for position
        float livCyclePos = (time % LivitationAnimationLength) / LivitationAnimationLength * Mathf.PI;
        
        // Phase of the magic effect cycle with the MagicAnimationLength period for radius scale
        float livCycleRS = (time % MagicAnimationLength) / MagicAnimationLength * Mathf.PI;
        float scale01 = (Mathf.Sin(livCycleRS) + 1f) * 0.5f; // radius scale factor
        float magicRadiusScale = MagicScaleStartMin + MagicScaleStartRange * scale01;

        // Apply to positions
        Vector3 pos = bag.position;
        pos.y = livitationStartY + Mathf.Sin(livCyclePos) * LivitationOffsetRange;
        
        bag.position = pos;
        // The shine follows the bag in x/y but keeps the shared shine depth.
        pos.z = visualZ;
        shineT.position  = pos;
        
        // and to MagicRadius
            shine.scale = new Vector2( magicRadiusScale, magicRadiusScale );
    }
    #endregion

    /// <summary>
    /// The left call advances animationTime by the frame time inside its argument. The right call
    /// therefore uses the already advanced value plus its fixed offset, so the order of the two
    /// calls matters.
    /// </summary>
    void LateUpdate()
    {
        AnimateMagicAndLivitation( powerLifter.LeftBag.PlayTransform,
                                   leftShineTransform,
                                   leftShineSprite,
                                   animationTime += Time.deltaTime );

        AnimateMagicAndLivitation( powerLifter.RightBag.PlayTransform,
                                   rightShineTransform,
                                   rightShineSprite,
                                   animationTime + rightAnimationOffset );
    }
}
