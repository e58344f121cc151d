/*
 * Sets up and animates the bull rider's model. On first Initialize it stores itself as the static
 * Instance, finds the bull model and cloak children, parents the head and cloak into the rider
 * model's slots and subscribes to the PlayerBullRider. After that, every Initialize and every
 * StartFly event plays the fly animations on the bull, the cloak and the rider.
 */
using UnityEngine;

public class Cmp_PlayerBullRiderVisual 
    : 
    Cmp_VisualBase
    ,IPlayerBullRider
{
    #region Constants

    private const string MODEL_BULL_NAME = "mdlBull";
    private const string EX_PERSEY_BODY_NAME = "exPerseyBody";
    private const string EX_CLOAK_NAME = "exCloak";

    private const string ANIM_BULL_FLY = "fly";
    private const string EX_ANIM_CLOAK_FLY = "anim_cloak_animal";

    private const string MODEL_BODY_NAME = "body";

    #endregion Constants

    #region Fields

    private ModelSheme m_mdlBull = null;
    private exSpriteAnimation m_exCloak = null;

    private PlayerBullRider m_playerBullRider = null;

    [SerializeField]
    private ModelSheme m_modelBullRider;

    [SerializeField]
    private Cmp_PlayerBullRiderHead m_modelHead;

    /// <summary>
    /// Set on first Initialize only, so Instance is null until then; PlayerBullRider.AddSheepocabra
    /// reads it.
    /// </summary>
    private static Cmp_PlayerBullRiderVisual instance;

    #endregion Fields

    #region Properties
    public static Cmp_PlayerBullRiderVisual Instance
    {
        get
        {
            return instance;
        }
    }
    #endregion Properties

    #region ComponentBase methods

    public override void Initialize(bool firstInit = false)
    {
        base.Initialize(firstInit);
        Transform ownerTransform = this.transform;
        if (firstInit)
        {
            instance = this;
            m_mdlBull = ownerTransform.FindChild(MODEL_BULL_NAME).GetComponent<ModelSheme>();
            m_exCloak = ownerTransform.FindChild(EX_CLOAK_NAME).GetComponent<exSpriteAnimation>();
            // Hands the head and cloak transforms to the rider model, which places them in its
            // head and cloak content slots.
            m_modelBullRider.AddObjectToParent(m_modelHead.transform, (int)ModelSheme.ContentIndices.head);
            m_modelBullRider.AddObjectToParent(m_exCloak.transform, (int)ModelSheme.ContentIndices.cloak);

            m_playerBullRider = this.playObject as PlayerBullRider;
            m_playerBullRider.AddListener(this);
        }

        // Runs on every Initialize, not only the first, so a reused object restarts its fly
        // animations.
        StartFly();
    }
    #endregion ComponentBase methods
    
    /// <summary>
    /// The rider model that PlayerBullRider.AddSheepocabra passes on to the sheepocabra controller.
    /// </summary>
    public ModelSheme ModelBody
    {
        get
        {
            return m_modelBullRider;
        }
    }

    #region IPlayerBullRider methods

    public void StartFly()
    {
        m_mdlBull.Play(ANIM_BULL_FLY);
        m_exCloak.Play(EX_ANIM_CLOAK_FLY);

        m_modelBullRider.Play(ANIM_BULL_FLY);
    }

	#endregion IPlayerBullRider methods
}
