/*
 * Makes a dropped bag dangerous to what it hits. The component is off until the bag's Drop
 * listener call and goes off again on DisableDrop. While on, Update sphere-casts every other frame
 * and kills or hits obstacles in the bag's path. OnCollisionEnter bursts the bag on contact with
 * player, bull, flying-sheep and similar layers.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerLifterBagCollision : ComponentBase, IPowerLifterBag
{
    int layerMask;
    Transform selfTransform;
	PowerLifterBag bag;
	float radius = 1.3f;

	bool NeedSphereCast = true;

	/// <summary>
	/// Static and filled once, so all bags share one layer list.
	/// </summary>
	static List<int> collisionLayers = new List<int>(7);
	static bool needBuildCollisionLayers = true;

	static void BuildCollisionLayers()
	{
		if (!needBuildCollisionLayers) { return; }

		needBuildCollisionLayers = false;

		collisionLayers.Add(LayerMask.NameToLayer("_persey/Player"));
		collisionLayers.Add(LayerMask.NameToLayer("_persey/PlayerBullRider"));
		collisionLayers.Add(LayerMask.NameToLayer("_other/SheepFly"));
		collisionLayers.Add(LayerMask.NameToLayer("Shadow"));

		collisionLayers.Add(LayerMask.NameToLayer("_other/Bull"));
		collisionLayers.Add(LayerMask.NameToLayer("_obstacles/Giant"));
		collisionLayers.Add(LayerMask.NameToLayer("Ignore Raycast"));
	}

	public override void Initialize( bool firstInit )
	{
		if (firstInit)
		{
			// Mask of the obstacle layers the sphere cast can hit.
			layerMask = (1 << LayerMask.NameToLayer( "_obstacles/Barrier" )) |
						(1 << LayerMask.NameToLayer( "_obstacles/BullMan" )) |
						(1 << LayerMask.NameToLayer( "_obstacles/PowerLifter" )) |
						(1 << LayerMask.NameToLayer( "_obstacles/Ropers" )) |
						(1 << LayerMask.NameToLayer( "_obstacles/Runner" )) |
						(1 << LayerMask.NameToLayer( "_obstacles/Sheep" ));

			selfTransform = transform;

			bag = playObject as PowerLifterBag;
			bag.AddListeneer( this );

			BuildCollisionLayers();
		}

		// Each life starts with a cast on the first enabled frame and with the component off until
		// Drop.
		NeedSphereCast = true;
		enabled = false;
	}

	void OnCollisionEnter( Collision collision )
	{
		if (collisionLayers.Contains( collision.collider.gameObject.layer ))
		{
            #region SheepHappy implementation
            GameObject other = collision.gameObject;

            // A SheepHappy that reports itself harmless does not burst the bag.
            if (other.CompareTag("SheepHappy") && !other.GetComponent<SheepHappy>().IsDangerous(true))
            {
                return;
            }
            #endregion
            bag.Bum();
        }
    }

	void Update()
	{
		if (NeedSphereCast)
		{
			// Radius 1.3, cast one unit along the bag's forward axis.
			RaycastHit[] rch = Physics.SphereCastAll( selfTransform.position, radius, selfTransform.forward, 1.0f, layerMask );
			foreach (RaycastHit hit in rch)
			{
				#region Retarded verson
				PlayObject po = hit.transform.GetComponent<PlayObject>();
				// Ropers are hit with this bag as the source; every other hit object is killed
				// outright.
				if (po is Ropers)
				{
                    (po as Ropers).Hit(playObject);
				}
				else
				{
					po.KillPlayObject();
				}

				#endregion
			}
		}
		// Alternates so casts happen on every second Update.
		NeedSphereCast = !NeedSphereCast;
	}

	#region IPowerLifterBag implementation
	public void Explode() { }

	public void Bang()
	{
	}

	public void DisableDrop()
	{
		enabled = false;
	}

	public void Drop()
	{
		enabled = true;
	}
	#endregion
}
