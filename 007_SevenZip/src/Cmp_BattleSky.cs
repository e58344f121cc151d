/*
 * Draws a pooled cloud layer that runs only while the background is the stadium. First
 * initialization uses the child objects as cloud templates and fills a queue with inactive copies.
 * Each LateUpdate moves every active cloud left, with parallax against the camera's x movement,
 * and returns clouds that pass far beyond the left edge to the queue. It then refills from beyond
 * the right edge through CreateClouds. The AttakStart event sets the drift speed, and Deactivate
 * returns all active clouds. cloudList and cloudBuffer swap roles every frame, so surviving clouds
 * are collected without a new list.
 */
using System.Collections.Generic;

using UnityEngine;


public class Cmp_BattleSky : ComponentBase, IBattleGermesListener {
	
	private const float CLOUD_DEF_SCALE = 0.02f;
	
	[SerializeField]
	private float cloudSpeedMin = 1.0f;
	[SerializeField]
	private float cloudSpeedMax = 10.0f;
	
	[SerializeField]
	private int cloudDensityMin;
	[SerializeField]
	private int cloudDensityMax;
	
	[SerializeField]
	private float cloudScaleMin;
	[SerializeField]
	private float cloudScaleMax;
	[SerializeField]
	private float scaleMultiplier = 1.0f;
	
	[SerializeField]
	private float cloudFrontChance;
	[SerializeField]
	private float cloudFrontLowLevel;
	
	private GameObject[] cloudPrefabs;
	private Transform cloudContainer;
	
	/// <summary>
	/// Pool of inactive cloud transforms; GetFromStorage falls back to BuildCloud when it is empty.
	/// </summary>
	private Queue<Transform> cloudStorage;
	
	/// <summary>
	/// Scratch list that LateUpdate fills with the clouds still on screen before it swaps it with
	/// cloudList.
	/// </summary>
	private List<Transform> cloudBuffer;
	private List<Transform> cloudList;
	
	private Camera cm;
	private Transform cmTransform;
	
	private Vector3 cmPrevPos;
	
	private float cloudSpeed;
	
	public override void Initialize(bool firstInit) {
		
		if (firstInit) {
			playObject.GetComponent<Cmp_BattleGermesGame>().AddListener(this);
			
			cloudList = new List<Transform>();
			cloudBuffer = new List<Transform>();
			
			cloudStorage = new Queue<Transform>();
			
			Transform tr = this.transform;
			
			cloudPrefabs = new GameObject[tr.childCount];
			
			for (int i = 0, e = cloudPrefabs.Length; i < e; i++) {
				cloudPrefabs[i] = tr.GetChild(i).gameObject;
			}
			
			cloudContainer = (new GameObject(typeof(Cmp_BattleBackground).ToString())).transform;
			
			// Raising the maximum to at least the template count lets the loop below give each
			// template one pooled copy.
			cloudDensityMax = MathUtil.Max(cloudPrefabs.Length, cloudDensityMax);
			
			int i1 = 0, i2 = cloudDensityMax, len = cloudPrefabs.Length;
			// The first len copies take each template in order, and the rest pick templates at
			// random; e.g. 3 templates and a max of 5 give copies of 0, 1, 2 plus two random ones.
			for (; i1 < i2; i1++) {
				
				int rnd = i1;

				if (i1 >= len) {
					rnd = Random.Range(0, len);
				}

				GameObject go = GameObject.Instantiate(cloudPrefabs[rnd].gameObject) as GameObject;

				go.active = false;
				
				cloudStorage.Enqueue(go.transform);
			}
		}
		
		// After resume from Pause all clouds become active, hide them
		for (int i = 0, e = cloudPrefabs.Length; i < e; i++) {
			cloudPrefabs[i].active = false;
		}
		
		// The container is detached and put back at the origin, undoing the parenting done by
		// Deactivate.
		cloudContainer.parent = null;
		cloudContainer.position = Vector3.zero;
		
		cm = Camera.mainCamera;
		cmTransform = cm.transform;
		
		cmPrevPos = cmTransform.position;
		
		// Camera fields are already set at this point, so LateUpdate and CreateClouds can run once
		// the background becomes the stadium.
		if (BackgroundController.Instance.CurrentBG != BackgroundType.STADION) {
			this.Deactivate();
			return;
		}
		
		this.ComputeCloudSpeed(1.0f);
		
		// Only a re-initialization fills the sky at once; isFirstTime true puts every new cloud in
		// the back layer.
		if (!firstInit) {
			this.CreateClouds(int.MaxValue, true);
		}
	}
	
