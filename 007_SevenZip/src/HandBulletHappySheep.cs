/*
 * Hand bullet that launches a happy sheep. Fire creates a SheepHappy at the bullet's position with
 * z replaced, marks it dangerous and gives it the launch velocity. It then plays a launch sound
 * and a hero line. Activate and Deactivate toggle the whole object; Collect and Remove do nothing.
 */
using UnityEngine;
 
public class HandBulletHappySheep : HandBulletModel
{
	public override void OnAwake() { }


	public override void Activate()
	{
		enabled = true;
		gameObject.SetActiveRecursively(true);
	}
	
	public override void Deactivate()
	{
		gameObject.SetActiveRecursively(false);
		enabled = false;
	}


	public override void Collect(int count) {}
	public override void Remove() {}


	public override void Fire(Vector3 velocity, float zCorrection)
	{
		Vector3 pos = selfTransform.position;
		pos.z = zCorrection;

		SheepHappy sheep = PlayObjectStorage.GetInstance().
				CreatePlayObjectByName("_obstacles/SheepHappy",
									   pos,
									   Quaternion.identity,
									   null,
									   false) as SheepHappy;


		// If storage returns nothing or another type, the cast yields null and no sound plays.
		if (sheep)
		{
            sheep.AddDangerous(1);
			sheep.rigidbody.velocity = velocity;
            sheep.Fire();

            // An AudioSource is added on the first fire and reused afterwards.
            AudioSource audio = gameObject.GetComponent<AudioSource>();
            if (audio == null)
            {
                audio = gameObject.AddComponent<AudioSource>();
            }
            audio.volume = 1;
            SoundsPlayer.Instance.PlayFolder(audio, "Objects/Sheep/Fly/Start", QueueType.NotEnqueueForce);

            SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, "Hero/JumpOn/Happy", QueueType.NotEnqueue);
		}
	}
}
