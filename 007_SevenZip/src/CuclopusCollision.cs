/*
 * Decides what a cyclopus collision does based on the other object's tag. Happy sheep that are not
 * dangerous are ignored. Flying sheep, bull riders and powerlifter bags kill the cyclopus.
 * Minotaurs and other cyclopes die only when they are ahead of it in x. Sheep become corpses,
 * powerlifters die and sheep bags hide.
 */
using UnityEngine;

public class CuclopusCollision : ComponentBase
{
    private Cyclopus cyclopus;

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            cyclopus = playObject as Cyclopus;
        }
    }

    void OnCollisionEnter(Collision other)
    {
		GameObject item = other.gameObject;

		// No later branch matches SheepHappy, so beyond the IsDangerous call, happy sheep cause
		// nothing in this method.
		if(item.CompareTag("SheepHappy"))
		{
			if(!item.GetComponent<SheepHappy>().IsDangerous(true))
			{
				return;
			}
		}

        // This block sits outside the else-chain and kills the cyclopus whatever IsFly returns; a
        // SheepFly hit also reaches the final SheepFly branch.
        if(item.CompareTag("SheepFly") == true)
        {
            if(item.GetComponent<SheepFly>().IsFly() == true)
            {
            }

            cyclopus.Die(false, DangerousCoef.Default);
        }

        if(item.CompareTag("PlayerBullRider") == true)
        {
            cyclopus.Die(true, DangerousCoef.Default);
        }

        // The other creature dies only if this cyclopus is to its left.
        if(item.CompareTag("Minotaurus") == true)
        {
            if(cyclopus.transform.position.x < item.transform.position.x)
            {
                item.GetComponent<Minotaurus>().Die(false, DangerousCoef.CyclopusToMinotaurus);
            }
        }
        else
        if(item.CompareTag("Cyclopus") == true)
        {
            if(cyclopus.transform.position.x < item.transform.position.x)
            {
                item.GetComponent<Cyclopus>().Die(false, DangerousCoef.CyclopusToCyclopus);
            }
        }
        else
        if (item.CompareTag("Sheep"))
        {
            item.GetComponent<Sheep>().ChangeToCorpseSheep();
        }
        else
        if(item.CompareTag("PowerLifter") == true)
        {
            item.GetComponent<PowerLifter>().Die();
        }
        else
        if(item.CompareTag("PowerLifterBag") == true)
        {
            item.GetComponent<PowerLifterBag>().Bum();

            cyclopus.Die(false, DangerousCoef.CyclopusToPowerlifterBag);
        }
        else
        if(item.CompareTag("SheepBag") == true)
        {
            item.GetComponent<SheepBag>().Hide();
        }
		else if(item.CompareTag("SheepFly"))
		{
			PlayObject sheepBag = item.GetComponent<SheepFly>().ConvertToSheepBagBang();
			if(sheepBag != null)
			{
				float v = PlayerVelocityInfo.Instance.GetVelocity();
			}
		}
    }
}
