/*
 * Routes collisions of a burst sheep bag. Ground contact lands the bag, and contact with an object
 * tagged PowerLifterBag calls Bum on that object's PowerLifterBag component.
 */
using UnityEngine;

public class SheepBagBangCollision : ComponentBase
{
    private SheepBagBang sheepBagBang;

    public override void Initialize(bool firstInit)
    {
        if (true == firstInit)
        {
            sheepBagBang = playObject as SheepBagBang;
        }
    }

    // MonoBehaviour

    private void OnCollisionEnter(Collision other)
    {
        GameObject otherObj = other.gameObject;

        if (otherObj.CompareTag("Ground") == true)
        {
            sheepBagBang.LandGround();
        }
        else if (otherObj.CompareTag("PowerLifterBag") == true)
        {
            // This relies on every object with this tag carrying a PowerLifterBag component.
            PowerLifterBag powerLifterBag = otherObj.GetComponent<PowerLifterBag>();
            powerLifterBag.Bum();
        }
    }
}
