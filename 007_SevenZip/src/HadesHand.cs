/*
 * Drives one of Hades's hands through a State machine stepped in LateUpdate. Public calls (Catch,
 * HitTheKlaxon, StartVictoryAnimation, HadesDamage, HadesAngry) set a state and a target, and Move
 * glides the hand from `from` toward that target along a sideways arc. When a move reaches
 * moveWeight 1, MoveComplete advances the state, often into a ThrowPath that then drives the hand.
 * Positions in `from` and `_to` are kept relative to parent.position so that moves follow the
 * moving body. Initialize(Transform, ...) must run before Initialize(true), which needs
 * limbParent, kist and elbow.
 */
using System;
using UnityEngine;

public class HadesHand : ComponentBase, IAnimEventListener
{
    /// <summary>
    /// Clip names played on kist, elbow and klaxon; "in", "loop", "out" and "handLoop" are also the
    /// klaxon cycle events handled in AnimCycleEvent.
    /// </summary>
    private const string ANIM_GRIP = "grip";
    private const string ANIM_THROW = "throw";
    private const string ANIM_FIST = "fist";
    private const string ANIM_RIDE = "ride";
    private const string ANIM_CLICK = "click";
    private const string ANIM_Z_HEAD = "zHead";
    private const string ANIM_Z_FIST = "zFist";
    private const string ANIM_Z_RIDE = "zRide"; // рука на груди
    private const string ANIM_IN = "in";
    private const string ANIM_LOOP = "loop";
    private const string ANIM_OUT = "out";
    private const string ANIM_HAND_LOOP = "handLoop";

    /// <summary>
    /// Each Start* state uses Move to bring the hand to the start of its path; MoveComplete then
    /// switches to the paired state, which plays that path.
    /// </summary>
    private enum State
    {
        Free,
        Catch,
        Twitch,
        Aim,
        Throw,
        StartThrowPath,     // начать бросок по идеальной траектории
        ThrowPath,          // бросок по идеальной траектории
        StartHitKlaxon,     // хваталка выполняет удар
        HitKlaxon,          // нужно нанести удар
        StartHitPerseus,    // начать удар
        HitPerseus,         // хваталка выполняет удар
        StartVictoryFist,   // начать победную анимацию
        VictoryFist,        // хваталка поднимает кулак
        DamageAnimation,    // анимация удара
        AngryHand,          // хаденс хочет тебя ударить
    }

    [SerializeField]
    Vector3 defaultPosition;

    [SerializeField]
    Vector3 aimPosition;

    [SerializeField]
    Vector3 throwPosition;

    [SerializeField]
    Limb limb;

    ThrowPath[] throwPaths;

    // удар в рынду для Гадеса
    ThrowPath klaxonPath;

    // удар по перс для Гадеса
    ThrowPath hitPath;

    // удар победный для Гадеса
    ThrowPath victoryPath;

    [SerializeField]
    HadesHand secondHand;

    [SerializeField]
    Transform klaxonTransform;

    /// <summary>
    /// Multiplies the speed of Move; Move eases it toward 1 each frame, so 0.5 makes a move start
    /// slowly and 1.5 makes it start fast.
    /// </summary>
    float moveTimeScale = 1f;

    /// <summary>
    /// Countdown in seconds to the next punch roll in the Free state; Initialize replaces this
    /// value.
    /// </summary>
    float hitPerseusPause = 100500f;

    [SerializeField]
    HadesHit hit;

    // контейнер для головы раннера
    [SerializeField]
    Transform headParent;

    Transform self;
    Transform parent;
    State state;
    Transform target;
    Transform runnerHead;
    Runner targetRunner;
    OvertakeRunner targetOvertakeRunner;
    /// <summary>
    /// Start of the current move, as an offset from parent.position; MoveComplete and
    /// AbortCurrentAction reset it to the hand's current position.
    /// </summary>
    Vector3 from;
    /// <summary>
    /// Parent-relative destination that Move uses when target is null.
    /// </summary>
    Vector3 _to;
    /// <summary>
    /// Progress of the current move from 0 to 1; at 1 Move does nothing until something resets it
    /// to 0.
    /// </summary>
    float moveWeight;
    ThrowPath currentPath;

    ModelSheme kist;
    ModelSheme elbow;
    ModelSheme klaxon;          // мешок
    Transform freePosition;
    Transform limbParent;
    Transform damageTarget;

