/*
 * Controls a pooled night obstacle that bounces toward the player. Initialize resets it each time
 * it is taken from storage, and Update steers it every frame. The cycle event of the push-off
 * animation calls Jump, and LandGround starts the next push-off, so together they form the bounce
 * loop. While not chasing, the Rigidbody moves it under gravity. Once it lands facing right
 * (player ahead of it), LandGround switches it to chase mode: the body is frozen, and Update
 * integrates yCurrVel by hand and trails the player by a growing gap. Sunrise or day kills it, and
 * the end of the death animation returns it to storage.
 */
using UnityEngine;

/// <summary>
/// Шухерной СилоБалбес.
/// </summary>
[SerializeConfig]
public class Sheepocabra : PlayObject, IAnimEventListener
{
    #region direction
    /// <summary>
    /// Which way the object faces. Update sets Right whenever the player is ahead on x, and only a
    /// landing while Right starts a chase.
    /// </summary>
    private enum Direction
    {
        Left,
        Right
    }
    #endregion

    #region consts
    /// <summary>
    /// Время неуязвимости при запуске летучей бабули в секундах.
    /// </summary>
    private const float INVULNERABLE_TIME = 0;

    /// <summary>
    /// Игровое значение для y от которого идет отсчет приземления.
    /// </summary>
    /// <remarks>
    /// Если Ground.y = 0, то координата y = 2.371322f соответствует уровню земли.
    /// </remarks>
    private const float GROUND_Y = 2.371322f;

    #region animations
    /// <summary>
    /// Анимация взлета летучей бабули.
    /// </summary>
    private const string ANIM_JUMP_IN = @"jumpIn";

    /// <summary>
    /// Анимация падения летучей бабули.
    /// </summary>
    private const string ANIM_JUMP_DOWN = @"jumpDown";

    /// <summary>
    /// Анимация отталкивания от земли летучей бабули.
    /// </summary>
    private const string ANIM_OTSKOK = @"otskok";

    /// <summary>
    /// Анимация парения в воздухе.
    /// </summary>
    private const string ANIM_IN_PERSEY = @"inPersey";
    
    /// <summary>
    /// While this animation plays, Jump does not switch to the take-off animation and Update does
    /// not record a new rising speed.
    /// </summary>
    private const string ANIM_ROTATE = @"rotate";

    /// <summary>
    /// Анимация смерти летучей бабули.
    /// </summary>
    private const string ANIM_DEAD = @"dead";

    /// <summary>
    /// Анимация смерти летучей бабули о стену.
    /// </summary>
    private const string ANIM_DEAD_POON = @"deadPoon";
    #endregion

    #region ganArsh sounds

    /// <summary>
    /// The chase clip is played by path through PlayClip. The other four paths are resolved once to
    /// folder indices in Initialize.
    /// </summary>
    private const string SOUNDS_SHEEPOCABRA_DEAD = @"Hermes/SheepHide";
    private const string SOUNDS_SHEEPOCABRA_DEAD2 = @"Hermes/SheepShow";
    private const string SOUNDS_SHEEPOCABRA_CHASE = @"Hero/JumpOn/Hysteric/hero_emo_panic_05";
    private const string SOUNDS_SHEEPOCABRA_VIEW = @"Hero/Sheepokabra";
    private const string SOUNDS_SHEEPOCABRA_CHEW = @"Objects/Sheepokabra";

    #endregion

    #endregion

    #region fields
    /// <summary>
    /// Folder indices shared by all instances. The value -2 marks an index not yet resolved, so the
    /// lookup in Initialize is skipped once a value has been stored.
    /// </summary>
    private static int soundSheepocabraDead = -2;
    private static int soundSheepocabraDead2 = -2;
    private static int soundSheepocabraChew = -2;
    private static int soundSheepocabraView = -2;

    /// <summary>
    /// Two sources let both death sounds play at once. Initialize takes the first two AudioSource
    /// components, so the object needs at least two.
    /// </summary>
    private AudioSource audioSource;
    private AudioSource audioSource2;

