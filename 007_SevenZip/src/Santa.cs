/*
 * Runs a timed sequence for a figure with sheep. It flies from startPos to fightPos in 15 s,
 * struggles there for 3 s, then falls to downPos in 5 s while presents appear. Start records each
 * sheep's offset from santaSprite, and Refresh restores it. The sheep are detached during the
 * Fight so they stay behind, then scattered and reattached for the fall. HermesSanta and its sheep
 * also use ShakeVector for their jitter.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Santa : MonoBehaviour 
{
    public const float TIME_TO_FIGHT = 15f;
    public const float TIME_TO_FALL = 3f;
    public const float TIME_TO_DOWN = 5f;

    private const float SHEEPS_DISTANCE = 3;

    private const string NORMAL_SPRITE = "Pizda_sante_santa";
    private const string FALL_SPRITE = "Pizda_sante_santa_pizda";
    private const string FIGHT_SPRITE = "";

    private Transform selfTransform;
    private float time;
    private SantaState state;

    [SerializeField]
    private Transform startPos;
    [SerializeField]
    private Transform fightPos;
    [SerializeField]
    private Transform downPos;
    [SerializeField]
    private exSprite santaSprite;
    [SerializeField]
    private Transform[] sheeps;
    /// <summary>
    /// Offset of santaSprite from each sheep, filled in Start; Refresh depends on it, so Refresh
    /// must run after Start.
    /// </summary>
    private Vector3[] sheepsPos;

    private Transform SelfTransform
    {
        get
        {
            if (selfTransform == null)
                selfTransform = transform;
            return selfTransform;
        }
    }

    public static Santa Instance { get; private set; }

    public void StartFly()
    {
        Refresh();
        state = SantaState.Fly;
        SetVisible(true);
    }
    
    /// <summary>
    /// Also hides the presents through SantaPresents.Instance, which must exist.
    /// </summary>
    public void Hide()
    {
        SetVisible(false);
        SantaPresents.Instance.Hide();
        state = SantaState.Hide;
    }

    public void Refresh()
    {
        SelfTransform.position = startPos.position;
        time = 0;
        santaSprite.SetSprite(santaSprite.atlas, santaSprite.atlas.GetIndexByName(NORMAL_SPRITE), false);
        for (int i = 0; i < sheeps.Length; i++)
        {
            // Places each sheep back at its recorded offset from wherever santaSprite is after the
            // move to startPos, then reattaches it with no rotation.
            sheeps[i].position = santaSprite.transform.position - sheepsPos[i];
            sheeps[i].parent = SelfTransform;
            sheeps[i].rotation = Quaternion.identity;
        }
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
        state = SantaState.Hide;
        // Records the authored layout once; later Refresh calls rebuild it from these offsets.
        sheepsPos = new Vector3[sheeps.Length];
        for (int i = 0; i < sheeps.Length; i++)
            sheepsPos[i] = santaSprite.transform.position - sheeps[i].position;
    }
    
    private void Update()
    {
        if (state == SantaState.Hide)
            return;
        
        time += Time.deltaTime;

        switch (state)
        {
            case SantaState.Fly:                
                var timeKoef = time / TIME_TO_FIGHT;
                SelfTransform.position = MathUtil.Lerp(startPos.position, fightPos.position, MathUtil.Min(1, timeKoef));
                if (timeKoef >= 1)
                {
                    time = 0;
                    state = SantaState.Fight;
                    santaSprite.SetSprite(santaSprite.atlas, santaSprite.atlas.GetIndexByName(FIGHT_SPRITE), false);
                    // Reparenting to Santa's own parent detaches the sheep, so they stay where Fly
                    // ended while Santa moves during the Fight.
                    foreach (var sheep in sheeps)
                        sheep.parent = SelfTransform.parent;
                }
                break;
            case SantaState.Fight:
                timeKoef = time / TIME_TO_FALL;

                // The first 1.5 s rise 0.1 units per second. The last 1.5 s jitter around
                // fightPos.
                if (timeKoef <= 0.5)
                {
                    SelfTransform.position += new Vector3(0, Time.deltaTime * 0.1f, 0);
                }
                else
                {
                    SelfTransform.position = ShakeVector(fightPos.position, 1);
                }
                if (timeKoef >= 1)
                {
                    time = 0;
                    state = SantaState.Fall;
                    santaSprite.SetSprite(santaSprite.atlas, santaSprite.atlas.GetIndexByName(FALL_SPRITE), false);
                    SantaPresents.Instance.Show();
                    foreach (var sheep in sheeps)
                    {
                        // Each sheep gets a random tilt between -90 and 0 degrees and a random
                        // spot within 3 units of the sprite on every axis. It is then reattached
                        // so it falls with Santa.
                        sheep.rotation = Quaternion2DHelper.RotationWithDegrees(Random.Range(0f, -90f));
                        sheep.position = santaSprite.transform.position + new Vector3(Random.Range(-SHEEPS_DISTANCE, SHEEPS_DISTANCE), Random.Range(-SHEEPS_DISTANCE, SHEEPS_DISTANCE), Random.Range(-SHEEPS_DISTANCE, SHEEPS_DISTANCE));
                        sheep.parent = SelfTransform;                        
                    }
                }
                break;
            case SantaState.Fall:     
                timeKoef = time / (TIME_TO_DOWN);
                // Example: 2.5 s into Fall the figure is halfway from fightPos to downPos; at 5 s
                // Hide ends the run.
                SelfTransform.position = MathUtil.Lerp(fightPos.position, downPos.position, MathUtil.Min(1, timeKoef));
                if (timeKoef >= 1)
                    Hide();
                break;
        }
    }

    public static Vector3 ShakeVector(Vector3 pos, float random)
    {
        // Steps from pos toward a random point up to random away on each axis, with step
        // Time.deltaTime * 2. Each call starts from the fixed pos, so repeated calls jitter around
        // it instead of drifting.
        return MathUtil.MoveTowards(pos, pos + new Vector3(Random.Range(-random, random), Random.Range(-random, random), Random.Range(-random, random)), Time.deltaTime * 2f);
    }
}
