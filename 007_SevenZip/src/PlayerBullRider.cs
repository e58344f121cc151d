/*
 * The play object for the player while riding a bull. Initialize resets the shared static ride
 * flags, and on later calls makes this the current GameInfo player. InitializeComplete fans
 * StartFly out to the listeners that the head, visual and sound components register. The move
 * logic feeds SetSpeed every physics step. ChangeToPlayer ends the ride by spawning a Player in
 * its place, optionally leaves a falling bull corpse, and records in ContinueFlyWithBull whether
 * the bull was kept.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PlayerBullRider : PlayObject
{
    /// <summary>
    /// Created only on first Initialize, so AddListener and StartFly need that call to have
    /// happened first.
    /// </summary>
    private List<IPlayerBullRider> m_listeners = null;
    public static float yCoef = 1f;
    public static float vCoef = 1f;
    public static bool ContinueFlyWithBull = false;
    public static bool bonusBull;
    public static float bonusMeters;
    private Rigidbody body;
    private Cmp_PlayerBullRiderMoveLogic moveLogic;

    #region PlayObject methods

    public override void Initialize(bool firstInit = false)
    {
        this.SetLayer(LayerMask.NameToLayer("_persey/PlayerBullRider"));
        // The first init only prepares the object. Each later Initialize sets it as the current
        // player and adds 100/30 achievement progress, so thirty of them reach 100.
        if (firstInit != true)
        {
            GameInfo.GetInstance().Player = this;
            AchievementsListener.AddProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0 / 30);
        }
        else
        {
            PlayerBullRider.ContinueFlyWithBull = false;
            m_listeners = new List<IPlayerBullRider>();
            moveLogic = GetComponentInChildren<Cmp_PlayerBullRiderMoveLogic>();
        }

        // These statics are shared with the move logic, sounds and collision code, so every
        // Initialize puts them back to a plain ride.
        PlayerBullRider.yCoef = PlayerBullRider.vCoef = 1f;
        PlayerBullRider.bonusBull = false;

        InHole = false;
        body = this.rigidbody;
    }

    public override void InitializeComplete()
    {
        StartFly();
    }

    public override string GetKeyName()
    {
        return "_persey/PlayerBullRider";
    }
    #endregion PlayObject methods

    #region IPlayerBullRider methods

    public void StartFly()
    {
        // A task point is counted only when ContinueFlyWithBull is false; after a tap dismount it
        // is true.
        if (ContinueFlyWithBull == false)
        {
            TaskController.Instance.AddPoint<TaskBullRider>(1);
        }

        foreach (IPlayerBullRider listener in m_listeners)
        {
            listener.StartFly();
        }
    }
    #endregion IPlayerBullRider methods

    public bool InHole
    {
        get;
        set;
    }

    public void SetSpeed(Vector3 vel)
    {
        float oldY = body.velocity.y;

        // During a bonus ride the target y is used as given. Otherwise it goes to
        // MathUtil.LerpClamp along with the old y and Time.deltaTime*15; called from FixedUpdate,
        // Time.deltaTime returns the fixed step.
        vel.y =
            PlayerBullRider.bonusBull ? vel.y :
 MathUtil.LerpClamp(oldY, vel.y, Time.deltaTime * 15f);
        body.velocity = vel;
    }
    public void SetSpeed(float vx, float vy)
    {
        body.velocity = new Vector3(vx, vy, 0f);
    }

    public Vector3 GetSpeed()
    {
        return body.velocity;
    }

    public void AddSheepocabra(bool fromPlayer = false)
    {
        SheepocabraOnHeadController.Instance.AddSheepocabra(Cmp_PlayerBullRiderVisual.Instance.ModelBody, fromPlayer);
    }

    public void ChangeToPlayer(bool createCorpse = true)
    {
        // An inactive rider has already been swapped out, so a second call does nothing.
        if (!gameObject.active)
        {
            return;
        }

        RaycastHit info;
        // Casts 20 units straight down from 2 units behind the rider; InHole is set only if that
        // ray hits something tagged Hole.
        bool ray = Physics.Raycast(PlayTransform.position + new Vector3(-2f,0f,0f), new Vector3(0, -1, 0), out info, 20f);

        InHole = ray && info.transform.CompareTag("Hole");

		// Sheepocabras are detached here and reattached to the new Player by its
		// AddSheepocabra(true).
		SheepocabraOnHeadController.Instance.RemoveParents();
        PlayObject mPlayer = PlayObjectStorage.GetInstance().CreatePlayObjectByName(
            "_persey/Player",
            PlayTransform.position,
            UnityEngine.Quaternion.identity,
            null);
        mPlayer.transform.parent = this.PlayTransform.parent;

        Player player = mPlayer as Player;

        player.AddSheepocabra(true);
        // A tap dismount gives the new Player 10 extra speed, and landing over a hole gives it an
        // upward velocity of 8.
        if (!createCorpse)
        {
            player.additionalSpeed = 10f;
        }

        if (InHole)
        {
            player.SetVelocityY(8f);
        }

        // Deactivated before the corpse is made; PlayTransform is still read afterwards for the
        // corpse position.
        PlayObjectStorage.GetInstance().DeactivatePlayObject(this);

        if (createCorpse)
        {
            PlayObject bullDead = PlayObjectStorage.GetInstance().CreatePlayObjectByName(
                "_other/BullFalled",
                PlayTransform.position,
                UnityEngine.Quaternion.identity,
                null);
            BullFalled bullF = bullDead.GetComponent<BullFalled>();
            bullF.SetSpeed(PlayerVelocityInfo.Instance.GetVelocity());
            bullF.LockXPos = InHole;
            // False after a ground crash and true after a tap; StartFly and the sound components
            // check this flag.
            PlayerBullRider.ContinueFlyWithBull = false;
        }
        else
        {
            PlayerBullRider.ContinueFlyWithBull = true;
        }
        // Cleared so a reused rider starts outside a hole.
        InHole = false;
    }

    public void AddListener(IPlayerBullRider listener)
    {
        if (m_listeners.Contains(listener) == false)
        {
            m_listeners.Add(listener);
        }
    }

    public void InheritVelocity(float velocityY)
    {
        moveLogic.InheritVelocity(velocityY);
    }
}
