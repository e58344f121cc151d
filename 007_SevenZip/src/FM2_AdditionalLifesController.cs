/*
 * Shows the player's additional lives as a row of mesh icons and animates bonus-life icons flying
 * into their slot. The single instance registers with MainThread in Awake and stays disabled until
 * LevelStart, which reads the upgrade's lives cap, reloads the stored count and repaints the
 * icons. LevelEnd zeroes the cap and hides every slot. AddBonusLife queues a BonusLifeAnim toward
 * the slot of the current count. Update steps those animations, and once StartIconsDone is set and
 * the queue is empty it repaints from FM2_BonusLife.AdditionalLifes.
 */
using UnityEngine;
using System.Collections.Generic;

public class FM2_AdditionalLifesController : MonoBehaviour, IMainThread
{
	#region PUBLIC
	public static FM2_AdditionalLifesController Instance
	{
		get { return instance; }
	}
	
	public void AddBonusLife(Vector3 startPos, FM2_Icon iconPrefab, bool normalScale = false, float speed = 0)
	{
		// The target is the last filled slot: with AdditionalLifes = 3 the icon flies to
		// sprites[2]. A count of zero, or one larger than the slot count, is logged and ignored.
		int index = FM2_BonusLife.AdditionalLifes - 1;
		if (index < 0 || index >= sprites.Length)
		{
			Debug.LogWarning("[Bug #1329] i = " + index + "; AdditionalLifes = " + FM2_BonusLife.AdditionalLifes);
			return;
		}
		
   		Vector3 p = sprites[index].transform.position;
		// The w component carries the icon's final uniform scale into BonusLifeAnim.
		Vector4 endPos = new Vector4(p.x, p.y, p.z, 0.275f);
		bonusLifesAnims.Add (new BonusLifeAnim(iconPrefab, startPos, endPos, sprites[index], enabledMesh, lifesAnimCurve, normalScale, speed));
	}
	
	public bool StartIconsDone { get; set; }
	
	public void InitIcons(int MarketAdditionalLifes, bool forceUpdate = false)
	{
		int lifes = MarketAdditionalLifes;
		
		// Repaints only when the count changed, so the destruction effect is not respawned every
		// frame; forceUpdate bypasses the check.
		if (this.lifes != lifes || forceUpdate)
		{
			this.lifes = lifes;
			
			// Slots below maxLifes are shown, and the first lifes of them use enabledMesh while
			// the rest use disabledMesh; slots at or past maxLifes are hidden.
			for (int i = 0; i < sprites.Length; i++)
				if (i < maxLifes)
				{
					if (i < this.lifes)
						sprites[i].sharedMesh = enabledMesh;
					else
					{
						// A slot switching from enabled to disabled spawns heartDestruction at its
						// position, so a lost life visibly breaks.
						if (sprites[i].sharedMesh == enabledMesh)
							Instantiate(heartDestruction, sprites[i].transform.position, Quaternion.identity);

						sprites[i].sharedMesh = disabledMesh;
					}

					spritesRnd[i].enabled = true;
				}
				else
				{
					spritesRnd[i].enabled = false;
				}
		}
	}
	
	public void InitOnLevelStart()
	{
		maxLifes = FM2_PowerUpBase.GetPowerUp<FM2_BonusLife>().GetCurrentUpgrade<FM2_BonusLifeUpgrade>().MaxLifes;
		// -1 makes the following InitIcons repaint even if the loaded count equals the previous
		// one.
		lifes    = -1;
		
		FM2_BonusLife.LoadAdditionalLifes();
		InitIcons(FM2_BonusLife.AdditionalLifes);
	}
	
	public void LevelStart()
	{
		InitOnLevelStart();
		
		enabled = true;
		StartIconsDone = false;
	}
	
	public void LevelEnd()
	{
		// With the cap at zero, the forced repaint hides every slot renderer.
		maxLifes = 0;
		
		InitIcons(lifes, true);
		enabled = false;
	}

