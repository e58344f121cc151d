/*
 * Kills the owning lifter on any collision except with objects tagged Ground or with a SheepHappy
 * whose IsDangerous(true) is false.
 */
using UnityEngine;

public class PowerLifterCollision : ComponentBase
{
    PowerLifter m_powerLifter;

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            m_powerLifter = playObject as PowerLifter;
        }
    }

    void OnCollisionEnter(Collision other)
    {
        GameObject gameObject = other.gameObject;

        if (gameObject.CompareTag("Ground"))
		{
		}
		else if (gameObject.CompareTag( "SheepHappy") && !gameObject.GetComponent<SheepHappy>().IsDangerous(true))
		{
		}
		else
		{
			m_powerLifter.Die();
		}
    }
}
