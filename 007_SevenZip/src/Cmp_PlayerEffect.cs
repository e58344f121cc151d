/*
 * Drives the player's running dust particles and footstep sounds. Step events registered on the
 * body model's run animations reach AnimEvent, which sets the dust alpha from the player's speed
 * and plays a left or right footstep sound. The player-state callbacks from IPlayer start the dust
 * looping on landing and stop the looping on jumps, levitation and holes. Update keeps the emitter
 * on the ground line under the body each frame.
 */
using System;
using System.Linq;
using UnityEngine;

public class Cmp_PlayerEffect : ComponentBase, IAnimEventListener, IPlayer
{
    private const string EVENT_STEP_L = "stepL";
    private const string EVENT_STEP_R = "stepR";
    private const string EVENT_STEP_L2 = "stepL2";
    private const string EVENT_STEP_R2 = "stepR2";

    /// <summary>
    /// Ground height, read again on every Initialize; Update pins the emitter's y to it.
    /// </summary>
    private float floorOffset;

#pragma warning disable
	private Player m_player;
    private PlayerSounds m_playerSounds;


    [SerializeField]
    private ParticleSystem pSysDust;

    [SerializeField]
    private ModelSheme m_modelBody;

    private Transform eff_DustTransform;
    private Transform bodyTransform;

    /// <summary>
    /// Original start color, captured once on first init; only its alpha is changed afterwards.
    /// </summary>
    private Color clr;

#pragma warning restore

    /// <summary>
    /// First init caches references, registers events and listens to the player; every init then
    /// resets the dust to hidden, non-looping and fully transparent.
    /// </summary>
    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            m_player = playObject as Player;
            m_playerSounds = m_player.GetComponent<PlayerSounds>();

            eff_DustTransform = pSysDust.transform;
            bodyTransform = m_modelBody.transform;

            m_modelBody.AddEvent(EVENT_STEP_L, "run", this);
            m_modelBody.AddEvent(EVENT_STEP_R, "run", this);
            // The run names come from Cmp_PlayerVisual's name array, which its first Initialize
            // fills, so that must already have run. With 5 run animations the names are
            // "run1".."run5", and only "run4" and "run5" also get the second-step events.
            for(int i = 0; i < Cmp_PlayerVisual.RUN_ANIMS_COUNT; ++i)
            {
                m_modelBody.AddEvent(EVENT_STEP_L, Cmp_PlayerVisual.RUN_NAME[i], this);
                m_modelBody.AddEvent(EVENT_STEP_R, Cmp_PlayerVisual.RUN_NAME[i], this);
                if(Cmp_PlayerVisual.RUN_NAME[i].Contains("4") ||
                   Cmp_PlayerVisual.RUN_NAME[i].Contains("5"))
                {
                    // Adding the char '2' gives "stepL2"/"stepR2", the same strings as
                    // EVENT_STEP_L2 and EVENT_STEP_R2.
                    m_modelBody.AddEvent(EVENT_STEP_L+'2', Cmp_PlayerVisual.RUN_NAME[i], this);
                    m_modelBody.AddEvent(EVENT_STEP_R+'2', Cmp_PlayerVisual.RUN_NAME[i], this);
                }
            }
            

            m_player.AddListener(this);

            if(!QualityEnabler.EnableParticles)
                pSysDust.enableEmission = false;
            else
                pSysDust.Play();
            // Captured after the emission choice so later alpha changes start from the authored
            // color.
            clr = pSysDust.startColor;
        }
        floorOffset = Ground.GetInstance().GetHeighGround();
        pSysDust.loop = false;

        pSysDust.gameObject.active = false;
        pSysDust.startColor = new Color(clr.r, clr.g, clr.b, 0);
    }

    /// <summary>
    /// Only the first-step events change the dust alpha; both step pairs play sounds. Alpha is the
    /// velocity coefficient squared, e.g. a coefficient of 0.5 gives alpha 0.25, so slow running
    /// raises little visible dust.
    /// </summary>
    public void AnimEvent(string eventName, ModelSheme mdScheme)
    {
        switch (eventName)
        {
            case EVENT_STEP_L:
            case EVENT_STEP_R:
                var k = PlayerVelocityInfo.Instance.VelocityCoef;
                clr.a = 1f * k * k;
                pSysDust.startColor = clr;
                break;
        }

        switch (eventName)
        {
            case EVENT_STEP_L:
            case EVENT_STEP_L2:
                m_playerSounds.PlayRunSounds(true);
                break;
            case EVENT_STEP_R:
            case EVENT_STEP_R2:
                m_playerSounds.PlayRunSounds(false);
                break;
        }
    }

    public void AnimCycleEvent(string animName, ModelSheme mdScheme)
    {
    }

    public void Created()
    {
    }

    /// <summary>
    /// Only y and x are overwritten; the emitter keeps its own z.
    /// </summary>
    void Update()
    {
        Vector3 pos = eff_DustTransform.position;
        pos.y = floorOffset;
        pos.x = bodyTransform.position.x;

        eff_DustTransform.position = pos;
    }

    public void Invulnerable(float time)
    { }

    public void Run()
    { }

    public void Jump()
    {
        // Turning looping off lets the current emission cycle finish instead of cutting the dust
        // abruptly.
        pSysDust.loop = false;
    }

    public void Die()
    { }

    public void DieOf(PlayObject killer)
    { }

    /// <summary>
    /// Clear before Play restarts the effect from empty. Play is skipped while this object is
    /// inactive.
    /// </summary>
    public void LandGround()
    {
        pSysDust.loop = true;
        pSysDust.gameObject.active = true;
        pSysDust.Clear(true);
        if (gameObject.active)
            pSysDust.Play();
    }

    public void Levitation()
    {
        pSysDust.loop = false;
    }

    public void CollisionWith(string tag, bool isJumpDown)
    { }

    public void PlayerEvent(EPlayerEvent plEvent, object obj)
    { }

    public void InHole()
    {
        pSysDust.loop = false;
    }
}
