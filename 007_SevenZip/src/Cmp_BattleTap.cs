/*
 * Draws a lightning bolt from the top centre of the UI camera view to each sheep tap or miss
 * point. The animation steps the material's texture offset through the quarters of a 2x2 atlas.
 * First initialization clones the prefab, its mesh and its material, then makes two more copies of
 * that clone for side bolts, used while the lighting radius property is positive.
 * BattleGermesEvent places and aims the bolts and starts the animation, Update advances it, and
 * LightningStop hides the bolts and parents them back under this object. The bolt start point is
 * also exposed through a static property.
 */
using UnityEngine;


public class Cmp_BattleTap : ComponentBase, IBattleGermesListener {
	
	[SerializeField]
	private GameObject lightningEffect;
	
	private GameObject[] lightningEffectsRaidus;
	
	private Material lightningMaterial;
	private Mesh lightningMesh;
	
	private Camera cm;
	private Transform cmTransform;
	
	private Vector3 lightningStart;
	
	private Cmp_BattleGermesGame.BattleEvent curEvent;
	
	[SerializeField]
	private float animSpeed;
	[SerializeField]
	private Color32 vertColor;
	
	/// <summary>
	/// Lower-left corners of the four atlas quarters in UV space: bottom-left, top-left, top-right,
	/// bottom-right.
	/// </summary>
	private readonly Vector2[] lightTexOffset = new Vector2[] {
        new Vector2(0, 0),
        new Vector2(0, 0.5f),
        new Vector2(0.5f, 0.5f),
        new Vector2(0.5f, 0)};


    /// <summary>
    /// Eight animation frames: x indexes lightTexOffset, and a y of -1 shows that quarter flipped
    /// vertically.
    /// </summary>
    private readonly Vector2[] lightTexOffsetSequance = new Vector2[] {
        new Vector2(0, 1),
        new Vector2(1, 1),
        new Vector2(2, 1),
        new Vector2(3, 1),
        new Vector2(1, -1),
        new Vector2(0, -1),
        new Vector2(2, -1),
        new Vector2(3, -1)};
	
	private float elapsedTime;
	
	private Vector3 prevTapPose;

    private int[] nextFrameAvailableIndex = null;

	/// <summary>
	/// -1 means no frame yet; it is incremented before use, so the first frame is index 0.
	/// </summary>
	private int lightCurrentTexOffsetIndex = -1;
    private int lightFrameCounter = 0;
	
	private bool isPlaying;
	
	private static Vector3 lightningStartPosition;
	
	public static Vector3 LightningStartPosition { get { return lightningStartPosition; } }
	
	public override void Initialize(bool firstInit) {
		
		if (firstInit) {
			this.GetComponent<Cmp_BattleGermesGame>().AddListener(this);
			
			cm = UIComponentCamera.GetInstance().camera;
			cmTransform = cm.transform;
			
			// Viewport (0.5, 1) is the top centre of the UI camera, 27.5 units in front of it.
			lightningStart = cm.ViewportToWorldPoint(new Vector3(0.5f, 1.0f, 27.5f));
			lightningStartPosition = lightningStart;
			
			GameObject origLightning = lightningEffect;
			// The mesh and material are cloned too, so changes to UVs, colours and texture offset
			// stay on this instance and not on the shared assets.
			lightningEffect = GameObject.Instantiate(lightningEffect) as GameObject;
			
			MeshFilter mf = lightningEffect.GetComponent<MeshFilter>();
			
			lightningMesh = GameObject.Instantiate(mf.sharedMesh) as Mesh;
			mf.sharedMesh = lightningMesh;
			
			Vector2[] uv    = lightningMesh.uv;
			Color32[] color = new Color32[uv.Length];
			
			for (int i = 0, e = uv.Length; i < e; i++) {
				// Halving the UVs makes the quad cover one atlas quarter; the material offset then
				// picks which quarter.
				uv[i] *= 0.5f;
				
				color[i] = vertColor;
			}
			
			lightningMesh.uv = uv;
			lightningMesh.colors32 = color;
			
			Renderer r = lightningEffect.GetComponent<Renderer>();
			
			lightningMaterial = GameObject.Instantiate(r.material) as Material;
			r.material = lightningMaterial;
			
			lightningEffect.transform.position = lightningStart;
			
			lightningEffectsRaidus = new GameObject[2];
            for (int i = 0; i < lightningEffectsRaidus.Length; i++)
            {
				// The copies are taken from the configured clone, so they reference the same mesh
				// and material, and the texture animation shows on all three bolts.
				GameObject go = GameObject.Instantiate(lightningEffect) as GameObject; 
				
				lightningEffectsRaidus[i] = go;
			}

            nextFrameAvailableIndex = new int[lightTexOffset.Length - 1];
		}
	}
	
