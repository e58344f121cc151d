/*
 * Drives a scripted flight of one figure and its sheep group through the states Fly, Charge,
 * Pursuit, Fight and FlyAway, then hides them. Movement runs between four scene anchors on timers.
 * StartFly resets and starts this object and every HermesSantaSheep in sheeps together, and each
 * keeps its own clock over the same durations. Update does nothing while the state is Hide, and
 * time returns to zero on each transition. A full run takes 10.5 + 2.25 + 2.25 + 3 + 22.5 = 40.5
 * seconds.
 */
using UnityEngine;

public class HermesSanta : MonoBehaviour 
{
    public const float TIME_TO_FLY_AWAY = 2f;
    public const float TIME_KOEF_FLY = 0.7f;
    public const float TIME_KOEF_CHARGE = 0.15f;
    public const float TIME_KOEF_PURSIUT = 0.15f;
    private const string FLYAWAY_SPRITE = "pizda_sante_fake_santa";
    private const string NORMAL_SPRITE = "Pizda_sante_hermes";

    private Transform selfTransform;
    private float time;
    private HermesSantaState state;

    [SerializeField]
    private Transform startPos;
    [SerializeField]
    private Transform flyPos;
    [SerializeField]
    private Transform flyAwayPos;
    [SerializeField]
    private Transform fightPos;
    [SerializeField]
    private exSprite hermesSprite;
    [SerializeField]
    private HermesSantaSheep[] sheeps;

    /// <summary>
    /// Caches transform on first use, so Refresh works even when another object calls it before
    /// this one's Start or Update has run.
    /// </summary>
    private Transform SelfTransform
    {
        get
        {
            if (selfTransform == null)
                selfTransform = transform;
            return selfTransform;
        }
    }

    /// <summary>
    /// Assigned in Start, so other scripts see null here until this object's Start has run.
    /// </summary>
    public static HermesSanta Instance { get; private set; }
    
    /// <summary>
    /// Refresh ends by calling Hide, so the state and visibility must be set after it, not before.
    /// </summary>
    public void StartFly()
    {
        Refresh();
        state = HermesSantaState.Fly;
        SetVisible(true);
        foreach (var sheep in sheeps)
            sheep.StartFly();
    }

    public void Hide()
    {
        SetVisible(false);
        state = HermesSantaState.Hide;
        foreach (var sheep in sheeps)
            sheep.Hide();
    }

    /// <summary>
    /// Returns the figure to startPos with the normal sprite, resets each sheep, and leaves
    /// everything hidden and idle.
    /// </summary>
    public void Refresh()
    {
        SelfTransform.position = startPos.position;
        time = 0;
        hermesSprite.SetSprite(hermesSprite.atlas, hermesSprite.atlas.GetIndexByName(NORMAL_SPRITE), false);

        foreach (var sheep in sheeps)
            sheep.Refresh();

        Hide();        
    }

    private void SetVisible(bool visible)
    {
        foreach (var spr in GetComponentsInChildren<exSprite>())
            spr.enabled = visible;
    }

    private void Start()
    {
        Instance = this;
        state = HermesSantaState.Hide;
    }
    
    private void Update()
    {
        if (state == HermesSantaState.Hide)
            return;
        
        time += Time.deltaTime;

        switch (state)
        {
            case HermesSantaState.Fly:
                // Example: 5.25 s into Fly gives timeKoef 0.5, halfway from startPos to flyPos.
                // Min clamps the last frame, so the lerp factor never exceeds 1.
                var timeKoef = time / 10.5f;
                SelfTransform.position = MathUtil.Lerp(startPos.position, flyPos.position, MathUtil.Min(1, timeKoef));
                if (timeKoef >= 1)
                {
                    // Any time beyond the state's length is dropped here, so the next state starts
                    // from zero.
                    time = 0;
                    state = HermesSantaState.Charge;
                }
                break;
            // Charge holds at flyPos for 2.25 s, jittering around it with ShakeVector each frame
            // rather than drifting.
            case HermesSantaState.Charge:                
                timeKoef = time / 2.25f;
                SelfTransform.position = Santa.ShakeVector(flyPos.position, 1);
                if (timeKoef >= 1)
                {
                    time = 0;
                    state = HermesSantaState.Pursuit;
                }
                break;            
            case HermesSantaState.Pursuit:                
                timeKoef = time / 2.25f;

                SelfTransform.position = MathUtil.Lerp(flyPos.position, fightPos.position, MathUtil.Min(1, timeKoef));
                if (timeKoef >= 1)
                {
                    time = 0;
                    state = HermesSantaState.Fight;
                }
                break;
            // For the first 1.5 s the figure rises 0.1 units per second from where Pursuit left
            // it. For the last 1.5 s it jitters around fightPos.
            case HermesSantaState.Fight:
                timeKoef = time / 3f;

                if (timeKoef <= 0.5)
                {
                    SelfTransform.position += new Vector3(0, Time.deltaTime * 0.1f, 0);
                }
                else
                {
                    SelfTransform.position =  Santa.ShakeVector(fightPos.position, 1);
                }
                if (timeKoef >= 1)
                {
                    time = 0;
                    state = HermesSantaState.FlyAway;
                    hermesSprite.SetSprite(hermesSprite.atlas, hermesSprite.atlas.GetIndexByName(FLYAWAY_SPRITE), false);
                }
                break;
            // FlyAway is the longest phase at 22.5 s and ends with Hide, which also hides every
            // sheep.
            case HermesSantaState.FlyAway:    
                timeKoef = time / 22.5f;
                SelfTransform.position = MathUtil.Lerp(fightPos.position, flyAwayPos.position, MathUtil.Min(1, timeKoef));
                if (timeKoef >= 1)
                    Hide();
                break;
        }
    }
}
