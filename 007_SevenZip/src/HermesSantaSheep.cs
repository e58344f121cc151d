/*
 * Moves one sheep of the HermesSanta group through the same timed states as its leader, keeping it
 * at an offset from each anchor. It has no Instance; HermesSanta calls StartFly, Hide and Refresh
 * on every sheep in its array. The offset is (-1, (int)sheepPosition, 0), so sheep with different
 * enum values fly at different heights.
 */
using UnityEngine;

public class HermesSantaSheep : MonoBehaviour 
{
    private Transform selfTransform;
    private float time;

    [SerializeField]
    private Transform startPos;
    [SerializeField]
    private Transform flyPos;
    [SerializeField]
    private Transform flyAwayPos;
    [SerializeField]
    private Transform fightPos;
    [SerializeField]
    private SantaHermesSheepPos sheepPosition;

    private HermesSantaState state;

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
    /// Refresh hides the sheep, so the Fly state and visibility are set afterwards.
    /// </summary>
    public void StartFly()
    {
        Refresh();
        state = HermesSantaState.Fly;
        SetVisible(true);
    }    

    public void Hide()
    {        
        SetVisible(false);
        state = HermesSantaState.Hide;        
    }

    public void Refresh()
    {
        SelfTransform.position = startPos.position;
        time = 0;
        Hide();        
    }

    private void SetVisible(bool visible)
    {
        foreach (var spr in GetComponentsInChildren<exSprite>())
            spr.enabled = visible;
    }

    /// <summary>
    /// Only resets the state; the sheep is placed by Refresh when the group starts.
    /// </summary>
    private void Start()
    {        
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
                var timeKoef = time / 10.5f;
                // Example: if (int)sheepPosition is 2, the target is flyPos plus (-1, 2, 0), one
                // unit left of and two above the leader's anchor.
                SelfTransform.position = MathUtil.Lerp(startPos.position, flyPos.position + new Vector3(-1, 1 * (int)sheepPosition),  MathUtil.Min(1, timeKoef));
                if (timeKoef >= 1)
                {
                    time = 0;
                    state = HermesSantaState.Charge;
                }              
                break;
            // Unlike the leader, the sheep does not shake during Charge; it just waits 2.25 s at
            // its Fly end point.
            case HermesSantaState.Charge:                
                timeKoef = time / 2.25f;
                if (timeKoef >= 1)
                {
                    time = 0;
                    state = HermesSantaState.Pursuit;
                }
                break;            
            case HermesSantaState.Pursuit:                
                timeKoef = time / 2.25f;

                SelfTransform.position = MathUtil.Lerp(flyPos.position + new Vector3(-1, 1 * (int)sheepPosition),
                    fightPos.position + new Vector3(-1, 1 * (int)sheepPosition), MathUtil.Min(1, timeKoef));
                if (timeKoef >= 1)
                {
                    time = 0;
                    state = HermesSantaState.Fight;
                }
                break;
            case HermesSantaState.Fight:                
                // The first 1.5 s drift up 0.1 units per second. The last 1.5 s jitter around the
                // offset fightPos.
                timeKoef = time / 3f;

                if (timeKoef <= 0.5)
                {
                    SelfTransform.position += new Vector3(0, Time.deltaTime * 0.1f, 0);
                }
                else
                {
                    SelfTransform.position = Santa.ShakeVector(fightPos.position + new Vector3(-1, 1 * (int)sheepPosition), 1);
                }
                if (timeKoef >= 1)
                {
                    time = 0;
                    state = HermesSantaState.FlyAway;
                    selfTransform.position = flyPos.position + new Vector3(-1, 1 * (int)sheepPosition);
                }
                break;
            case HermesSantaState.FlyAway:    
                // Lerps from the offset fightPos to the offset flyAwayPos over 22.5 s, then hides
                // only this sheep.
                timeKoef = time / 22.5f;
                SelfTransform.position = MathUtil.Lerp(fightPos.position + new Vector3(-1, 1 * (int)sheepPosition),
                    flyAwayPos.position + new Vector3(-1, 1 * (int)sheepPosition), MathUtil.Min(1, timeKoef));
                if (timeKoef >= 1)
                    Hide();
                break;
        }
    }
}