    /// <summary>
    /// Скорость подбрасывания летучей бабули вверх..
    /// </summary>
    public float JUMP_SPEED = 30f;

    /// <summary>
    /// Horizontal bounce speed when facing left with a live, non-falling player. With no player or
    /// a falling one, the bounce uses the negated right speed instead.
    /// </summary>
    public float JUMP_SPEED_LEFT = -2f;

    public float JUMP_SPEED_RIGHT = 13f;

    /// <summary>
    /// Horizontal speed set the moment the object turns to face right while airborne.
    /// </summary>
    public float JUMP_FAKE_SPEED = 7;

    /// <summary>
    /// Starting gap kept behind the player in chase mode. It is copied into currentDistToPlayer on
    /// every Initialize.
    /// </summary>
    public float distToPlayer = 2;
    /// <summary>
    /// Units per second added to the chase gap. With the defaults, the gap of 2 grows to 6 after
    /// two seconds.
    /// </summary>
    public float slowdownSpeed = 2;

    private float currentDistToPlayer;

    /// <summary>
    /// Set by LandGround. While true, the body is frozen and Update moves the transform directly,
    /// Turn and CheckLayer do nothing, and Die ignores any kill that is not a sunrise.
    /// </summary>
    private bool chaseMode;

    public ModelSheme sheepocabraModel;
    
    /// <summary>
    /// Counts chases started across all instances. The panic line plays only when it reaches 1, and
    /// Deactivate decrements it.
    /// </summary>
    public static int chaseCount = 0;

    /// <summary>
    /// Слой Casper.
    /// </summary>
    private int layerCasper;

    /// <summary>
    /// Слой SheepFly.
    /// </summary>
    private int layerSheepocabra;

    /// <summary>
    /// Layer used on death and on a landing that starts or continues a chase.
    /// </summary>
    private int layerDefault;

    /// <summary>
    /// Жесткое тело.
    /// </summary>
    private Rigidbody body;

    /// <summary>
    /// Коллайдер.
    /// </summary>
    private CapsuleCollider capsule;

    /// <summary>
    /// Трансформ.
    /// </summary>
    private Transform selfTransform;

    /// <summary>
    /// Трансформ игрока.
    /// </summary>
    private Transform playerTrans;

    /// <summary>
    /// Направление.
    /// </summary>
    private Direction dir;

    /// <summary>
    /// Начальная скорость, вычисленная на старте.
    /// </summary>
    /// <remarks>
    /// Используется для восстановления скорости после оббежки препятствия в слое игрока.
    /// </remarks>
    private float yVel;
    /// <summary>
    /// Hand-integrated vertical speed used in chase mode. Jump sets it and Update adds gravity to
    /// it every frame.
    /// </summary>
    private float yCurrVel;
    private float xCurrVel;

    /// <summary>
    /// True from Initialize and from each Jump until LandGround clears it. A chase-mode ground
    /// contact calls LandGround only while it is true.
    /// </summary>
    private bool m_isFly;
    private bool dead;

    private GameInfo gameInfo;
    private PlayObjectStorage storage;

    private float currTurn;
    private float nTurn;
    #endregion
    /// <summary>
    /// True only after the landing that starts this object's chase. Update then advances x by the
    /// player's speed, capped at the gap, instead of snapping to the gap.
    /// </summary>
    private bool firstChaseJump = false;
    /// <summary>
    /// Set when a ground-level raycast in chase mode hits an object tagged Hole. After that the
    /// ground clamp is skipped and the object keeps falling.
    /// </summary>
    private bool inHole;
    /// <summary>
    /// Set by each chase-mode Jump and cleared once yCurrVel turns negative, so the fall animation
    /// and chew sound fire once per bounce.
    /// </summary>
    private bool isDown;

    /// <summary>
    /// The controller sets this on every day frame. The first Initialize at night, or in the sky
    /// state with value 0, plays the sighting line and clears it, so the line plays once per night
    /// across all instances.
    /// </summary>
    public static bool firstNight = false;

