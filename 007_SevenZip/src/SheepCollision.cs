/*
 * Decides what happens when a sheep's collider hits something. Ground contact lands the sheep, and
 * also ends the combo if the sheep is riding along with the player. For other tags, the player's
 * own colliders and harmless SheepHappy objects are ignored. A free sheep that is not invulnerable
 * turns into a corpse, while a ridden sheep goes to ComputeCollision. There each obstacle tag
 * either bounces the sheep with a jump and adds combo and task points, or kills the sheep, often
 * depending on which side was hit.
 */
using System;
using UnityEngine;

public class SheepCollision : ComponentBase
{
    /// <summary>
    /// Collisions with these tags are skipped entirely, so the player touching the sheep never
    /// kills it.
    /// </summary>
    private static readonly String[] MISS_COLLIDERS_TAG = { "Player", "PlayerSheepRider" };

    private Sheep sheep;
    private int layerDeadBarrier;

    private Cmp_SheepMoveLogic logic;

    public override void Initialize(bool firstInit)
    {

        if (firstInit)
        {
            sheep = playObject as Sheep;
            // Move logic is looked up among the sheep's children, as Sheep does.
            logic = sheep.GetComponentInChildren<Cmp_SheepMoveLogic> ();
            layerDeadBarrier = LayerMask.NameToLayer("DeadBarrier");
        }
    }

    void OnCollisionEnter(Collision other)
    {
        GameObject go = other.gameObject;
        string tag = go.tag;

        if (tag == "Ground")
        {
            sheep.LandGround();

            // Landing during ride-along breaks the jump chain, so the combo ends.
            if (sheep.IsContinueRunWithPlayer)
            {
                ComboManager.GetInstance().EndCombo();
            }
        }
        else
        {
            foreach (var missTag in MISS_COLLIDERS_TAG)
            {
                if (tag == missTag)
                {
                    return;
                }
            }

            // A SheepHappy hit counts only when IsDangerous(true) returns true; otherwise the
            // collision is ignored.
            if (tag == "SheepHappy")
            {
                if (!go.GetComponent<SheepHappy>().IsDangerous(true))
                {
                    return;
                }
            }


            if (!sheep.IsContinueRunWithPlayer)
            {
                if (!sheep.IsInvulnerable())
                {
                    // The result is null when the sheep was already dead, so the extra push below
                    // is applied at most once.
                    SheepCorpse corpse = sheep.ChangeToCorpseSheep();
                    if (corpse != null)
                    {
                        switch (tag)
                        {
                            case "Runner":
                                // A Runner hit throws the corpse at 8 right and 12 up, replacing
                                // the velocity taken from the sheep.
                                corpse.Run(8.0f, 12.0f);
                                break;
                        }
                    }
                }
                
            }
            else
            {
                ComputeCollision(other);
            }
        }
    }
    

    private void ComputeCollision(Collision collision)
    {
        GameObject go = collision.gameObject;
        string tag = go.tag;

        if (tag == "Barrier")
        {
            // A barrier on the DeadBarrier layer bounces the sheep. Any other barrier kills the
            // ridden sheep and adds a task point.
            if (go.layer != layerDeadBarrier)
            {
                sheep.ChangeToCorpseSheep();
                TaskController.Instance.AddPoint<TaskCollideWithBarrier>(1);
            }
            else
            {
                logic.DoJump();
            }
        }
        else if (tag == "Ropers")
        {
            logic.DoJump();
            ComboManager.GetInstance().AddPoint();
            TaskController.Instance.AddPoint<TaskCollideWithRopers>(1);
        }
        else if (tag == "PowerLifter")
        {
            logic.DoJump();
            ComboManager.GetInstance().AddPoint();
            TaskController.Instance.AddPoint<TaskCollideWithPowerlifter>(1);
        }
        else if (tag == "PowerLifterBag")
        {
            logic.DoJump();
            ComboManager.GetInstance().AddPoint();
            PowerLifterBag bag = go.GetComponent<PowerLifterBag>();
            // The task point is added only for a bag that has not been dropped; the bounce and
            // combo happen either way.
            if (bag != null && !bag.IsDropped)
            {
                TaskController.Instance.AddPoint<TaskCollideWithPowerlifter>(1);
            }
        }
        else if (tag == "Runner")
        {
            logic.DoJump();
            ComboManager.GetInstance().AddPoint();
            TaskController.Instance.AddPoint<TaskCollideWithRunner>(1);
        }
        else if (tag == "Sheep" || tag == "SheepCorpse" || tag == "SheepFly_Ground")
        {
            logic.DoJump();
            ComboManager.GetInstance().AddPoint();
        }
        else if (tag == "TearedHead")
        {
            TearedHead head = go.GetComponent<TearedHead>();
            // Stomp test: the sheep's bottom must be above the head collider's y minus 0.6.
            // Example: a head at y 3 needs a bottom above 2.4, so 2.5 bounces and 2.0 kills both.
            if (sheep.GetColliderBottom() > collision.collider.transform.position.y - 0.6f)
            {
                head.AttackHades();
                logic.DoJump();
                ComboManager.GetInstance().AddPoint();
                TaskController.Instance.AddPoint<TaskReturnHeadsToHades>(1);
            }
            else
            {
                head.Kill();
                sheep.ChangeToCorpseSheep();
            }
        }
        else if (tag == "BullMan")
        {
            BullMan bm = go.GetComponent<BullMan>();
            if (bm != null)
            {
                // The first contact's y decides whether the sheep landed on top of the BullMan.
                if (bm.IsUpSide(collision.contacts[0].point.y))
                {
                    bm.MakeAngry();
                    logic.DoJump();
                    ComboManager.GetInstance().AddPoint();

                    TaskController.Instance.AddPoint<TaskCollideWithBullman>(1);
                }
                else
                {
                    sheep.ChangeToCorpseSheep();
                    bm.Die();
                }
            }
            else
            {
                // Without a BullMan component, the tag still bounces the sheep and adds combo.
                logic.DoJump();
                ComboManager.GetInstance().AddPoint();
            }
        }

        else if (tag == "SheepFly")
        {
            logic.DoJump();
            ComboManager.GetInstance().AddPoint();

            SheepFly fly = go.GetComponent<SheepFly>();
            if (fly != null)
            {
                fly.ConvertToSheepBagBang();
            }
        }
        else if (tag == "SheepFly_Ground")
        {
            logic.DoJump();
            ComboManager.GetInstance().AddPoint();

            SheepFly fly = go.GetComponent<SheepFly>();
            if (fly != null)
            {
                fly.ChangeToCorpseSheep();
            }
        }
        else if (tag == "SheepBag")
        {
            logic.DoJump();
            ComboManager.GetInstance().AddPoint();

            SheepBag bag = go.GetComponent<SheepBag>();
            if (bag != null)
            {
                bag.ConvertToSheepBagBang();
            }
        }
        else if (tag == "SheepRope")
        {
            logic.DoJump();
            ComboManager.GetInstance().AddPoint();
            TaskController.Instance.AddPoint<TaskCollideWithRopers>(1);
        }
        else if (tag == "Sheepocabra")
        {
            // A Sheepocabra dies only when it is lower than the sheep, which adds combo but no
            // jump; otherwise the sheep dies.
            if (go.transform.position.y < sheep.PlayTransform.position.y)
            {
                go.GetComponent<Sheepocabra>().Die(false);
                ComboManager.GetInstance().AddPoint();
            }
            else
            {
                sheep.ChangeToCorpseSheep();
            }
        }
    }
}