	public void PlayerDeath() {}
	public void PlayerFinish(){}
	public void PlayerDeathStart(){}
	#endregion
	
	#region PRIVATE
	/// <summary>
	/// Moves one spawned icon from its start to a slot while scaling it along lifesAnimCurve, then
	/// gives the slot targetMesh and destroys the icon.
	/// </summary>
	class BonusLifeAnim
	{
		FM2_Icon icon;
		Transform		 transform;
		Vector3 		posA, posB;
		Vector3 		scaleA, scaleB;
		float 		weight;

		MeshFilter 		target;
		Mesh 			targetMesh;
		AnimationCurve 	lifesAnimCurve;
		
		float 			speed = 1;
		
		public BonusLifeAnim(FM2_Icon iconPrefab, Vector3 startPos, Vector4 endPos, MeshFilter target, Mesh targetMesh, AnimationCurve lifesAnimCurve, bool normalScale = false, float speed = 0)
		{
			// Shifts the icon 0.01 along negative z and gives the target the same z, so the flight
			// stays in one depth plane.
			startPos += new Vector3(0, 0, -0.01f);
			endPos.z  = startPos.z;
						
			icon     = (FM2_Icon)Instantiate(iconPrefab, startPos, Quaternion.identity);
			transform = icon.transform;
			this.target = target;
			this.targetMesh = targetMesh;
			this.lifesAnimCurve = lifesAnimCurve;
			
			icon.gameObject.layer = LayerMask.NameToLayer("UI_Components");
			
			posA	= startPos;
			posB 		= (Vector3)endPos;
			// Starts at full or half size and ends at endPos.w, which AddBonusLife sets to 0.275.
			scaleA = normalScale ?  Vector3.one : new Vector3(0.5f, 0.5f, 1);
			scaleB = new Vector3(endPos.w, endPos.w, 1);
			
			// A speed of zero picks a random speed between 1 and 2, so the flight lasts between
			// 0.5 and 1 second of smoothed time.
			this.speed = speed == 0 ? UnityEngine.Random.value + 1 : speed;
		}
		
		public bool Update()
		{
			// Returns true on the frame after weight reaches 1, swapping in the slot mesh only
			// then.
			if (weight >= 1.0f)
			{
				Destroy(icon.gameObject);
				target.sharedMesh = targetMesh;
				return true;
			}
			
			weight += Time.smoothDeltaTime * speed;
			float value	= lifesAnimCurve.Evaluate(weight);
			
			transform.position	 = MathUtil.Lerp(posA, posB, value);
			transform.localScale = MathUtil.Lerp(scaleA, scaleB, value);
			
			return false;
		}
	}
	
	// Static data
	[SerializeField] MeshFilter[] sprites 		= null;
	[SerializeField] Renderer[] spritesRnd		= null;
	[SerializeField] Mesh enabledMesh			= null;
	[SerializeField] Mesh disabledMesh			= null;
	[SerializeField]	AnimationCurve lifesAnimCurve = null;
	
	int maxLifes				= 0;
	
	// Inspector data
	[SerializeField] Transform heartDestruction	= null;
	
	// Runtime data
	int lifes									= -1;

	List<BonusLifeAnim> bonusLifesAnims = new List<BonusLifeAnim>();

	static FM2_AdditionalLifesController instance = null;

	void Awake()
	{
		// The component starts disabled here, and LevelStart enables Update.
		instance = this;
		
		MainThread.GetInstance().AddListener(this);
		
		enabled = false;
	}

	void Update()
	{
		// Repainting waits until every flight has finished, so a slot does not switch meshes
		// before its icon arrives.
		if (StartIconsDone && bonusLifesAnims.Count == 0)
			InitIcons(FM2_BonusLife.AdditionalLifes);
		else
			for (int i = bonusLifesAnims.Count - 1; i >= 0; i--)
				if (bonusLifesAnims[i].Update())
					bonusLifesAnims.RemoveAt(i);
	}
	#endregion
}
