/*
 * Keeps the list of creatures stacked on the player and decides when they are added, placed and
 * killed, and also spawns roaming ones at night. AddSheepocabra creates or re-parents members, and
 * Add places each on an arc by index. CountOfLive is kept next to the list, which members leave
 * through RemoveFromList. Update announces night and sunrise, kills one member every maxTimeDelay
 * seconds while killing is active, and spawns a Sheepocabra ahead of the player at random
 * intervals at night during a running level. LevelStart enables that spawning, and the level-end
 * and player-death calls disable it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// SheepocabraOnHeadController.
/// </summary>
[SerializeConfig]
public class SheepocabraOnHeadController : MonoBehaviour, IMainThread
{
    /// <summary>
    /// Prefab instantiated for each new stack member.
    /// </summary>
    [SerializeField]
    private SheepocabraOnHead sheepocabraOnHead;

    /// <summary>
    /// Spacing between members along the arc.
    /// </summary>
    [SerializeField]
    public float distance = 0.75f;
    /// <summary>
    /// Seconds between successive kills while killing is active.
    /// </summary>
    public float maxTimeDelay = 0.2f;
    private float timeDelay;
    /// <summary>
    /// Upper limit checked by CanAdd; it also scales the arc angle in Add.
    /// </summary>
    public int maxSheepocabas = 5;

    /// <summary>
    /// Night spawn timer, compared against a random target between the two bounds and reset after
    /// each spawn.
    /// </summary>
    private float currSheepocabraTime;
    [SerializeField]
    private float minTimeSheepocabra = 10;
    [SerializeField]
    private float maxTimeSheepocabra = 20;
    private float nextSheepocabraTime;

    public float jumpPenalty = 0.1f;
    private bool isRun;
    /// <summary>
    /// Set by KillAllSheepocabras(true). It is cleared when CountOfLive reaches 0 or when a member
    /// is added.
    /// </summary>
    private bool queueKill;
    private List<SheepocabraOnHead> sheepocabras = new List<SheepocabraOnHead>();

    /// <summary>
    /// The most recently awoken controller becomes the instance.
    /// </summary>
    private static SheepocabraOnHeadController instance = null;
    public static SheepocabraOnHeadController Instance
    {
        get { return SheepocabraOnHeadController.instance; }
    }
    
    private void Awake()
    {
        instance = this;
        FakeSheepocabras = 0;
        MainThread.GetInstance().AddListener(this);
        nextSheepocabraTime = Random.Range(minTimeSheepocabra, maxTimeSheepocabra);
        currSheepocabraTime = 0;
        isRun = false;
        Scratche = false;
        queueKill = false;
    }

    /// <summary>
    /// Incremented on each new member and decremented on each kill. LevelStart resets it to 0.
    /// </summary>
    public int CountOfLive { get; private set;}
    /// <summary>
    /// When true, CanAdd refuses new members.
    /// </summary>
    public bool Scratche { get; set; }

    /// <summary>
    /// Extra slots that count toward the limit and shift every member's index in Add.
    /// </summary>
    public int FakeSheepocabras {get; set;}

    /// <summary>
    /// Shifts the index by the fake count, minus one when that count exceeds one, so 3 fakes shift
    /// by 2. Example with max 5 and index 2: j is 0.32 and the angle 0.16π. The member goes
    /// index·distance·sin to the left and 0.75 + index·distance·cos up. With fakes the base is 0.5
    /// and the member sits 0.25 further right.
    /// </summary>
    private void Add(Vector3 pos, int i, SheepocabraOnHead s)
    {
        int fakeSheepocabraz = FakeSheepocabras;
        if (fakeSheepocabraz > 1)
        {
            fakeSheepocabraz--;
        }
        
        i += fakeSheepocabraz;
        float j = i / (maxSheepocabas * 1.25f);
        float angl = (j * Mathf.PI) / 2;
        if (fakeSheepocabraz == 0)
        {
            pos.x -= i * distance * Mathf.Sin(angl);
        }
        else
        {
            pos.x -= i * distance * Mathf.Sin(angl) - 0.25f;
        }

        if (fakeSheepocabraz == 0)
            pos.y += 0.75f + i * distance * Mathf.Cos(angl);
        else 
            pos.y += 0.5f + i * distance * Mathf.Cos(angl);
            
        pos.z = 0;
        s.Shift = i;
        s.transform.localPosition = pos;

        // Flattens the collider to world z 0, then sets the visuals' local z to the collider's
        // negated local z minus 0.5 and 0.01 per index, so higher indices get smaller z.
        Collider coll = s.GetComponent<Collider>();
        Vector3 posColl = coll.transform.position;
        posColl.z = 0;
        coll.transform.position = posColl;
        posColl = coll.transform.localPosition;
        pos = s.visualTrans.localPosition;
        pos.z = -posColl.z - i * 0.01f - 0.5f;
        s.visualTrans.localPosition = pos;

        // Index 0 is tilted 120 degrees; the others get 85 + 90·j, so j 0.32 gives 113.8.
        if (i == 0)
        {
            s.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 120.0f);
        }
        else 
        {
            s.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 85.0f + j * 90.0f );
        }
    }

    public void AddSheepocabra(ModelSheme ms, bool all = false)
    {
        // Adding a member cancels a queued kill.
        queueKill = false;
        PlayObject player = GameInfo.GetInstance().Player;
        // With all set, every member is re-parented to the model and laid out again at its list
        // index, taking the player's tag.
        if (all)
        {
            for (int i = 0; i < sheepocabras.Count; i++)
            {
                ms.AddObjectToParent(sheepocabras[i].transform, 0);
                Vector3 pos = sheepocabras[i].transform.localPosition;
                Add(pos, i, sheepocabras[i]);
                sheepocabras[i].tag = player.tag;
            }
        }
        else
        {
            CountOfLive++;
            SheepocabraOnHead so = Instantiate(sheepocabraOnHead) as SheepocabraOnHead;
            so.tag = player.tag;
            ms.AddObjectToParent(so.transform, 0);
            Vector3 pos = so.transform.localPosition;
            // A new member takes the first dead member's index, or the next index when none is
            // dead, so it fills a dying slot's position. It is appended to the list either way.
            int i = sheepocabras.Count;

            for (int j = 0; j < sheepocabras.Count; j++)
            {
                if (sheepocabras[j].isDead)
                {
                    i = j;
                    break;
                }
            }
            Add(pos, i, so);
            sheepocabras.Add(so);
            so.HeadSound();
        }
    }

    public void RemoveParents()
    {
        // Detaches every member from its parent and reactivates it.
        for (int i = 0; i < sheepocabras.Count; i++)
        {
            sheepocabras[i].transform.parent = null;
            sheepocabras[i].gameObject.SetActiveRecursively(true);
        }
    }

    public int Count
    {
        get
        {
            return sheepocabras.Count;
        }
    }

    public bool CanAdd
    {
        get
        {
            // Example: max 5 with 3 members and 1 fake allows one more.
            return maxSheepocabas > (sheepocabras.Count + FakeSheepocabras) && !Scratche;
        }
    }
    /// <summary>
    /// Becomes true once night has been announced. It starts false, so the first non-day frame
    /// announces night and the next day frame announces sunrise.
    /// </summary>
    bool day = false;
    void Update()
    {
        bool isDay = BackgroundController.Instance.CurrentNychthemeron() == SkyState.Sunrise ||
                     BackgroundController.Instance.CurrentNychthemeron() == SkyState.Day;
        if (day && isDay)
        {
            if (Cmp_BattleGermesGame.Instance.curState == GameState.PLAYER_PLAY)
            {
                SoundsPlayer.Instance.PlayClip(
                    ObjectsSourcesStorage.Instance.AudioSourceDayNight,
                    SOUNDS_SUNRISE, QueueType.NotEnqueueForce);
                // Delays the first daytime kill: with maxTimeDelay 0.2 it comes 1.7 seconds later.
                timeDelay = -1.5f;
                StartCoroutine(SunrisePlayer());
            }
            day = false;
        }
        else if (!day && !isDay)
        {
            if (Cmp_BattleGermesGame.Instance.curState == GameState.PLAYER_PLAY)
            {
                SoundsPlayer.Instance.PlayClip(
                    ObjectsSourcesStorage.Instance.AudioSourceDayNight,
                    SOUNDS_NIGHT, QueueType.NotEnqueueForce);
                StartCoroutine(NightPlayer());
            }
            day = true; 

        }
        if (isDay)
        {
            // Re-arms the once-per-night sighting line in Sheepocabra.
            Sheepocabra.firstNight = true;
        }
        if (sheepocabras.Count > 0)
        {
            // Kills one member every maxTimeDelay seconds, newest first and with coins.
            if (isDay || (queueKill) || (HelmetExplodeSheepocabra.isEquiped))
            { 
                timeDelay += Time.deltaTime; 
                if (timeDelay >= maxTimeDelay)
                {
                    KillSheepocabra(true);
                    timeDelay = 0;
                    if (CountOfLive <= 0)
                    {
                        queueKill = false;
                    }
                }
            }
        }
        // Night spawning, skipped while the player is a BattleGermes.
        PlayObject player = GameInfo.GetInstance().Player;
        //Логика спавна отдельных Сипакабр ночью происходит тут
        if (isRun && 
            BackgroundController.Instance.CurrentNychthemeron() == SkyState.Night && 
            !(player is BattleGermes))
        {
            currSheepocabraTime += Time.deltaTime;
            //Если время квеста больше следующего времени спавна
            if (currSheepocabraTime >= nextSheepocabraTime)
            {
                // Spawns 20 units ahead of the player and 2 above the ground object.
                Vector3 pos = new Vector3(
                    GameInfo.GetInstance().Player.transform.position.x,
                    Ground.GetInstance().transform.position.y + 2, 
                    GameInfo.GetInstance().Player.transform.position.z);
                pos.x += 20;
                PlayObjectStorage.GetInstance().CreatePlayObjectByName(
                    @"_obstacles/Sheepocabra", pos, Quaternion.identity, null, false);
                nextSheepocabraTime = Random.Range(minTimeSheepocabra, maxTimeSheepocabra);
                currSheepocabraTime = 0;
            }
        }
    }
    
    #region sound_sheepocabra
    private const string SOUNDS_SUNRISE = @"Hero/Sheepokabra/day/start_day";
    private const string SOUNDS_NIGHT = @"Hero/Sheepokabra/night/start_night";
    
    private const string SOUNDS_SUNRISE_PLAYER = @"Hero/BonusTake/hero_emo_calm_01";
    private const string SOUNDS_NIGHT_PLAYER = @"Hero/Sheepokabra/night/what_was_that";
    
    /// <summary>
    /// Player replies follow the announcement after 3 seconds at sunrise and 2 at night.
    /// </summary>
    private IEnumerator SunrisePlayer()
    {
        yield return new WaitForSeconds(3);
        SoundsPlayer.Instance.PlayClip(
            PlayerSourcesStorage.Instance.AudioSourceReplic,
            SOUNDS_SUNRISE_PLAYER, QueueType.Enqueue);
    }

    private IEnumerator NightPlayer()
    {
        yield return new WaitForSeconds(2);
        SoundsPlayer.Instance.PlayClip(
            PlayerSourcesStorage.Instance.AudioSourceReplic,
            SOUNDS_NIGHT_PLAYER, QueueType.Enqueue);
    }
    #endregion

    /// <summary>
    /// Walks from the newest member back, skipping dead ones, and kills the first live one. A
    /// member whose component is disabled is destroyed at once and null is returned; otherwise it
    /// plays its death and is returned. Returns null when no member is live.
    /// </summary>
    public SheepocabraOnHead KillSheepocabra(bool coin = false)
    {
        for (int i = sheepocabras.Count - 1; i >= 0; i--)
        {
            SheepocabraOnHead s = sheepocabras[i];
            if (s.isDead)
            {
                continue;
            }
            else
            {
                if (!s.enabled)
                {
                    CountOfLive--;
                    s.forceDie();
                    return null;
                }
                CountOfLive--;
                s.Die(coin);
                return s;
            }

        }
        return null;
    }

    public void RemoveFromList(SheepocabraOnHead sheepocabra)
    {
        sheepocabras.Remove(sheepocabra);   
    }
    /// <summary>
    /// Kills members from index start onward without coins. Whenever the last member's component is
    /// disabled, that member is destroyed and removed instead, and the same index is checked again
    /// against the shorter list.
    /// </summary>
    public void KillAllSheepocabras(int start)
    {
        for (int i = start; i < sheepocabras.Count; i++)
        {
            if (!sheepocabras[sheepocabras.Count - 1].enabled)
            {
                sheepocabras[sheepocabras.Count - 1].forceDie();
                CountOfLive--;
                i--;
            }
            else
            {
                CountOfLive--;
                sheepocabras[i].Die(false);
            }

        }
    }
    public void KillAllSheepocabras(bool queue = false)
    {
        if (queue)
        {
            // Hands the kills to Update, which removes members one at a time.
            queueKill = true;
        }
        else
        {
            // The i--, i++ step leaves i at 0. Since forceDie removes each member from the list,
            // the loop keeps destroying the first member until the list is empty.
            for (int i = 0; i < sheepocabras.Count; i--, i++)
            {
                sheepocabras[i].transform.parent = null;
                sheepocabras[i].forceDie();
                CountOfLive--;
            }
        }
    }

    public void LevelStart()
    {
        // Clears the stack, resets the live count, enables night spawning and re-arms the night
        // announcement.
        KillAllSheepocabras(false);
        CountOfLive = 0;
        isRun = true;
        day = false;
    }

    /// <summary>
    /// Level end and both player-death calls stop night spawning and leave the stack as it is.
    /// </summary>
    public void LevelEnd()
    {
        isRun = false;
    }
    public void PlayerDeath()
    {
        isRun = false;
    }

    public void PlayerFinish()
    {
    }

    public void PlayerDeathStart()
    {
        isRun = false;
    }
}