    ModelSheme msBody;
    float damageWeight;
    /// <summary>
    /// Number of extra "loop" replays left before the klaxon decides between "handLoop" and "out".
    /// </summary>
    int loopIterations;

    #region IAnimEventListener implementation

    void IAnimEventListener.AnimEvent(string eventName, ModelSheme mdScheme)
    {

    }

    /// <summary>
    /// Runs the klaxon clip chain: "in" starts "loop", which replays 10 more times (11 plays in
    /// all), then goes to "handLoop" while Hades is aggressive or to "out" otherwise; "handLoop"
    /// restarts "in" with another hit sound.
    /// </summary>
    void IAnimEventListener.AnimCycleEvent(string animName, ModelSheme mdScheme)
    {
        switch (animName) {
        case ANIM_IN:
            loopIterations = 10;
            mdScheme.Play(ANIM_LOOP);
            // While Hades is aggressive, Catch ignores every target.
            Hades.Instance.SetAggressive();
            break;

        case ANIM_LOOP:
            if (loopIterations > 0) {
                loopIterations--;
                mdScheme.Play(ANIM_LOOP);
            } else if (Hades.Instance.IsAggressive) {
                mdScheme.Play(ANIM_HAND_LOOP);
            } else {
                mdScheme.Play(ANIM_OUT);
            }
            break;

        case ANIM_OUT:
            mdScheme.Play(ANIM_RIDE);
            // MoveComplete advances this hand's state and resets moveWeight and from, so a Free
            // hand starts its return move from where it now is.
            MoveComplete();
            break;

        case ANIM_HAND_LOOP:
            mdScheme.Play(ANIM_IN);
            Hades.Instance.Sound_HitKlaxon();
            break;
        }
    }

    #endregion

    /// <summary>
    /// Cycle events are registered only when a klaxon is passed. Initialize(bool) plays clips on
    /// kist and elbow, so these references must be set before it runs.
    /// </summary>
    public void Initialize(Transform limbParent, Limb limb, Transform klaxonTransform, Transform headParent, Transform freePosition, Transform damageTarget,
        ModelSheme kist, ModelSheme elbow, ModelSheme klaxon = null)
    {
        this.limbParent = limbParent;
        this.limb = limb;
        this.klaxonTransform = klaxonTransform;
        this.headParent = headParent;
        this.kist = kist;
        this.elbow = elbow;
        this.klaxon = klaxon;
        this.freePosition = freePosition;
        this.damageTarget = damageTarget;

        if (klaxon != null) {
            klaxon.AddCycleEvent(ANIM_IN, this);
            klaxon.AddCycleEvent(ANIM_LOOP, this);
            klaxon.AddCycleEvent(ANIM_OUT, this);
            klaxon.AddCycleEvent(ANIM_HAND_LOOP, this);
        }
    }

    /// <summary>
    /// The first call caches transform and parent, keeps the scene z in defaultPosition, and
    /// instantiates this hand's own copies of every path, placed at limbParent. Every call returns
    /// the hand to Free at defaultPosition, stops its paths and rearms the hit.
    /// </summary>
    public override void Initialize(bool firstInit)
    {
        if (firstInit) {
            self = transform;
            parent = self.parent;
            var localPosition = self.localPosition;
            defaultPosition.z = localPosition.z;

            throwPaths = new ThrowPath[Hades.ThrowPathsCount];

            for (int i = 0; i < throwPaths.Length; i++) {
                throwPaths[i] = ((GameObject) Instantiate(Hades.GetThrowPath(i).gameObject)).GetComponent<ThrowPath>();
                throwPaths[i].SetPosition(limbParent);
            }

            klaxonPath = ((GameObject) Instantiate(Hades.HitKlaxon.path.gameObject)).GetComponent<ThrowPath>();
            klaxonPath.SetPosition(limbParent);

            hitPath = ((GameObject) Instantiate(Hades.HitPerseus.path.gameObject)).GetComponent<ThrowPath>();
            hitPath.SetPosition(limbParent);

            victoryPath = ((GameObject) Instantiate(Hades.VictoryFistPath.gameObject)).GetComponent<ThrowPath>();
            victoryPath.SetPosition(limbParent);
        }

        // Puts the hand back under the parent cached on the first call if it now sits anywhere
        // else.
        if (self.parent != parent) {
            self.parent = parent;
        }

        kist.Play(ANIM_RIDE);
        elbow.Play(ANIM_Z_RIDE);
        if (klaxon != null) {
            klaxon.Play(ANIM_RIDE);
        }

        self.localPosition = from = defaultPosition;
        moveWeight = 0f;
        moveTimeScale = 1f;
        state = State.Free;
        target = null;
        runnerHead = null;
        targetRunner = null;
        targetOvertakeRunner = null;

        // The first punch roll comes after a random fraction of the pause; LateUpdate sets later
        // pauses to the full length.
        hitPerseusPause = Hades.HitPerseus.pause * UnityEngine.Random.value;

        if (currentPath != null) {
            currentPath.Stop();
        }

        victoryPath.Stop();
        hit.Reset();
    }