	private void Update() {
		switch (curEvent) {
			case Cmp_BattleGermesGame.BattleEvent.SheepTap:
			case Cmp_BattleGermesGame.BattleEvent.SheepMiss:
				if (isPlaying) {
					this.UpdateLightningAnim();
				}
				break;
			default:
				break;
		}
	}
	
	public void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data) {
		switch (battleEvent) {
			case Cmp_BattleGermesGame.BattleEvent.SheepTap:
			case Cmp_BattleGermesGame.BattleEvent.SheepMiss:
				
				// The event data is a viewport point, converted with the UI camera.
				Vector3 wp = (Vector3)data;
			
				Vector3 tapPose = cm.ViewportToWorldPoint(wp);
				
				Transform tr = lightningEffect.transform;
				
				// The bolt is detached from this object before it is placed, so its local position
				// is in world space.
				tr.parent = null;
				tr.localPosition = lightningStart;
				lightningEffect.SetActiveRecursively(true);

                if (PropertiesResolverHermes.ValueLightingRadius > 0)
                {
					foreach (GameObject go in lightningEffectsRaidus)
                    {
						tr = go.transform;	
						
						tr.parent = null;
						tr.localPosition = lightningStart;
						go.SetActiveRecursively(true);
					}
				}
				
				this.LightningTo(tapPose);
				
				// A negative timer makes the next call advance to the first frame at once, without
				// waiting animSpeed.
				elapsedTime = -1.0f;
				this.UpdateLightningAnim();
				
				prevTapPose = tapPose;
				
				curEvent = battleEvent;
				break;
			// SheepTapEnd leaves curEvent unchanged, so a running bolt finishes its animation.
			case Cmp_BattleGermesGame.BattleEvent.SheepTapEnd:
				break;
			case Cmp_BattleGermesGame.BattleEvent.Final:
			case Cmp_BattleGermesGame.BattleEvent.Over:
			case Cmp_BattleGermesGame.BattleEvent.NONE:
				this.LightningStop();
				curEvent = battleEvent;
				break;
		}
	}
	
	private void UpdateLightningAnim() {
		// Counts down and steps one frame every animSpeed seconds; steps 1..8 show frames 0..7,
		// and the ninth step stops the bolt.
		elapsedTime -= Time.deltaTime;
		
		if (elapsedTime < 0) {
			
			elapsedTime = animSpeed;
			
			lightFrameCounter++;

            if (lightFrameCounter > lightTexOffsetSequance.Length)
            {
                lightCurrentTexOffsetIndex = -1;
				this.LightningStop();
			} else {
                lightCurrentTexOffsetIndex++;
                
                Vector2 temp = lightTexOffsetSequance[lightCurrentTexOffsetIndex];
				
				float offsetY = 0;
				
				// A flipped frame uses a texture scale of -1 on y, and the extra 0.5 keeps it in
				// the same quarter; e.g. (1,-1) gives offset (0,1), mapping v 0..0.5 to 1..0.5,
				// the top-left quarter upside down.
				if (temp.y < 0) {
					offsetY = 0.5f;	
				}

                lightningMaterial.mainTextureOffset = lightTexOffset[((int)temp.x)] + new Vector2(0, offsetY);
				lightningMaterial.mainTextureScale = new Vector2(1, temp.y);
			}
		}
	}

    private void CalcNextRandomFrameIndex()
    {
        int newIndex = 0;

        for (int i = 0, cnt = lightTexOffsetSequance.Length; i < cnt; i++)
        {
            if (lightCurrentTexOffsetIndex == i)
            {
                continue;
            }

            nextFrameAvailableIndex[newIndex] = i;
            newIndex++;
        }

        lightCurrentTexOffsetIndex = nextFrameAvailableIndex[Random.Range(0, nextFrameAvailableIndex.Length)];
    }
	
	/// <summary>
	/// Bolts parented back under this object are hidden; the side bolts are only touched while the
	/// radius property is positive.
	/// </summary>
	private void LightningStop() {
		isPlaying = false;
		
		lightningEffect.transform.parent = transform;
		lightningEffect.SetActiveRecursively(false);
		
		if (PropertiesResolverHermes.ValueLightingRadius > 0) {
			foreach (GameObject go in lightningEffectsRaidus) {
				go.transform.parent = transform;
				go.SetActiveRecursively(false);
			}
		}
	}
	
	/// <summary>
	/// Aims the bolt in the XY plane: LookRotation points its local z along the direction, and x
	/// and z are scaled to half the length; e.g. a direction of (3,4) gives a scale of about 2.5.
	/// </summary>
	private void LightningTo(Vector3 ligtningEnd) {
		lightCurrentTexOffsetIndex = -1;
		
		isPlaying = true;
		lightFrameCounter = 0;

        Vector3 dir = ligtningEnd - lightningStart;
        dir.z = 0;
        Quaternion rot = Quaternion.LookRotation(dir, Vector3.forward);
		float scale = MathUtil.magnitudeFast(dir) * 0.5f;
		
		Transform tr = lightningEffect.transform;
		tr.localRotation = rot;
		tr.localScale = new Vector3(scale, 1, scale);
		
		if (PropertiesResolverHermes.ValueLightingRadius > 0) {
			this.LightningToRadius(ligtningEnd);
		}
	}
	
	/// <summary>
	/// The two side bolts end one radius above and one radius left of the tap point; radius is the
	/// current henchman's Radius times the lighting radius property.
	/// </summary>
	private void LightningToRadius(Vector3 ligtningEnd) {
		Vector3 middle = ligtningEnd;
		float radius = GetComponent<Cmp_BattleGermesGame>().CurrentHenchman.Radius * PropertiesResolverHermes.ValueLightingRadius;
		
		for (int i = 0; i < lightningEffectsRaidus.Length; i++)
        {
            ligtningEnd = middle + (i == 0 ? new Vector3(0, radius, 0) : new Vector3(-radius, 0, 0));
			
            Vector3 dir = ligtningEnd - lightningStart;
            dir.z = 0;
            Quaternion rot = Quaternion.LookRotation(dir, Vector3.forward);
			
			float scale = MathUtil.magnitudeFast(dir) * 0.5f;
			
			Transform tr = lightningEffectsRaidus[i].transform;
			tr.localRotation = rot;
			tr.localScale = new Vector3(scale, 1, scale);
			
		}
	}
	
	/// <summary>
	/// The cloned mesh and material are separate objects, so they are destroyed here along with
	/// this component.
	/// </summary>
	private void OnDestroy() {
		Object.Destroy(lightningMaterial);
		Object.Destroy(lightningMesh);
	}
	
	private void UpdateTapPosition() {
        Vector3 screenPos = Vector3.zero;

        if (Input.touches.Length == 1)
        {
			var touch = Input.touches[0];
			switch (touch.phase)
            {
                case TouchPhase.Moved:
					screenPos = touch.position;
					break;
			}
		}
		
		if (Input.GetMouseButton(0))
        {
			screenPos = Input.mousePosition;
		}
		
		Vector3 worldPos = cm.ScreenToWorldPoint(screenPos);
        worldPos.z = 0;
		
		if (worldPos.x != prevTapPose.x || worldPos.z != prevTapPose.z) { 
			this.LightningTo(worldPos);
		}
		
		prevTapPose = worldPos;
	}
}