	private void LateUpdate() {
		if (BackgroundController.Instance.CurrentBG != BackgroundType.STADION) {
			return;
		}
		
		Vector3 curCmPos = cmTransform.position;
		
		// Positive when the camera moved left since the last frame.
		float deltaCmX = cmPrevPos.x - curCmPos.x;
		cmPrevPos = curCmPos;
		
		// The visible half width is orthographicSize * aspect; the 2.5 factor keeps clouds alive
		// well past the left edge, e.g. size 5 and aspect 1.5 give 18.75 against a visible 7.5.
		float halfHorzSize = cm.orthographicSize * 2.5f * cm.aspect;
		
		float minX   = curCmPos.x - halfHorzSize;
		float middle = StadionBackground.Z;
		
		for (int i1 = 0, i2 = cloudList.Count; i1 < i2; i1++) {
			
			Transform cloud = cloudList[i1];
			Vector3 cloudPos = cloud.position;
			
			// Compute z-speed (not normalized) for simulation of paralax effect
			float speedZ = 0.0f;
			
			// Back clouds (z above the stadium plane) follow camera motion by 0.95 per unit of
			// depth; CreateClouds places them 0.5..1.0 behind, giving 0.475..0.95. Front clouds
			// get -(1 - distance to camera), e.g. 0.6 in front of the camera gives -0.4, so they
			// move against the camera.
			if (cloudPos.z > middle) {
				speedZ = (cloudPos.z - middle) * 0.95f;
			} else {
				speedZ = -(1.0f - (cloudPos.z - curCmPos.z));
			}
			
			cloudPos.x = cloudPos.x - (deltaCmX * speedZ) - (cloudSpeed * Time.deltaTime);
			
			cloudPos.x -= cloudSpeed * Time.deltaTime;
			
			cloud.position = cloudPos;
			
			// Clouds past minX go back to the pool and are hidden; the others survive into the
			// next frame's list.
			if (cloudPos.x < minX) {
				this.AddToStorage(cloud);
			} else {
				cloudBuffer.Add(cloud);
			}
		}
		
		List<Transform> temp = cloudList;
		
		cloudList = cloudBuffer;
		cloudBuffer = temp;
		
		// After the swap, cloudBuffer holds the old list, so differing counts mean at least one
		// cloud was pooled this frame; refills happen only then.
		if (cloudBuffer.Count != cloudList.Count) {
			this.CreateClouds(int.MaxValue, false);
		}
		cloudBuffer.Clear();
	}
	
	/// <summary>
	/// The container moves back under this object, and every active cloud is hidden and queued.
	/// </summary>
	public override void Deactivate() {
		cloudContainer.parent = this.transform;
		
		for (int i1 = 0, i2 = cloudList.Count; i1 < i2; i1++) {
			this.AddToStorage(cloudList[i1]);
		}
		cloudList.Clear();
	}
	
	public void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data) {		
		if (BackgroundController.Instance.CurrentBG != BackgroundType.STADION) {
			return;
		}
		
		switch (battleEvent) {
			case Cmp_BattleGermesGame.BattleEvent.AttakStart:
				// The event data must be a boxed float, or the cast throws.
				this.ComputeCloudSpeed((float)data);
				break;
		}		
	}
	
	private void ComputeCloudSpeed(float t) {
		cloudSpeed = MathUtil.Lerp(cloudSpeedMax, cloudSpeedMin, t);
	}
	
	/// <summary>
	/// Spawns clouds one camera view width right of the camera centre, so they start off screen on
	/// the right.
	/// </summary>
	private void CreateClouds(int maxDensity, bool isFirstTime) {
		float vertSize = cm.orthographicSize;
		float horzSize = vertSize * 2.0f * cm.aspect;
		
		Vector3 cmPos = cmTransform.position;
		
		float minX = horzSize + cmPos.x;
		float minY = Cmp_BattleControl.Instance.MaxFlyHeight;
		
		float middle = StadionBackground.Z;
		
		// Random.Range with ints excludes its maximum; e.g. min 3, max 6 and 2 active clouds give
		// a target of 3..5, so 1..3 new clouds. A target at or below the active count spawns none.
		int cnt = MathUtil.Min(maxDensity, Random.Range(cloudDensityMin, cloudDensityMax)) - cloudList.Count;
		
		for (int i = 0; i < cnt; i++) {
			
			Transform cloud = this.GetFromStorage();
			
			float posZ  = 0;
			float posX  = 0;
			
			float posY = minY;
			
			posX = minX + Random.Range(0, horzSize * 0.5f); 
			
			// tempZ in 0.5..1.0 maps scl to 1..0, so clouds with less depth offset are larger;
			// e.g. 0.75 gives 0.5.
			float tempZ = Random.Range(0.5f, 1.0f);
			float scl = (1.0f - tempZ) / 0.5f;
			
			// Back layer: behind the stadium plane, scaled between cloudScaleMin and cloudScaleMax
			// + cloudScaleMin, within one orthographic size of MaxFlyHeight. Front layer: just
			// ahead of the camera, scaled (max + min) * (scl + 1), so larger, and placed
			// 0.75..1.15 sizes below.
			if (isFirstTime || Random.value > cloudFrontChance) {
				posZ  = middle + tempZ;
				scl = cloudScaleMax * scl + cloudScaleMin;
				
				posY += Random.Range(-vertSize, vertSize);
			} else {
				posZ  = cmPos.z + tempZ;
				
				float mm = cloudScaleMax + cloudScaleMin;
				
				scl = mm * scl + mm;
				
				posY += Random.Range(-vertSize * 1.15f, -vertSize * 0.75f);
			}
			
			cloud.localPosition = new Vector3(posX, posY, posZ);
			
			cloud.gameObject.active = true;
			
			cloud.parent = cloudContainer;
			exSprite sprCloud = cloud.GetComponent<exSprite>();
			// The negative x scale mirrors the sprite horizontally.
			sprCloud.scale = new Vector2(-CLOUD_DEF_SCALE, CLOUD_DEF_SCALE) * scl * scaleMultiplier;
			
			cloudList.Add(cloud);
		}
	}

	private void AddToStorage(Transform cloud) {
		cloud.gameObject.active = false;
		cloudStorage.Enqueue(cloud);
	}
	
	/// <summary>
	/// An empty pool creates a new copy rather than capping the number of clouds.
	/// </summary>
	private Transform GetFromStorage() {
		if (cloudStorage.Count == 0) {
			return BuildCloud();
		}
		
		return cloudStorage.Dequeue();
	}
	
	private Transform BuildCloud() {
		GameObject go = GameObject.Instantiate(cloudPrefabs[Random.Range(0, cloudPrefabs.Length)].gameObject) as GameObject;
		
		Transform cloud = go.transform;
		
		cloud.parent = cloudContainer;
		
		return cloud;
	}
}
