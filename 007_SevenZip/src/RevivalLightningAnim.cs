/*
 * Shows a lightning bolt between two points for about 0.3 seconds, then hides it and returns the
 * object to the pool. StartLighting records the end points, shows the sprite and plays the sound.
 * Update then places and rotates the bolt each frame until the time runs out.
 */
using UnityEngine;

public class RevivalLightningAnim : PlayObject
{
    private const string LIGHTNING = "Hermes/Lightning";
	
	[SerializeField]
	private Transform lightingTransform;
	
	/// <summary>
	/// Off-screen spot where the bolt is parked while hidden.
	/// </summary>
	private static Vector3 outsidePosition = new Vector3(-100, 0, 0);
	
	private bool show;
	private int lightningSoundIndex;
    private float lightTick = 0;
    private int flashCount = 0;

    private Vector3 bonusPos;
    private Vector3 playerPos;
	private Vector3 hitPos;
    private Vector3 diff = new Vector3(0f, 0f, 0f);
    private Vector3 middle;
    private Vector3 start;
    private Vector3 finish;
	
	public override string GetKeyName()
	{
		return "revivalLightning";
	}
	
	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
            lightingTransform.renderer.enabled = false;
			lightingTransform.position = RevivalLightningAnim.outsidePosition;
			lightingTransform.localScale = new Vector3(2, 2, 2);
			lightningSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(RevivalLightningAnim.LIGHTNING);
		}
	}
	
	public void StartLighting(Vector3 start, Vector3 finish)
	{
		lightTick = 0;
		flashCount = 1;
		start.z += 5;
		finish.z += 5;
        this.start = start;
        this.finish = finish;
		this.lightingTransform.renderer.enabled = true;
		this.show = true;
		// When the first lightning source is still playing, the second one is used, so two strikes
		// close together can both be heard.
		if (HermesSourcesStorage.Instance.Lightning.isPlaying)
		{
			SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Lightning_2
				, lightningSoundIndex, QueueType.NotEnqueueForce);
		}
		else
		{
			SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Lightning
				, lightningSoundIndex, QueueType.NotEnqueueForce);
		}
	}
	
	private void Update()
	{
		if (this.lightingTransform == null && !show)
		{
			return;
		}
		this.lightTick += Time.deltaTime;
		if (this.lightTick < 0.3f)
		{
            bonusPos = this.start;
            bonusPos.z = 0f;
            playerPos = this.finish;
            playerPos.x += UnityEngine.Random.Range(-0.5f, 0.5f);
            // flashCount is 1 after StartLighting, so the jittered hit point is chosen on the
            // first frame only and the bolt then stays in place.
            if (this.flashCount > 0)
            {
                hitPos = playerPos;
                --this.flashCount;
            }
            diff = hitPos - bonusPos;
            // The sprite is centred 70 percent of the way from start to hit point; with a start at
            // x 0 and a hit at x 10, it sits at x 7.
            middle = bonusPos + diff * 0.7f;
            // Atan2 gives the bolt's direction in degrees, and the added 180 turns the sprite to
            // point back along it.
            this.lightingTransform.rotation = Quaternion2DHelper.RotationWithDegrees(Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg + 180f);
            this.lightingTransform.position = middle;
            this.lightingTransform.renderer.enabled = true;
        }
        else
        {
            show = false;
            this.lightingTransform.renderer.enabled = false;
			this.lightingTransform.position = RevivalLightningAnim.outsidePosition;
            PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
        }
    }
}