    public bool IsFree
    {
        get
        {
            return state == State.Free;
        }
    }

    /// <summary>
    /// Acts only when the hand is free, the target is not null and Hades is not aggressive. A
    /// target with a grandparent must have a living Runner there; one without must carry an
    /// OvertakeRunner itself; otherwise the hand stays Free. A valid catch starts at half speed
    /// (moveTimeScale 0.5).
    /// </summary>
    public void Catch(Transform target)
    {
        if (IsFree && target != null) {
            if (!Hades.Instance.IsAggressive) {
                if (target.parent != null && target.parent.parent != null) {
                    targetRunner = target.parent.parent.GetComponent<Runner>();
                    if (targetRunner == null || targetRunner.IsDead()) {
                        elbow.Play(ANIM_Z_RIDE);
                        this.target = null;
                        targetRunner = null;
                    } else {
                        this.target = target;
                        state = State.Catch;
                        from = self.position - parent.position;
                        moveWeight = 0f;
                        moveTimeScale = 0.5f;
                    }
                } else {
                    targetOvertakeRunner = target.GetComponent<OvertakeRunner>();
                    if (targetOvertakeRunner != null) {
                        this.target = target;
                        state = State.Catch;
                        kist.Play(ANIM_THROW);
                        elbow.Play(ANIM_Z_RIDE);
                        from = self.position - parent.position;
                        moveWeight = 0f;
                        moveTimeScale = 0.5f;
                    } else {
                        elbow.Play(ANIM_Z_RIDE);
                        this.target = null;
                        targetRunner = null;
                    }
                }
            }
        }
    }

    /// <summary>
    /// time is the move's length in seconds at scale 1; sin_weight sets how far the path bows
    /// sideways, and its sign sets the side.
    /// </summary>
    void Move(float time, float sin_weight = 0f)
    {
        if (moveWeight >= 1f) {
            return;
        }

        // Destination: freePosition when Free, _to when there is no target, 2 units above an
        // overtake runner, otherwise the target itself. Only the target branch subtracts
        // parent.position, because _to is already parent-relative.
        var to = state == State.Free ? freePosition.position - parent.position : target == null ? _to : (
            targetOvertakeRunner == null ? target.position : target.position + new Vector3(0f, 2f, 0f)
        ) - parent.position;
        // z is held at the start value, so moves happen only in the XY plane.
        to.z = from.z;

        // Eases the scale toward 1: starting at 0.5 with deltaTime 0.02, it becomes 0.5 + 0.5·0.02
        // = 0.51.
        moveTimeScale += (1f - moveTimeScale) * Time.deltaTime;

        // With time 0.3, scale 1 and deltaTime 0.02, the weight grows by 0.0667 a frame and the
        // move takes about 15 frames.
        moveWeight = Mathf.Min(1f, moveWeight + Time.deltaTime / time * moveTimeScale);
        var position = MathUtil.Lerp(from, to, moveWeight) + parent.position;
        // Perpendicular to the from→to line; scaled by sin(weight·π), the offset is zero at both
        // ends and largest halfway.
        var side = new Vector2(from.y - to.y, to.x - from.x);
        side = MathUtil.NormalizedSafe(side);
        side *= Mathf.Sin(moveWeight * Mathf.PI) * sin_weight;
        position.x += side.x;
        position.y += side.y;

        self.position = position;

        // A Free move only ends here; it never calls MoveComplete.
        if (moveWeight >= 1f && state != State.Free) {
            MoveComplete();
        }
    }

