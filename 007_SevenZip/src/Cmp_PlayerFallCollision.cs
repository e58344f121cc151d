/*
 * Counts tagged collisions into GameInfo for a 2.5-second window. Setting StartDeath opens the
 * window, and PlayerFall does this on each non-first Initialize. When the window ends, Update
 * stops counting and moves the object to the "Casper" layer.
 */
using UnityEngine;


public class Cmp_PlayerFallCollision : ComponentBase
{
    private const float ACTIVE_TIME = 2.5f;

    private bool startDeath;
    private bool needObjectivesControl;

    private float time;

    public bool StartDeath
    {
        get { return startDeath; }
        set
        {
            // Only true restarts the timer and layer. Setting false clears the flag without ending
            // counting or restoring the layer.
            if ((startDeath = value))
            {
                time = 0;
                needObjectivesControl = true;
                m_playerFall.gameObject.layer = LayerMask.NameToLayer("_persey/Player");
            }
        }
    }

    private PlayerFall m_playerFall;

    public override void Initialize(bool firstInit)
    {
        if (firstInit == true)
        {
            m_playerFall = playObject as PlayerFall;
        }
         
    }

    void OnCollisionEnter(Collision other)
    {
        if (!needObjectivesControl)
            return;

        GameObject col = other.gameObject;
        // Only the first matching tag is counted. Both statue tags add to the same counter.
        if (col.CompareTag("Runner"))
        {
            GameInfo.GetInstance().RunnerCollision = GameInfo.GetInstance().RunnerCollision + 1;
        }
        else if(col.CompareTag("Sheep"))
        {
            GameInfo.GetInstance().SheepCollision = GameInfo.GetInstance().SheepCollision + 1;
        }
        else if (col.CompareTag("Barrier"))
        {
            GameInfo.GetInstance().BarrierCollision = GameInfo.GetInstance().BarrierCollision + 1;
        }
        else if (col.CompareTag("BullMan"))
        {
            GameInfo.GetInstance().BullmanCollision = GameInfo.GetInstance().BullmanCollision + 1;
        }
        else if (col.CompareTag("Bull"))
        {
            GameInfo.GetInstance().BullCollision = GameInfo.GetInstance().BullCollision + 1;
        }
        else if (col.CompareTag("PowerLifter"))
        {
            GameInfo.GetInstance().PowerlifterCollision = GameInfo.GetInstance().PowerlifterCollision + 1;
        }
        else if (col.CompareTag("PowerLifterBag"))
        {
            GameInfo.GetInstance().PowerlifterBagCollision = GameInfo.GetInstance().PowerlifterBagCollision + 1;
        }
        else if (col.CompareTag("PowerLifterStick"))
        {
            GameInfo.GetInstance().PowerlifterStickCollision = GameInfo.GetInstance().PowerlifterStickCollision + 1;
        }
        else if (col.CompareTag("SheepBag"))
        {
            GameInfo.GetInstance().SheepBagCollision = GameInfo.GetInstance().SheepBagCollision + 1;
        }
        else if (col.CompareTag("Ropers"))
        {
            GameInfo.GetInstance().RopersCollision = GameInfo.GetInstance().RopersCollision + 1;
        }
        else if (col.CompareTag("SheepRope"))
        {
            GameInfo.GetInstance().SheepRopeCollision = GameInfo.GetInstance().SheepRopeCollision + 1;
        }
        else if (col.CompareTag("SheepFly"))
        {
            GameInfo.GetInstance().SheepFlyCollision = GameInfo.GetInstance().SheepFlyCollision + 1;
        }
        else if (col.CompareTag("SheepFly_Ground"))
        {
            GameInfo.GetInstance().SheepFlyGroundCollision = GameInfo.GetInstance().SheepFlyGroundCollision + 1;
        }
        else if (other.gameObject.CompareTag("HighScoreStatue"))
        {
            GameInfo.GetInstance().StatueCollision += 1;
        }
        else if (other.gameObject.CompareTag("StatueHead"))
        {
            GameInfo.GetInstance().StatueCollision += 1;
        }
	}


    void Update()
    {
        if (startDeath)
        {
            // A zero deltaTime falls back to fixedDeltaTime so the window still expires.
            time += Time.deltaTime == 0 ? Time.fixedDeltaTime : Time.deltaTime;

            if (time >= ACTIVE_TIME)
            {
                startDeath = false;
                needObjectivesControl = false;
                m_playerFall.gameObject.layer = LayerMask.NameToLayer("Casper");
            }
        }
    }
}
