/*
 * Routes collisions of a sheep bag. Ground contact lands it; contact with a runner, or with a
 * SheepHappy whose IsDangerous(true) holds, turns the bag into a corpse.
 */
using UnityEngine;

public class SheepBagCollision : ComponentBase 
{
    private SheepBag sheepBag;

    public override void Initialize(bool firstInit)
    {
        if (firstInit == true)
            sheepBag = playObject as SheepBag;
    }

    // MonoBehaviour

	void OnCollisionEnter(Collision other)
	{
        GameObject otherObj = other.gameObject;

        if (otherObj.CompareTag("Ground") == true)
        {
            sheepBag.LandGround();
        }
        else if (otherObj.CompareTag("Runner") == true)
        {
            sheepBag.ConvertToCorpse();
        }
        else if (otherObj.CompareTag("SheepHappy") == true && otherObj.GetComponent<SheepHappy>().IsDangerous(true) == true)
        {
            sheepBag.ConvertToCorpse();
        }
	}
}