    /// <summary>
    /// Resets move progress and speed, rebases `from` on the current position, then advances the
    /// state chosen by the switch.
    /// </summary>
    void MoveComplete()
    {
        moveWeight = 0f;
        moveTimeScale = 1f;
        from = self.position - parent.position;

        switch (state) {
        case State.Free:
            break;

        case State.Catch:
            // The grip succeeds only if the hand is within the limb's reach of the shoulder;
            // otherwise the hand turns Free and the runner keeps its head.
            if (MathUtil.Distance(self.position, limb.ShoulderPosition) <= limb.MaxDistance) {
                kist.Play(ANIM_GRIP);
                elbow.Play(ANIM_GRIP);
                state = State.Twitch;
                _to = from + Vector3.up * 6f;
                moveTimeScale = 1.4f;
                target = null;
                if (targetRunner != null) {
                    // The torn head is parented to headParent so that it moves with the hand until
                    // it is thrown.
                    runnerHead = targetRunner.Visual.TearTheHead();
                    runnerHead.parent = headParent;
                    targetRunner = null;
                } else if (targetOvertakeRunner != null) {
                    runnerHead = targetOvertakeRunner.Visual.TearTheHead();
                    runnerHead.parent = headParent;
                    targetOvertakeRunner = null;
                }
                // Calling again at once runs the Twitch case, so the hand moves on to
                // StartThrowPath toward a random throw path, with moveWeight 0 and moveTimeScale
                // 1.
                MoveComplete();
            } else {
                runnerHead = null;
                state = State.Free;
                elbow.Play(ANIM_Z_RIDE);
                targetRunner = null;
                targetOvertakeRunner = null;
            }
            break;

        case State.Twitch:
            state = State.StartThrowPath;
            currentPath = throwPaths[Hades.RandomThrowPath];
            target = currentPath.transform;
            break;

        case State.Aim:
            state = State.Throw;
            _to = throwPosition;
            moveTimeScale = 1.5f;
            break;

        case State.Throw:
            state = State.Free;
            if (runnerHead != null) {
                var teredHead = runnerHead.GetComponent<TearedHead>();
                teredHead.Throw();
                teredHead.SetVelocity(currentPath.LastVelocity);
                runnerHead = null;
            }
            break;

        case State.StartThrowPath:
            state = State.ThrowPath;
            // The path now drives the hand.
            currentPath.Play(self, false);
            elbow.Play(ANIM_Z_HEAD);
            break;

        case State.ThrowPath:
            state = State.Free;
            elbow.Play(ANIM_Z_RIDE);
            target = null;
            // A head not yet released during the path is thrown here with the path's last
            // velocity.
            if (runnerHead != null) {
                var teredHead = runnerHead.GetComponent<TearedHead>();
                teredHead.Throw();
                teredHead.SetVelocity(currentPath.LastVelocity);
                runnerHead = null;
            }
            currentPath = null;
            break;

        case State.StartHitKlaxon:
            state = State.HitKlaxon;
            kist.Play(ANIM_FIST);
            elbow.Play(ANIM_Z_FIST);
            // The path is played with true here, unlike the throw and punch paths.
            currentPath.Play(self, true);
            break;

        case State.HitKlaxon:
            state = State.Free;
            elbow.Play(ANIM_Z_RIDE);
            klaxon.Play(ANIM_OUT);
            target = null;
            currentPath = null;
            break;

        case State.StartHitPerseus:
            state = State.HitPerseus;
            kist.Play(ANIM_FIST);
            elbow.Play(ANIM_Z_FIST);
            currentPath.Play(self, false);
            break;

        case State.HitPerseus:
            state = State.Free;
            elbow.Play(ANIM_Z_RIDE);
            target = null;
            currentPath = null;
            // Rearms the HadesHit, which activates only once between resets.
            hit.Reset();
            break;

        case State.StartVictoryFist:
            state = State.VictoryFist;
            kist.Play(ANIM_FIST);
            elbow.Play(ANIM_Z_FIST);
            // LateUpdate does nothing in VictoryFist, so the loop keeps playing until Initialize
            // or another command replaces the state.
            currentPath.PlayPingPongLoop(self);
            break;

        case State.VictoryFist:
            state = State.Free;
            elbow.Play(ANIM_Z_RIDE);
            target = null;
            currentPath = null;
            break;

        case State.DamageAnimation:
            state = State.Free;
            elbow.Play(ANIM_Z_RIDE);
            target = null;
            break;

        case State.AngryHand:
            state = State.Free;
            elbow.Play(ANIM_Z_RIDE);
            target = null;
            break;
        }
    }

