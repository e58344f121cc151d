/*
 * Collision handler for a Minotaurus, dispatching on the other object's tag. A flying sheep above
 * it or a bull-riding player kills it. Of two Minotaurus or a Minotaurus and a Cyclopus, only the
 * one further right dies. Sheep become corpses, power lifters die, a lifter's bag explodes and
 * kills it too, sheep bags hide, and a flying sheep is also turned into a bag blast.
 */
using UnityEngine;
public class MinotaurusCollision : ComponentBase
{
    private Minotaurus minotaurus;
    public MinotaurusCollision()
    {
    }

    public override void Initialize(bool firstInit)
    {
        if (!firstInit)
            return;
        this.minotaurus = this.playObject as Minotaurus;
    }

    private void OnCollisionEnter(Collision other)
    {
        GameObject gameObject = other.gameObject;
        if (gameObject.CompareTag("SheepFly"))
        {
            // A SheepFly hit can both kill the Minotaurus here and reach the final branch that
            // converts the sheep.
            if ((double) gameObject.transform.position.y > (double) this.minotaurus.transform.position.y)
                this.minotaurus.Die(false, 1);
        }
        if (gameObject.CompareTag("PlayerBullRider"))
            this.minotaurus.Die(true, 1);
        if (gameObject.CompareTag("Minotaurus"))
        {
            // Only the one ahead on x is killed; the early return also skips the later tag checks.
            if ((double) this.minotaurus.transform.position.x >= (double) gameObject.transform.position.x)
                return;
            gameObject.GetComponent<Minotaurus>().Die(false, 1);
        }
        else if (gameObject.CompareTag("Cyclopus"))
        {
            if ((double) this.minotaurus.transform.position.x >= (double) gameObject.transform.position.x)
                return;
            gameObject.GetComponent<Cyclopus>().Die(false, 1);
        }
        else if (gameObject.CompareTag("Sheep"))
            gameObject.GetComponent<Sheep>().ChangeToCorpseSheep();
        else if (gameObject.CompareTag("PowerLifter"))
            gameObject.GetComponent<PowerLifter>().Die();
        else if (gameObject.CompareTag("PowerLifterBag"))
        {
            gameObject.GetComponent<PowerLifterBag>().Bum();
            this.minotaurus.Die(false, 3);
        }
        else if (gameObject.CompareTag("SheepBag"))
        {
            SheepBag component = gameObject.GetComponent<SheepBag>();
            component.Hide();
        }
        else
        {
            if (!gameObject.CompareTag("SheepFly"))
                return;
            gameObject.GetComponent<SheepFly>().ConvertToSheepBagBang();
        }
    }
}
