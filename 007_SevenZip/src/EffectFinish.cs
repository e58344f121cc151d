/*
 * Plays a timed series of confetti particle bursts around the UI camera's view when the player
 * finishes. PlayerFinish calls Fire, which resets the shared static counters and plays the
 * confetti sound. Update then emits one burst each burstInterval seconds until burstCount bursts
 * have fired. LevelStart stops the series and clears the particles.
 */
using UnityEngine;

public class EffectFinish : MonoBehaviour, IMainThread 
{
	private const string CONFETI = "Confeti";

	#region Member
	[SerializeField] private ParticleSystem finishEffect;
	[SerializeField] private int burstCount;
	[SerializeField] private float burstInterval;
	private float burstTimeElapsed = 0;
	#endregion Member


	private void Start()
	{
        MainThread.GetInstance().AddListener(this);
	}

    #region Execute
    // Update is called once per frame
    void Update() 
	{
		if (isStarted == false)
			return;

		burstTimeElapsed += Time.deltaTime;
		if (burstTimeElapsed < burstInterval)
			return;

		burstTimeElapsed = 0;

		Camera camera = UIComponentCamera.GetInstance().camera;
		// Half the view width and height, scaled by 0.75, so bursts land in the inner three
		// quarters; orthographicSize 5 and aspect 2 give dx 7.5, dy 3.75.
		float dx = camera.orthographicSize * camera.aspect * 0.75f;
		float dy = camera.orthographicSize  * 0.75f;

		ParticleEffectManager.EmitParticle(
			finishEffect, 
			30,
			camera.transform.position + new Vector3(
				Random.Range(-dx, dx),
			    3f + Random.Range(-dy, dy), 
				10f));

		++fired;
		// With burstCount 3, the third burst makes fired 3 and stops the series.
		isStarted = (fired < burstCount);
    }
         #endregion Execute

	#region public Methods
	/// <summary>
	/// Static, so every instance shares one count and Fire needs no instance.
	/// </summary>
	private static int fired = 0;
	private static bool isStarted = false;
	public static void Fire()
	{
        isStarted = true;
		fired = 0;
        SoundsPlayer.Instance.PlayFolder(ObjectsSourcesStorage.Instance.AudioSourceConfeti, CONFETI, QueueType.NotEnqueue);	
	}
	#endregion public Methods

	#region IMainThread Methods
    public void LevelStart()
    {
		isStarted = false;
        ParticleEffectManager.ClearParticle(finishEffect);
    }

    public void LevelEnd()
    {
		
    }

    public void PlayerDeath()
    {
		
    }

    public void PlayerFinish()
    {
		Fire();
    }

    public void PlayerDeathStart(){}
    #endregion IMainThread Methods
}