    /// <summary>
    /// Steps the current state once per frame.
    /// </summary>
    void LateUpdate()
    {
        switch (state) {
        case State.Free:
            // While the body plays "damage", a free hand is pinned to damageTarget; msBody is set
            // only by HadesDamage or HadesAngry.
            if (msBody != null && damageTarget != null && msBody.IsPlaying("damage")) {
                self.position = damageTarget.position;
            } else if (moveWeight < 1f) {
                // Returns to freePosition over 0.7 s, bowing to the side opposite the catch arc.
                // On arrival it snaps exactly onto freePosition; past halfway it restores the ride
                // clips.
                Move(0.7f, -1f);
                if (moveWeight >= 1f) {
                    var to = freePosition.position;
                    to.z = self.position.z;
                    self.position = to;
                } else if (moveWeight > 0.5f) {
                    if (!kist.IsPlaying(ANIM_RIDE)) {
                        kist.Play(ANIM_RIDE);
                    }
                    if (!elbow.IsPlaying(ANIM_Z_RIDE)) {
                        elbow.Play(ANIM_Z_RIDE);
                    }
                }
            }

            // The punch countdown runs even during the return move. At each expiry it rolls
            // against the chance and starts a punch only if the player is less than 5.5 units
            // ahead of Hades in x.
            if ((hitPerseusPause -= Time.deltaTime) <= 0f) {
                hitPerseusPause = Hades.HitPerseus.pause;
                var player = GameInfo.GetInstance().Player;
                if (player != null && UnityEngine.Random.value <= Hades.HitPerseus.chance) {
                    if (player.PlayTransform.position.x - Hades.Instance.PlayTransform.position.x < 5.5f) {
                        from = self.position - parent.position;
                        state = State.StartHitPerseus;
                        currentPath = hitPath;
                        target = currentPath.transform;
                        moveWeight = 0f;
                    }
                }
            }
            break;

        case State.Catch:
            if (target != null) {
                // A target that falls behind the parent in x cancels the catch; the hand turns
                // Free and starts its return from its current position.
                if (target.position.x < parent.position.x) {
                    moveWeight = 0f;
                    from = self.position - parent.position;
                    state = State.Free;
                }
            }

            if (moveWeight > 0.5f) {
                if (!elbow.IsPlaying(ANIM_Z_RIDE)) {
                    elbow.Play(ANIM_Z_RIDE);
                }
                if (!kist.IsPlaying(ANIM_THROW)) {
                    kist.Play(ANIM_THROW);
                }
            }
            Move(0.3f, 1.5f);
            break;

        case State.Twitch:
            Move(0.35f, 1f);
            // Move first nudges the scale up toward 1; this line then takes off 4.5·deltaTime of
            // it, so the move slows down (at deltaTime 0.02, about 9% a frame).
            moveTimeScale -= (moveTimeScale * Time.deltaTime) * 4.5f;
            break;

        case State.Aim:
            Move(0.4f, 0f);
            break;

        case State.Throw:
            Move(0.2f, 1f);
            break;

        case State.StartThrowPath:
            Move(0.3f, 1f);
            break;

        case State.ThrowPath:
            if (runnerHead != null) {
                // The head leaves the hand mid-path once the path allows a throw and the hand has
                // gone beyond the limb's reach of the shoulder.
                if (currentPath.CanThrow && MathUtil.Distance(self.position, limb.ShoulderPosition) > limb.MaxDistance) {
                    var teredHead = runnerHead.GetComponent<TearedHead>();
                    teredHead.Throw();
                    teredHead.SetVelocity(currentPath.LastVelocity);
                    runnerHead = null;

                    kist.Play(ANIM_THROW);
                }
            }

            if (!currentPath.IsPlaying) {
                MoveComplete();
            }
            break;

        case State.StartHitKlaxon:
            Move(0.3f, -1f);
            break;

        // The path aims at the klaxon's current position. On the hit it starts the klaxon "in"
        // chain and stops the path, after which the hand stays on the klaxon until the klaxon's
        // "out" cycle event calls MoveComplete.
        case State.HitKlaxon:
            if (currentPath.IsPlaying) {
                currentPath.SetHitPointPosition(klaxonTransform.position);

                if (currentPath.CanHit) {
                    klaxon.Play(ANIM_IN);
                    Hades.Instance.Sound_HitKlaxon();
                    currentPath.Stop();
                }
            } else {
                self.position = klaxonTransform.position;
            }
            break;

        case State.StartHitPerseus:
            Move(0.3f, 1f);
            break;

        // The path aims at the player's current position each frame. Activate is called on every
        // frame that CanHit holds, but HadesHit turns on only once until it is reset.
        case State.HitPerseus:
            if (currentPath.IsPlaying) {
                var player = GameInfo.GetInstance().Player;
                if (player != null) {
                    currentPath.SetHitPointPosition(player.PlayTransform.position);
                }
                if (currentPath.CanHit) {
                    hit.Activate();
                }
            } else {
                MoveComplete();
            }
            break;

        case State.StartVictoryFist:
            Move(0.3f, 1f);
            break;

        case State.VictoryFist:
            break;

        // Ends when the body stops playing "damage" or its clip time passes 1.
        case State.DamageAnimation:
            if (!msBody.IsPlaying("damage") || msBody.GetCurAnimTime() > 1f) {
                MoveComplete();
            } else {
                // Each frame the hand steps 5·deltaTime of the way toward the target, and that
                // point is then blended toward the target by damageWeight. damageWeight grows by
                // deltaTime, so after about one second the hand sits exactly on the target.
                if (damageWeight < 1f) {
                    var from = self.position;
                    var to = target.position;
                    self.position = MathUtil.LerpClamp(
                        MathUtil.Lerp(from, to, Time.deltaTime * 5f),
                        to,
                        damageWeight += Time.deltaTime);
                } else {
                    self.position = target.position;
                }
            }
            break;

        case State.AngryHand:
            // Same chase as DamageAnimation, lasting while the body plays "runAngry".
            if (!msBody.IsPlaying("runAngry")) {
                MoveComplete();
            } else {
                if (damageWeight < 1f) {
                    var from = self.position;
                    var to = target.position;
                    self.position = MathUtil.LerpClamp(
                        MathUtil.Lerp(from, to, Time.deltaTime * 5f),
                        to,
                        damageWeight += Time.deltaTime);
                } else {
                    self.position = target.position;
                }
            }
            break;
        }
    }

