/*
 * Turns the rider's physics collisions into game statistics. OnCollisionEnter checks the other
 * object's tag in a fixed order and acts only on the first match. It increments the matching
 * GameInfo counter and, for runners, barriers, powerlifter parts and ropers, also adds a point to
 * the matching task. Touching Ground instead ends the ride through ChangeToPlayer with a corpse.
 */
using UnityEngine;

public class PlayerBullRiderCollision : ComponentBase
{
    private PlayerBullRider     m_playerBullRider   = null;

    public override void Initialize(bool firstInit = false)
    {
        if (firstInit)
        {
            // Cached on first init only; ground contact relies on it.
            m_playerBullRider   = this.playObject as PlayerBullRider;
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        GameObject obj = other.gameObject;

        // Ground is checked first and only switches back to the Player without counting anything;
        // tags not listed here are ignored.
        if (obj.CompareTag("Ground"))
        {
            PlayerBullRider_Ground(obj);
        }

        else if (obj.CompareTag("Runner"))
        {
            GameInfo.GetInstance().RunnerCollision++;
            TaskController.Instance.AddPoint<TaskCollideWithRunner>(1);
        }
        else if (obj.CompareTag("BigBarrier"))
        {
            GameInfo.GetInstance().BigBarrierCollision++;
        }
        else if (obj.CompareTag("Sheep"))
        {
            GameInfo.GetInstance().SheepCollision++;
        }
        else if (obj.CompareTag("Barrier"))
        {
            GameInfo.GetInstance().BarrierCollision++;
            TaskController.Instance.AddPoint<TaskCollideWithBarrier>(1);
        }
        else if (obj.CompareTag("BullMan"))
        {
            GameInfo.GetInstance().BullmanCollision++;
        }
        else if (obj.CompareTag("Bull"))
        {
            GameInfo.GetInstance().BullCollision++;
        }
        else if (obj.CompareTag("PowerLifter"))
        {
            GameInfo.GetInstance().PowerlifterCollision++;
            TaskController.Instance.AddPoint<TaskCollideWithPowerlifter>(1);
        }
        else if (obj.CompareTag("PowerLifterBag"))
        {
            GameInfo.GetInstance().PowerlifterBagCollision++;
            var bag = obj.GetComponent<PowerLifterBag>();
            // A bag adds a task point only if it has a PowerLifterBag component that is not
            // dropped; its counter rises either way.
            if (bag != null && bag.IsDropped == false)
            {
                TaskController.Instance.AddPoint<TaskCollideWithPowerlifter>(1);
            }
        }
        else if (obj.CompareTag("PowerLifterStick"))
        {
            GameInfo.GetInstance().PowerlifterStickCollision++;
            TaskController.Instance.AddPoint<TaskCollideWithPowerlifter>(1);
        }
        else if (obj.CompareTag("SheepBag"))
        {
            GameInfo.GetInstance().SheepBagCollision++;
        }
        else if (obj.CompareTag("Ropers"))
        {
            GameInfo.GetInstance().RopersCollision++;
            TaskController.Instance.AddPoint<TaskCollideWithRopers>(1);
        }
        else if (obj.CompareTag("SheepRope"))
        {
            GameInfo.GetInstance().SheepRopeCollision++;
            // SheepRope counts toward the same ropers task as Ropers.
            TaskController.Instance.AddPoint<TaskCollideWithRopers>(1);
        }
        else if (obj.CompareTag("SheepFly"))
        {
            GameInfo.GetInstance().SheepFlyCollision++;
        }
        else if (obj.CompareTag("SheepFly_Ground"))
        {
            GameInfo.GetInstance().SheepFlyGroundCollision++;
        }
        else if (obj.CompareTag("HighScoreStatue"))
        {
            // HighScoreStatue and StatueHead add to the same counter.
            GameInfo.GetInstance().StatueCollision += 1;
        }
        else if (obj.CompareTag("StatueHead"))
        {
            GameInfo.GetInstance().StatueCollision += 1;
        }
    }

    private void PlayerBullRider_Ground(GameObject obj)
    {
		// Uses the default createCorpse = true, so a BullFalled is spawned and ContinueFlyWithBull
		// is cleared.
		m_playerBullRider.ChangeToPlayer();
    }
}