    /// <summary>
    /// Возвращает имя объекта.
    /// </summary>
    public override string GetKeyName()
    {
        // The same key the controller passes to CreatePlayObjectByName when spawning this object.
        return @"_obstacles/Sheepocabra";
    }

    #region PlayObject methods
    /// <summary>
    /// Инициализация объекта.
    /// </summary>
    public override void Initialize(bool firstInit)
    {
        // Outside play mode the object is left untouched.
        if (!Application.isPlaying)
        {
            return;
        }

        // Component lookups, event registration and sound lookups happen only on first use.
        // Everything after this block is reset on every reuse from storage.
        if (firstInit)
        {
            body = rigidbody;
            capsule = collider as CapsuleCollider;

            // Routes these animations' cycle events to AnimCycleEvent, which acts only on the
            // push-off and wall-death ones.
            sheepocabraModel.AddCycleEvent(ANIM_JUMP_IN, this);
            sheepocabraModel.AddCycleEvent(ANIM_JUMP_DOWN, this);
            sheepocabraModel.AddCycleEvent(ANIM_OTSKOK, this);
            sheepocabraModel.AddCycleEvent(ANIM_IN_PERSEY, this);
            sheepocabraModel.AddCycleEvent(ANIM_ROTATE, this);
            sheepocabraModel.AddCycleEvent(ANIM_DEAD, this);
            sheepocabraModel.AddCycleEvent(ANIM_DEAD_POON, this);

            layerDefault = LayerMask.NameToLayer("Default");
            layerCasper = LayerMask.NameToLayer("Casper");
            layerSheepocabra = LayerMask.NameToLayer("_other/SheepFly");

            selfTransform = transform;

            gameInfo = GameInfo.GetInstance();
            storage = PlayObjectStorage.GetInstance();
            
            AudioSource[] sources = GetComponents<AudioSource>();
            audioSource = sources[0];
            audioSource2 = sources[1];
            
            if (soundSheepocabraDead == -2)
                soundSheepocabraDead = 
                    SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_SHEEPOCABRA_DEAD);
            if (soundSheepocabraDead2 == -2)
                soundSheepocabraDead2 = 
                    SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_SHEEPOCABRA_DEAD2);
            if (soundSheepocabraChew == -2)
                soundSheepocabraChew = 
                    SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_SHEEPOCABRA_CHEW);
            if (soundSheepocabraView == -2)
                soundSheepocabraView = 
                    SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_SHEEPOCABRA_VIEW);
        }

        // Restores a falling, physics-driven state, because a previous use may have frozen the
        // body in LandGround or turned off gravity in Die.
        body.velocity = Vector3.zero;
        body.useGravity = true;
        body.constraints = RigidbodyConstraints.FreezePositionZ |
                           RigidbodyConstraints.FreezeRotation;
        
        dead = false;
        m_isFly = true;
        
        sheepocabraModel.Play(ANIM_JUMP_DOWN);
        SetLayer(layerCasper);
        
        currTurn = 1.0f;
        nTurn = currTurn;

        playerTrans = GameInfo.GetInstance().Player.transform;

        yVel = 0;
        yCurrVel = 0;
        xCurrVel = 0;
        
        currentDistToPlayer = distToPlayer;

        chaseMode = false;
        firstChaseJump = false;
        inHole = false;
        // Unflipped scale matches the initial Left direction.
        selfTransform.localScale = new Vector3(1, 1, 1);
        dir = Direction.Left;


        if ((firstNight) && ((BackgroundController.Instance.CurrentNychthemeron() == SkyState.Night)
            || ((int)BackgroundController.Instance.CurrentNychthemeron() == 0)))
        {
            SoundsPlayer.Instance.PlayFolder(
                    PlayerSourcesStorage.Instance.AudioSourceReplic,
                    soundSheepocabraView, QueueType.Enqueue);
            firstNight = false;
        }
    }

    public bool IsFly()
    {
        return m_isFly;
    }

    /// <summary>
    /// Прыгнуть.
    /// </summary>
    /// <param name="vx">Значение горизонтальной скорости.</param>
    /// <param name="vy">Значение вертикальной скорости.</param>
    public void Jump(float vx, float vy)
    {
        // A dead object ignores jumps. In chase mode the body is frozen, so the speeds go into the
        // fields Update applies; otherwise they replace the body's x and y velocity and keep z.
        if (dead)
            return;
        
        m_isFly = true;
        if (chaseMode)
        {
            yCurrVel = vy;
            xCurrVel = vx;
            isDown = true;
        }
        else
        {
            Vector3 velocity = body.velocity;
            velocity.y = vy;
            velocity.x = vx;
            body.velocity = velocity;
        }
        if (!dead && !sheepocabraModel.IsPlaying(ANIM_ROTATE))
            sheepocabraModel.Play(ANIM_JUMP_IN);
    }

    /// <summary>
    /// Flips the model by x scale: -1 faces right and 1 faces left. During a chase it is ignored,
    /// so the facing stays as it was when the chase began.
    /// </summary>
    private void Turn(float t)
    {
        if (dead || chaseMode)
            return;
        selfTransform.localScale = new Vector3(t, 1, 1);
    }

    /// <summary>
    /// Установить горизонтальную скорость до нулевого значения.
    /// </summary>
    public void SetXVelocity(float vx)
    {
        // Replaces only the x component of the body's velocity; a dead object is left as is.
        if (dead)
            return;
        Vector3 velocity = body.velocity;
        velocity.x = vx;
        body.velocity = velocity;
    }

    /// <summary>
    /// Уничтожить бабулю.
    /// </summary>
    public override void KillPlayObject()
    {
        base.KillPlayObject();
        
        // Die(false) does nothing during a chase, so a chasing object only gets the base handling.
        Die(false);
    }
    #endregion

    /// <summary>
    /// Обновление состояния объекта.
    /// </summary>
    private void Update()
    {
        if (!Application.isPlaying)
            return;

        if (dead)
            return;

        // Sunrise or day kills the object even mid-chase, and the rest of this frame still runs.
        if (BackgroundController.Instance.CurrentNychthemeron() == SkyState.Sunrise ||
            BackgroundController.Instance.CurrentNychthemeron() == SkyState.Day)
        {
            Die(true);
        }


        playerTrans = GameInfo.GetInstance().Player.transform;
        CheckLayer();

        var player = gameInfo.Player;
        // Facing changes only on a change of side, tracked by dir. Example: player at x 10, object
        // at 5, dir Left: the object turns right and, if airborne, moves right at JUMP_FAKE_SPEED.
        // A falling player counts as not ahead.
        if (playerTrans.position.x > selfTransform.position.x && player != null && !(player is PlayerFall))
        {
            if (dir == Direction.Left)
            {
                Turn(-1);
                dir = Direction.Right;
                if (IsFly())
                {
                    SetXVelocity(JUMP_FAKE_SPEED);
                }
            }
        }
        else if (dir == Direction.Right)
        {
            Turn(1);
            dir = Direction.Left;
        }

        // yVel is updated once per change of vertical direction, judged from the body's velocity.
        // The first rising frame stores the take-off speed. The first falling frame plays the fall
        // animation and chew sound. LandGround later checks yVel to see whether the object was
        // coming down.
        if (body.velocity.y > 0.01 && yVel <= 0 && !sheepocabraModel.IsPlaying(ANIM_ROTATE))
        {
            if (chaseMode)
            {
                yVel = yCurrVel;
            }
            else
            {
                yVel = body.velocity.y;
            }
        }
        else if (body.velocity.y < -0.01f && yVel >= 0)
        {
            if (!dead)
            {
                sheepocabraModel.Play(ANIM_JUMP_DOWN);
                
                SoundsPlayer.Instance.PlayFolder(
                    audioSource,
                    soundSheepocabraChew, QueueType.NotEnqueueForce);
            }
                
            if (chaseMode)
            {
                yVel = yCurrVel;
            }
            else
            {
                yVel = body.velocity.y;
            }
        }
        
        // Outside a falling-player state, x follows the player. The first chase advances at 1.2
        // times the player's speed but never closer than the gap; later chases snap to it.
        // Example: player at 50 with gap 2 puts the object at 48.
        if (chaseMode)
        {
            Vector3 pos = selfTransform.position;
            if (!(player is PlayerFall))
            if (firstChaseJump){
                pos.x += PlayerVelocityInfo.Instance.GetVelocity() * Time.deltaTime * 1.2f;
                pos.x = MathUtil.Min(pos.x, playerTrans.position.x - currentDistToPlayer);
            }else
            {
                pos.x = playerTrans.position.x - currentDistToPlayer;
            }
            
            pos.y += yCurrVel * Time.deltaTime;
            
            // Below ground level, a 20-unit downward ray decides between dropping into a hole and
            // clamping to GROUND_Y. A clamped contact while airborne calls LandGround, which
            // starts the next bounce.
            if (pos.y <= GROUND_Y && !inHole)
            {
                RaycastHit hit;
                bool check = Physics.Raycast(pos, new Vector3(0, -1, 0), out hit, 20);
                if (check && hit.transform.CompareTag("Hole"))
                {
                    inHole = true;
                    selfTransform.position = pos;
                }
                else
                {
                    pos.y = MathUtil.Max(pos.y, GROUND_Y);
                    selfTransform.position = pos;
                    
                    if (m_isFly && pos.y == GROUND_Y)
                    {
                        LandGround();
                    }
                }
            }
            else
            {
                selfTransform.position = pos;
            }
            
            // Start of the descent in chase mode, matching the physics-driven branch above.
            if (yCurrVel < 0 && isDown)
            {
                isDown = false;
                sheepocabraModel.Play(ANIM_JUMP_DOWN);
                
                SoundsPlayer.Instance.PlayFolder(
                    audioSource,
                    soundSheepocabraChew, QueueType.NotEnqueueForce);
            }
            
            // The gap keeps growing for the whole chase, so the object falls steadily further
            // behind.
            currentDistToPlayer += slowdownSpeed * Time.deltaTime;
            
        }
        else
        {
            //если дистанция больше линии ухода - телепортируем
            if (playerTrans.position.x - selfTransform.position.x > 8 && !(player is PlayerFall))
            {
                Vector3 pos = selfTransform.position;
                pos.x = playerTrans.position.x - 8;
                selfTransform.position = pos;
            }
        }
        
        // Gravity is added in both modes, but yCurrVel is read only in chase mode, and Jump
        // overwrites it.
        yCurrVel += Physics.gravity.y * Time.deltaTime;
    }

    /// <summary>
    /// Проверка слоя объекта.
    /// </summary>
    /// <remarks>
    /// Не изменяет слой объекта, если бабуля в прыжке.
    /// </remarks>
    public void CheckLayer()
    {
        // A non-chasing object more than 18 units ahead of a non-falling player goes on the Casper
        // layer, otherwise on the SheepFly layer. A dead or chasing object keeps its layer.
        if (dead || chaseMode)
            return;

        PlayObject player = gameInfo.Player;
        if (player != null && !(player is PlayerFall) &&
            player.PlayTransform.position.x + 18f < PlayTransform.position.x)
        {
            SetLayer(layerCasper);
        }
        else
        {
            SetLayer(layerSheepocabra);
        }
    }

    #region other methods

    /// <summary>
    /// Умереть.
    /// </summary>
    public void Die(bool sunrise = false)
    {
        // Runs once per object, since dead blocks repeats. During a chase only a sunrise kill gets
        // through. Zeroed velocity and gravity hold the object in place while the wall-death
        // animation plays, and its cycle event then calls Hide.
        if (!dead)
        {
            if (!sunrise && chaseMode)
            {
                return;
            }
            
            SoundsPlayer.Instance.PlayFolder(
                audioSource, soundSheepocabraDead,
                QueueType.NotEnqueueForce);
            SoundsPlayer.Instance.PlayFolder(
                audioSource2, soundSheepocabraDead2,
                QueueType.NotEnqueueForce);
            
            dead = true;
            SetLayer(layerDefault);
            body.velocity = Vector3.zero;
            body.useGravity = false;
            sheepocabraModel.Play(ANIM_DEAD_POON);
        }
    }

    public override void Deactivate()
    {
        // An object deactivated mid-chase gives back its share of the shared chase count.
        if (chaseMode)
        {
            chaseCount--;
            chaseMode = true;
        }

    }

    public void Hide()
    {
        // Returns the object to storage. It is reached from the end of the wall-death animation.
        storage.DeactivatePlayObject(this);
    }

    /// <summary>
    /// Приземление на землю.
    /// </summary>
    public void LandGround()
    {
        if (dead)
            return;
        // Acts only while coming down. Landing while facing right starts a chase or continues it.
        // Only the landing that starts the chase raises chaseCount and sets firstChaseJump, and
        // the very first chase overall also queues the panic line. The body is then frozen on
        // every axis so that only Update moves it.
        if (yVel < -0.0f) //Если летит вниз
        {
            if (dir == Direction.Right)
            {
                SetLayer(layerDefault);
                firstChaseJump = false;
                if (!chaseMode)
                {
                    chaseCount++;
                    firstChaseJump = true;
                    if (chaseCount == 1)
                    {
                        SoundsPlayer.Instance.PlayClip(
                            PlayerSourcesStorage.Instance.AudioSourceReplic,
                            SOUNDS_SHEEPOCABRA_CHASE, QueueType.Enqueue);
                    }
                }
                chaseMode = true;
                isDown = false;
                // Seeds the hand integration with the body's vertical speed at this moment.
                yCurrVel = body.velocity.y;
                body.constraints = RigidbodyConstraints.FreezePositionX |
                                   RigidbodyConstraints.FreezePositionY |
                                   RigidbodyConstraints.FreezePositionZ |
                                   RigidbodyConstraints.FreezeRotation;
            }

            // Every landing stops the body, spawns dust, and starts the push-off animation, whose
            // cycle event launches the next Jump.
            m_isFly = false;
            body.velocity = Vector3.zero;
            Vector3 pos = selfTransform.position;
            // Subtracts GROUND_Y to bring the dust point down to the level the GROUND_Y note gives
            // for ground at 0.
            pos.y -= GROUND_Y;

            EffectManager.Instance.SpawDustSplash(pos, 0.013f, null, true);
            
            if (!dead && !sheepocabraModel.IsPlaying(ANIM_OTSKOK))
                sheepocabraModel.Play(ANIM_OTSKOK);
        }
    }

    #endregion

    #region IAnimEventListener

    /// <summary>
    /// Обработчик анимации: обычный ключ.
    /// </summary>
    public void AnimEvent(string eventName, ModelSheme mdScheme)
    {
    }

    /// <summary>
    /// Обработчик анимации: событие цикла.
    /// </summary>
    public void AnimCycleEvent(string animName, ModelSheme mdScheme)
    {
        // The end of the push-off launches the next bounce with the full vertical speed. Facing
        // right it moves right; facing left it drifts slightly left, or moves left at full speed
        // when there is no live, non-falling player. The end of the wall-death hides the object.
        switch (animName)
        {
            case ANIM_OTSKOK:
                //Хард хак
                if (dir == Direction.Right)
                {
                    Jump(JUMP_SPEED_RIGHT, JUMP_SPEED);
                }
                else
                {
                    PlayObject player = gameInfo.Player;
                    if (player != null && !(player is PlayerFall))
                    {
                        Jump(JUMP_SPEED_LEFT, JUMP_SPEED);
                    }
                    else
                    {
                        Jump(-JUMP_SPEED_RIGHT, JUMP_SPEED);
                    }
                }
                break;

            case ANIM_DEAD_POON:
                Hide();
                break;
        }
    }

    #endregion
}