    /// <summary>
    /// Throws a held head and calls Kill on it, forgets any runner, stops the current path and
    /// restarts move progress from the current position. Callers then set the new state and target.
    /// </summary>
    void AbortCurrentAction()
    {
        if (runnerHead != null) {
            var teredHead = runnerHead.GetComponent<TearedHead>();
            teredHead.Throw();
            teredHead.Kill();
            runnerHead = null;
        }

        targetRunner = null;
        targetOvertakeRunner = null;
        if (currentPath != null) {
            currentPath.Stop();
            currentPath = null;
        }
        moveWeight = 0f;
        moveTimeScale = 1f;
        from = self.position - parent.position;
    }

    /// <summary>
    /// Can interrupt any state; StartHitKlaxon first moves the hand to the start of the klaxon
    /// path.
    /// </summary>
    public void HitTheKlaxon()
    {
        AbortCurrentAction();

        state = State.StartHitKlaxon;
        currentPath = klaxonPath;
        target = currentPath.transform;
    }

    public void StartVictoryAnimation()
    {
        AbortCurrentAction();

        state = State.StartVictoryFist;
        currentPath = victoryPath;
        target = currentPath.transform;
    }

    /// <summary>
    /// Keeps the body's ModelSheme so that LateUpdate can tell when the "damage" clip ends.
    /// </summary>
    public void HadesDamage(ModelSheme msBody)
    {
        AbortCurrentAction();

        this.msBody = msBody;
        damageWeight = 0f;
        kist.Play("damage");
        elbow.Play(ANIM_Z_FIST);
        state = State.DamageAnimation;
        target = damageTarget;
    }

    public void HadesAngry(ModelSheme msBody)
    {
        AbortCurrentAction();

        this.msBody = msBody;
        damageWeight = 0f;
        kist.Play(ANIM_FIST);
        elbow.Play(ANIM_Z_FIST);
        state = State.AngryHand;
        target = damageTarget;
    }
}
