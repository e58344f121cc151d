/*
 * Player input listener. Each frame it sets the run speed from the shared velocity info and slowly
 * raises its coefficient. While the touch is held, a grounded player jumps only if the press is
 * younger than 0.2 s. In the air it keeps a decaying upward speed, or it levitates and tries one
 * flutter per press. The IPlayer callbacks are empty except Jump, which pushes jumpTime high.
 */
using UnityEngine;
public class Cmp_PlayerControl : ComponentBase, IPlayer
{
    private const float JUMP_TIME = 0.45f;
    private const float MIN_JUMP_SPEED = 10f;
    private const float LEVITATION_SPEED = -2.5f;
    private const float LEVITATION_SPEED_MAX = -0.1f;
    private const float MAX_JUMP_SPEED = 20f;
    private const float DELTA_JUMP_SPEED = 10f;
    private const float RUN_SPEED = 10f;
    private const float TOUCH_DELAY_JUMP = 0.2f;
    private float jumpKoef = 0.85f;
    private Player m_player;
    private float jumpTime;
    private float keyPressedTime;
    private bool firstFlutter = true;
    private PlayerVelocityInfo velInfo;
    private float skipFlyUpDelay;
    private float forcedVelocityY;

    public float JumpTime
    {
        get
        {
            return this.jumpTime;
        }
        set
        {
            this.jumpTime = value;
        }
    }

    public float KeyPressedTime
    {
        get
        {
            return this.keyPressedTime;
        }
        set
        {
            this.keyPressedTime = value;
        }
    }

    public void Created()
    {
    }

    public void Run()
    {
    }

    public void Jump()
    {
        // A large jumpTime passes HeroUp's time threshold at once, so the decaying branch is used.
        // If an upward speed is still forced, SetUpSpeed is held off for 0.25 s.
        this.jumpTime = 100500f;
        if ((double) this.forcedVelocityY <= 0.0)
            return;
        this.skipFlyUpDelay = 0.25f;
    }

    public void Die()
    {
    }

    public void DieOf(PlayObject killer)
    {
    }

    public void LandGround()
    {
    }

    public void InHole()
    {
    }

    public void Levitation()
    {
    }

    public void CollisionWith(string tag, bool isJumpDown)
    {
    }

    public void Invulnerable(float time)
    {
    }

    public void PlayerEvent(EPlayerEvent plEvent, object obj)
    {
    }

    public override void Initialize(bool firstInit)
    {
        if (!firstInit)
            return;
        this.m_player = this.playObject as Player;
        this.velInfo = PlayerVelocityInfo.Instance;
        this.m_player.AddListener((IPlayer) this);
    }

    private void Update()
    {
        if ((double) Time.timeScale == 0.0 || BoxButtonListener.GetInstance().IsTouchOnGUI)
            return;
        // While running, speed follows the shared velocity plus the player's bonus; otherwise
        // backward x velocity is stopped.
        if (this.m_player.IsRun)
            this.m_player.SetSpeed(this.velInfo.GetVelocity() + this.m_player.additionalSpeed);
        else if ((double) this.m_player.GetVelocityX() < 0.0)
            this.m_player.SetSpeed(0.0f);
        this.velInfo.AlgebraicallyIncreaseCoef(0.01f * Time.deltaTime);
        if (MainThread.GetInstance().SurvivalGameState != MainThread.SurvivalGameStates.Play)
            return;
        bool flag = false;
        // On release, jumpTime is pushed past the threshold, so a new press during the same flight
        // goes straight to the decaying branch.
        if (Input.GetMouseButton(0))
            flag = true;
        else if (Input.GetMouseButtonUp(0))
            this.jumpTime = 0.45f + PropertiesResolverJump.ValueTimeMaxJump;
        if (flag)
        {
            // Pressing on the ground clears firstFlutter, so holding through a jump never
            // flutters; a flutter needs a release (which sets it true) and a new press in the air.
            if (!this.m_player.IsFly())
                this.firstFlutter = false;
            this.HeroUp();
            this.keyPressedTime += Time.deltaTime;
        }
        else if (this.m_player.IsLevitation)
            this.m_player.LevitationEnd();
        else
            this.keyPressedTime = 0.0f;
        if (!flag)
        {
            this.forcedVelocityY = 0.0f;
            this.firstFlutter = true;
        }
        this.jumpTime += Time.deltaTime;
        this.skipFlyUpDelay -= Time.deltaTime;
    }

    private void HeroUp()
    {
        if (this.m_player.IsFly())
        {
            // With k = 0.85 the upward speed is kept while above 9.25. After 0.185 s it decays by
            // a factor of 1 - 0.0575 * dt * 50, which is 0.9425 per frame at dt 0.02. Before that
            // the player is given 0.8925 of it.
            float num = this.jumpKoef;
            if ((double) this.forcedVelocityY > 5.0 + 5.0 * (double) num)
            {
                if ((double) this.jumpTime > 0.200000002980232 * ((double) num * 0.5 + 0.5))
                {
                    this.forcedVelocityY *= 1f - (0.1f - 0.05f * num) * Time.deltaTime * 50f;
                    if ((double) this.skipFlyUpDelay <= 0.0)
                        this.m_player.SetUpSpeed(this.forcedVelocityY);
                }
                else if ((double) this.skipFlyUpDelay <= 0.0)
                    this.m_player.SetUpSpeed(this.forcedVelocityY * (0.85f + 0.05f * num));
            }
            else if (!this.m_player.Levitation(MathUtil.Min(-2.5f + PropertiesResolverLevitation.ValuePowerTotal, -0.1f)) && this.firstFlutter && this.m_player.Flutter())
                this.firstFlutter = false;
        }
        else
        {
            // Counted on every grounded frame the button is held, before the press-age check.
            ++GameInfo.GetInstance().JumpCount;
            if ((double) this.keyPressedTime >= 0.200000002980232)
                return;
            this.m_player.Jump(20f + PropertiesResolverJump.ValuePowerTotal);
            this.jumpTime = 0.0f;
            // A large press time stops a held press from jumping again on landing; only a release
            // resets it to zero.
            this.keyPressedTime = 100500f;
            this.forcedVelocityY = this.m_player.rigidbody.velocity.y;
        }
    }
}
