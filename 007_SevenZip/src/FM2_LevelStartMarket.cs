/*
 * Shows up to two buyable power-up icons, an extra life and a quick start, on an animated panel
 * when a level begins. It lets the player tap them to buy, and removes them after a timeout.
 * ShowIcons builds the panel and the nested StartIcon objects. The outer Update counts the display
 * time, drives every StartIcon.Update, and tears everything down after the panel's "out"
 * animation. Each StartIcon owns its instantiated icon, cloned meshes and price label, handles
 * touches, buys through its power-up and fades its vertex alpha. Static counters and flags are
 * shared with other code and are reset in LevelStart, ShowIcons and Awake.
 */
using System;
using System.Collections;
using UnityEngine;

public class FM2_LevelStartMarket : MonoBehaviour, IMainThread
{
    /// <summary>
    /// Counts lives handed out from the start icons, free or bought. It is reset to zero in
    /// ShowIcons.
    /// </summary>
    public static int heart_powerup_lives_given;
    /// <summary>
    /// Reset only in LevelStart, so it keeps counting across several ShowIcons calls within one
    /// level. Reaching 3 on a purchase adds achievement progress.
    /// </summary>
    public static int bonusLivesBoughtAtStart;
    /// <summary>
    /// Set in Awake to true when no games_played key exists and no extra lives are stored. It is
    /// cleared the first time the free life is handed out.
    /// </summary>
    public static bool firstRun;
    /// <summary>
    /// Not a MonoBehaviour, so the outer Update has to call its Update each frame, and DestroyIcon
    /// has to free the objects it creates.
    /// </summary>
    private class StartIcon : IAnimEventListener
    {
        public StartIcon(FM2_Icon iconPrefab, Transform parent)
        {
            
            // A negative shakeTime acts as an extra pause. Shake adds frame time to it and only
            // rotates once it passes zero, so the first wobble waits the initial shakeWaitTime (0
            // to 0.5 s) plus another 0.5 to 1 s.
            shakeTime = -UnityEngine.Random.Range(0.5f, 1f);
            shakeWaitTime = shakeEffectWaitTime * UnityEngine.Random.Range(0.0f, 0.5f);

            shakeCurve = FM_Controller.Instance.ShakeCurve;
            
            // An empty container sits between the slot point and the icon, so pressing (scale 0.5)
            // and shaking (local rotation) act on the icon's own transform and leave the slot
            // point untouched.
            Transform theContainerParentTransform = new GameObject("tapTransform").transform;
            theContainerParentTransform.parent = parent;
            theContainerParentTransform.localPosition = Vector3.zero;
            theContainerParentTransform.localScale = Vector3.one;
            
            parent = theContainerParentTransform;
            
            isAdditionalLife = iconPrefab.PowerUp is FM2_BonusLife;
            this.iconPrefab = iconPrefab;
            icon = null;
            CameraUI = Instance.UICamera;
            iconsNormalTime = FM2_LevelStartMarket.Instance.NormalTime;
            iconsFadeTime = FM2_LevelStartMarket.Instance.FadeTime;

            icon = UnityEngine.Object.Instantiate(iconPrefab) as FM2_Icon;
            icon.renderer.sharedMaterial = FM2_LevelStartMarket.Instance.IconMaterial;
            icon.gameObject.layer = LayerMask.NameToLayer("UI_Components");
            // From here on, transform is the icon's own transform. MakeMarketFontText parents the
            // price under it, so it must run after this assignment and before SetPrice, which uses
            // the text and coin objects it creates.
            transform = icon.transform;
            transform.parent = parent;
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;

            MakeMarketFontText();

            // Meshes
            MeshFilter[] filters = icon.GetComponentsInChildren<MeshFilter>(true);
            this.meshes = new Mesh[filters.Length];
            for (int i = 0; i < meshes.Length; ++i)
            {
                Mesh originalMesh = filters[i].sharedMesh;
                Mesh newMesh = new Mesh();
                newMesh.vertices = originalMesh.vertices;
                newMesh.uv = originalMesh.uv;
                newMesh.triangles = originalMesh.triangles;
                
                Color[] colors = new Color[originalMesh.vertexCount];
                for (int j = 0, jsize = originalMesh.vertexCount; j < jsize; ++j)
                    colors[j] = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                newMesh.colors = colors;
                
                newMesh.RecalculateBounds();
                filters[i].sharedMesh = newMesh;
                meshes[i] = newMesh;
            }

            powerup = icon.PowerUp;
            priceFont.SetExternalMesh(priceFont.GetComponent<MeshFilter>().sharedMesh);
            priceFontShadow.SetExternalMesh(priceFontShadow.GetComponent<MeshFilter>().sharedMesh);
            // MakeMarketFontText left the label hidden with an empty price; this shows the
            // power-up's cost.
            SetPrice(powerup.Cost.ToString());
            oldAlpha = curAlpha = 1.0f;
        }
        
        /// <summary>
        /// Static, so the free first life is granted at most once across all StartIcon instances.
        /// </summary>
        private static bool getFirstAdditionalLife = false;

        /// <summary>
        /// An empty string hides the text, its shadow and the coin (t2). Any other value shows all
        /// three and rebuilds both text meshes.
        /// </summary>
        protected void SetPrice(string price)
		{
			// Priceshadow
			Renderer renderer = priceFont.renderer;
			bool visible = price != string.Empty;
			priceFont.enabled = visible;
			t2.renderer.enabled = visible;
			renderer.enabled = visible;
			priceFont.Text = price;
			priceFont.ForceGenerateMesh();

			// Shadow
			Renderer renderer1 = priceFontShadow.renderer;
			visible = price != string.Empty;
			priceFontShadow.enabled = visible;
			renderer1.enabled = visible;
			priceFontShadow.Text = price;
			priceFontShadow.ForceGenerateMesh();
		}

        /// <summary>
        /// Builds the chain price parent, then price text, then shadow text, plus a coin instance
        /// beside the text. The shadow is a black copy set slightly down-left of and behind the
        /// white text.
        /// </summary>
        private void MakeMarketFontText()
        {
            priceParent = new GameObject("price parent").transform;
            priceParent.parent = transform;
            priceParent.localPosition = Vector3.zero;
            priceParent.localScale = Vector3.one;
            
            Transform priceText = new GameObject("Price Text").transform;
            priceText.parent = priceParent;
            priceText.localPosition = new Vector3(-0.3212543f, 1.3f, -0.11f);
            priceText.localScale = Vector3.one;

            Transform shadowText = new GameObject("Shadow Text").transform;
            shadowText.parent = priceText;
            shadowText.localPosition = new Vector3(-0.01391697f, -0.02319527f, 0.01f);
            shadowText.localScale = Vector3.one;

            priceFont = priceText.gameObject.AddComponent<FontDrawer>();
			priceFont.Font = MarketVisualModel.Instance.MarketFont;
			priceFont.Scale = new Vector2(0.008f, 0.008f);
			priceFont.renderer.sharedMaterial = Instance.PriceMaterial;
            priceFont.renderer.castShadows = false;
			priceFont.renderer.receiveShadows = false;
			priceFont.Color = Color.white;
            priceFont.gameObject.layer = LayerMask.NameToLayer("UI_Components");
            
            priceFontShadow = shadowText.gameObject.AddComponent<FontDrawer>();
			priceFontShadow.Font = MarketVisualModel.Instance.MarketFont;
			priceFontShadow.Scale = new Vector2(0.008f, 0.008f);
			priceFontShadow.renderer.sharedMaterial = Instance.PriceMaterial;
			priceFontShadow.renderer.castShadows = false;
			priceFontShadow.renderer.receiveShadows = false;
			priceFontShadow.Color = Color.black;
            priceFontShadow.gameObject.layer = LayerMask.NameToLayer("UI_Components");
            
            t1 = priceText;
            mesh1 = t1.GetComponent<MeshFilter>().sharedMesh;

            t2 = (Transform)UnityEngine.Object.Instantiate(StartMarketPriceCoin);
            t2.parent = priceParent;
            t2.localPosition = new Vector3(0.72680283f, 1.32f, -0.11f);
            t2.localScale = new Vector3(0.9f, 0.9f);
            
            mesh2 = t2.GetComponent<MeshFilter>().sharedMesh;
            t2.gameObject.layer = LayerMask.NameToLayer("UI_Components");
            
            SetPrice(string.Empty);
        }

        /// <summary>
        /// Both fields are nulled after destruction, so a repeat call does nothing more.
        /// </summary>
        public void DestroyIcon()
        {
            if (meshes != null)
            {
                for (int i = 0; i < meshes.Length; ++i)
                    UnityEngine.Object.Destroy(meshes[i] as UnityEngine.Object);
                meshes = null;
            }

            if (icon != null)
            {
                UnityEngine.Object.Destroy(icon.gameObject);
                icon = null;
            }
        }

        public Transform Transform
        {
            get
            {
                return transform;
            }
        }

        public FM2_PowerUpBase PowerUp
        {
            get
            {
                return powerup;
            }
        }

        public FM2_Icon Icon
        {
            get
            {
                return icon;
            }
        }

        public IconsState State
        {
            get
            {
                return state;
            }
        }
        public ModelSheme BoardModel
        {
            get
            {
                return board;
            }
        }
        public ModelSheme TextGreenModel
        {
            get
            {
                return textGreen;
            }
        }
        public ModelSheme TextRedModel
        {
            get
            {
                return textRed;
            }
        }
        public float Alpha {
			get { return curAlpha; }
		}

		private float oldAlpha = 1.0f;

        /// <summary>
        /// Writes the alpha into every vertex colour of the cloned meshes. The write is skipped
        /// when the value has not changed or the meshes are already destroyed, so a steady alpha
        /// causes no mesh writes.
        /// </summary>
        public void SetAlpha(float alpha)
        {
			if (meshes != null && oldAlpha != alpha)
            {
				curAlpha = alpha;
				oldAlpha = alpha;
                foreach (Mesh mesh in meshes)
                {
					if (mesh == null)
						continue;
					
					Color[] colors = mesh.colors;
					for (int i = 0, iSize = colors.Length; i < iSize; ++i)
						colors[i].a = alpha;
					mesh.colors = colors;
				}
            }
        }

        /// <summary>
        /// Integer division, so 250 coins at a cost of 100 gives 2. During the unclaimed first-run
        /// free life it returns 1 regardless of coins. A cost of zero throws DivideByZeroException.
        /// </summary>
        private int HowMuchCanIBuy(FM2_PowerUpBase powerup)
        {
            if (firstRun && !getFirstAdditionalLife)
                return 1;
            int gold = GameInfo.TotalCoin;
            return (gold / powerup.Cost);
        }
        
        /// <summary>
        /// Recursively sets the layer on root and on every descendant, and gives every renderer it
        /// finds the board material. The Transform enumerator yields only direct children, which
        /// the recursion then descends.
        /// </summary>
        private void SetLayerToTransform(Transform root, int layer)
        {
            root.gameObject.layer = layer;
            
            Renderer r = root.renderer;
            if (r != null)
                r.sharedMaterial = FM2_LevelStartMarket.Instance.BoardMaterial;

            IEnumerator i = root.GetEnumerator();
            while (i.MoveNext())
                SetLayerToTransform(i.Current as Transform, layer);
        }

        public void SetLayerToTransform(int layer)
        {
            SetLayerToTransform(transform, layer);
        }
        public void AnimEvent(string eventName, ModelSheme mdScheme)
        {
        }

        /// <summary>
        /// Runs when an animation cycle ends. Only the end of redHide does anything: it switches
        /// the board and the red text to their hidden animations.
        /// </summary>
        public void AnimCycleEvent(string animName, ModelSheme mdScheme)
        {
            switch (animName)
            {
                case ANIM_NAME_BOARD_RED_HIDDEN:
                    break;
                case ANIM_NAME_BOARD_RED_HIDE:
                    board.Play(ANIM_NAME_BOARD_RED_HIDDEN);
                    textRed.Play("hidden");
                    break;
                case ANIM_NAME_BOARD_RED_JUMP:
                    break;
                case ANIM_NAME_BOARD_RED_SHOW:
                    break;
            }
        }

        /// <summary>
        /// Returns false only when a touch hit the icon and the purchase failed, after opening the
        /// coin dialog. The out value pressed is true on any hit, bought or not; Update passes
        /// pressed on and discards the return value.
        /// </summary>
        public bool InputIcon(out bool pressed)
        {
            if (firstRun && !getFirstAdditionalLife)
            {
                // On a first run, the life icon is granted without any touch, as soon as its world
                // scale reaches 0.99.
                if (icon.transform.lossyScale.x >= 0.99f)
                {
                    if (isAdditionalLife)
                    {
                        // Firewall. Дадим бесплатно первую доп жизнь игрокам
                        getFirstAdditionalLife = true;
                        FM2_LevelStartMarket.firstRun = false;
                        // The life visual and the counters are added only if Execute actually
                        // raised the stored life count.
                        int prev = FM2_BonusLife.AdditionalLifes;
                        icon.PowerUp.Execute();
                        if (prev < FM2_BonusLife.AdditionalLifes)
                        {
                            FM2_AdditionalLifesController.Instance.AddBonusLife(transform.position, iconPrefab, true);
                            FM2_LevelStartMarket.heart_powerup_lives_given++;
                            FM2_LevelStartMarket.bonusLivesBoughtAtStart++;
                        }
                    }
                }
            }

            // Hit radius in UI-camera world units around the icon centre. Only touches in their
            // Began phase count, so holding a finger down never buys twice.
            float pressedDistance = 1.1f;

            pressed = false;
            Vector2 myPosition = icon.transform.position;
            if (Input.touchCount > 0)
            {
                foreach (Touch touch in Input.touches)
                {
                    if (touch.phase != TouchPhase.Began)
                        continue;
                    
                    Vector2 touchPosition = CameraUI.ScreenToWorldPoint(touch.position);
                    if (MathUtil.Distance(touchPosition, myPosition) <= pressedDistance)
                    {
                        if (icon.PowerUp.Buy())
                        {
                            // After a successful Buy, the new coin total is recorded as the
                            // level-start coin count before Execute applies the power-up.
                            GameInfo.GetInstance().SetTotalCoinInStart(GameInfo.TotalCoin);
                            icon.PowerUp.Execute();
                            pressed = true;
                            // Drops the icon to half size; Update then eases it back toward 1.
                            transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
                            MarketGUI_Sounds.Instance.BuyButtonPressed(MarketGUI_Sounds.BuyButtonAction.Buy);

                            if (isAdditionalLife)
                            {
                                FM2_AdditionalLifesController.Instance.AddBonusLife(transform.position, iconPrefab, false);
                                FM2_LevelStartMarket.heart_powerup_lives_given++;
                                FM2_LevelStartMarket.bonusLivesBoughtAtStart++;
                                if (FM2_LevelStartMarket.bonusLivesBoughtAtStart >= 3)
                                {
                                    AchievementsListener.AddProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100);
                                }
                            }
                            else
                            {
                                // Any purchase that is not the life is treated as the quick start.
                                // The stored distance is its current upgrade distance rounded to
                                // an int.
                                bullPurchased = true;
                                FM2_LevelStartMarket.bull_powerup_distance_used
                                 = Mathf.RoundToInt(FM2_PowerUpBase.GetPowerUp<FM2_QuickStart>().GetCurrentUpgrade<FM2_QuickStartUpgrade>().Distance);
                            }
                            FlurryManager.SendFirstBuy(isAdditionalLife ? "start_life" : "start_bull");
                        }
                        else
                        {
                            // Passes the number of missing coins; MarketDialog.Show returns at
                            // once on a value of zero or less.
                            MarketDialog.Instance.Show(icon.PowerUp.Cost - GameInfo.TotalCoin);
                            pressed = true;
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Timing: shakeWaitTime counts down first, and then shakeTime rises by frame time, doing
        /// nothing while negative. While shakeTime is positive, the rotation is 15 degrees times
        /// the curve sampled at (shakeTime / 0.2 * 3) mod 1, so the curve plays three times within
        /// 0.2 s. shakeTime is clamped to 0.2. On the frame after it reaches 0.2, the rotation
        /// resets to none and a new wait of 0.5 to 1 s, plus a negative delay, is rolled.
        /// </summary>
        private void Shake()
        {
            if (shakeCurve == null)
                return;

            if (shakeWaitTime <= 0f)
            {
                if (shakeTime > 0f)
                {
                    float theRotation = shakeEffectRotation * shakeCurve.Evaluate(shakeTime / shakeEffectAnimTime * shakeEffectAnimScale % 1f);
                    transform.localRotation = Quaternion2DHelper.RotationWithDegrees(theRotation);
                    
                    // An exact comparison works here because Min clamps shakeTime to exactly
                    // shakeEffectAnimTime.
                    if (shakeTime.Equals(shakeEffectAnimTime))
                    {
                        shakeTime = -UnityEngine.Random.Range(0.5f, 1f);
                        shakeWaitTime = shakeEffectWaitTime * UnityEngine.Random.Range(0.5f, 1f);
                        transform.localRotation = Quaternion.identity;
                    }
                }
                
                shakeTime =  MathUtil.Min(shakeTime + Time.smoothDeltaTime, shakeEffectAnimTime);
            }
            else shakeWaitTime -= Time.smoothDeltaTime;
            // Keeps the price and coin upright while the icon they hang under is rotated.
            priceParent.rotation = Quaternion.identity;
        }
        
        /// <summary>
        /// Called each frame by the outer Update. It returns true once the icon has been destroyed
        /// and false otherwise; the caller only reads pressed.
        /// </summary>
        public bool Update(out bool pressed)
        {
            if (icon == null)
            {
                pressed = false;
                return true;
            }

            Shake();

            // Input is accepted while the icon is visible (alpha above 0.1), and for the first-run
            // life even when it has faded. No input is taken while timeScale is 0.
            if (oldAlpha > 0.1f || firstRun && isAdditionalLife)
            {
                if (Time.timeScale > 0.0f)
                    InputIcon(out pressed);
                else
                    pressed = false;
            }
            else
                pressed = false;

            // A quick start executed elsewhere also counts as bought, so this icon fades out.
            if (!bullPurchased && FM_QuickStart.ExecuteForUpgrade)
                bullPurchased = true;

            // Outside a first run, the alpha target is 0 when icons are force-hidden, the quick
            // start is bought or the life has no free slot; it is 0.7 when the item is merely
            // unaffordable and 1 when affordable. During a first run, only an affordable icon is
            // moved, toward 1. Each frame covers 22*dt of the remaining gap, so going from 1
            // toward 0 at dt 0.02 gives 1 - 0.44 = 0.56.
            if (firstRun == false && (!icon.PowerUp.CanBuy || IsForceHideIcons))
            {
                float newAlpha = (IsForceHideIcons || bullPurchased || isAdditionalLife && !((icon.PowerUp as FM2_BonusLife).IsSlotsAvailable())) ? 0.0f : 0.7f;
                SetAlpha(oldAlpha + (newAlpha - oldAlpha) * Time.smoothDeltaTime * 22f);
            }
            else if (icon.PowerUp.CanBuy)
            {
                float newAlpha = 1.0f;
                SetAlpha(oldAlpha + (newAlpha - oldAlpha) * Time.smoothDeltaTime * 22f);
            }

            // Eases the scale back toward 1. After a press sets it to 0.5, with dt 0.02 the next
            // frame gives 0.5 + 0.5 * 0.5 = 0.75.
            Vector3 scale = transform.localScale;
            transform.localScale = scale + (Vector3.one - scale) * Time.smoothDeltaTime * 25f;

            return false;
        }

        private float iconsNormalTime = 3.0f;
        private float iconsFadeTime = 1.0f;

        private const float x_offset = 0.0f;
        private const float meshes_offset = 0.05f;

        private Transform transform;
        private Transform priceParent;
        private Camera CameraUI;

        private bool isAdditionalLife;
        private FM2_PowerUpBase powerup = null;
        private FM2_Icon icon;
        private FM2_Icon iconPrefab;
        private Mesh[] meshes;
        private float time;
        private IconsState state;
        
        private ModelSheme board;
        private ModelSheme textGreen;
        private ModelSheme textRed;

        private FontDrawer priceFont;
        private FontDrawer priceFontShadow;

        private Mesh mesh1;
        private Mesh mesh2;

        private Transform t1;
        private Transform t2;

        private float curAlpha;

        private float shakeTime;
		private float shakeWaitTime;
        private const float shakeEffectAnimTime = 0.2f;
		private const float shakeEffectWaitTime = 1.0f;
		private const float shakeEffectAnimScale = 3.0f;
		private const float shakeEffectRotation = 15.0f;
        private AnimationCurve shakeCurve;

        /// <summary>
        /// Set after buying the quick start, or when it was executed elsewhere. Once set, this
        /// icon's alpha target is 0.
        /// </summary>
        private bool bullPurchased;
    }

    public Camera UICamera
    {
        get
        {
            return CameraUI;
        }
    }
    
    public Material IconMaterial
    {
        get
        {
            return iconsMaterial;
        }
    }
    
    public Material BoardMaterial
    {
        get
        {
            return marketMaterial;
        }
    }

    public Material PriceMaterial
    {
        get
        {
            return priceTextMaterial;
        }
    }

    public float NormalTime
    {
        get
        {
            return iconsNormalTime;
        }
    }

    public float FadeTime
    {
        get
        {
            return iconsFadeTime;
        }
    }
    /// <summary>
    /// Distance of the quick start bought at level start. It is reset in ShowIcons.
    /// </summary>
    public static int bull_powerup_distance_used = 0;
    private enum IconsState
    {
        NORMAL,
        FADE,
        DESTROY
    }
    private const string ANIM_NAME_BOARD_RED_HIDDEN = "redHidden";
    private const string ANIM_NAME_BOARD_RED_SHOW = "redShow";
    private const string ANIM_NAME_BOARD_RED_HIDE = "redHide";
    private const string ANIM_NAME_BOARD_RED_JUMP = "redJump";
    
    private const string ANIM_NAME_TEXT_GREEN_NOT_BOUGHT = "notBought";
    private const string ANIM_NAME_TEXT_GREEN_JUST_BOUGHT = "justBought";
    private const string ANIM_NAME_TEXT_GREEN_BOUGHT = "bought";
    
    private const string ANIM_NAME_TEXT_RED_BUY = "buy";
    private const string ANIM_NAME_TEXT_RED_HIDDEN = "hidden";
    
    private const string ANIM_NAME_SHINE_HIDDEN = "hidden";
    private const string ANIM_NAME_SHINE_SHOW = "show";
    private const string ANIM_NAME_SHINE_HIDE = "hide";
    
    [SerializeField]
    private float iconsNormalTime = 3.0f;
    [SerializeField]
    private float iconsFadeTime = 1.0f;
    [SerializeField]
    private FM2_Icon lifeIconPrefab;
    [SerializeField]
    private FM2_Icon quickStartIconPrefab;
    [SerializeField]
    private Material iconsMaterial;
    [SerializeField]
    private Material priceTextMaterial;
    [SerializeField]
    private Camera CameraUI;
    [SerializeField]
    private Material marketMaterial;
    [SerializeField]
    private ModelSheme startBonusPrefab;
	[SerializeField]
	private Transform startMarketPriceCoin;
    
    /// <summary>
    /// After ShowIcons this holds two slots, either of which may be null: [0] is the life at named
    /// point 1, and [1] is the quick start at named point 0.
    /// </summary>
    private StartIcon[] icons;
    private ModelSheme startBonus;
    /// <summary>
    /// Seconds the icons have been shown. It counts up to iconsNormalTime, is reset to 0 by any
    /// press, and is set to -1 once the out animation starts.
    /// </summary>
    private float startBonusTime;
    /// <summary>
    /// Static, so ForceHideIcons works without an instance. It is cleared on each ShowIcons.
    /// </summary>
    private static bool forceHideIcons;
	
	public static Transform StartMarketPriceCoin {
		get {
			return Instance.startMarketPriceCoin;
		}
	}

	public static FM2_LevelStartMarket Instance { get; private set; }

    /// <summary>
    /// Clears the per-level count of bought lives and removes any icons left from before.
    /// </summary>
    public void LevelStart()
    {
        bonusLivesBoughtAtStart = 0;
        LevelEnd(); 
    }

    public void ShowIcons(Vector3 position)
    {
        LevelEnd();
        
        forceHideIcons = false;
        heart_powerup_lives_given = 0;
        bull_powerup_distance_used = 0;
        
        startBonus = (ModelSheme)Instantiate(startBonusPrefab);
        // Maps the given position from the world through a main-camera screen point into UI-camera
        // world space, so the panel appears over that scene spot.
        startBonus.transform.position = CameraUI.ScreenToWorldPoint(UnityEngine.Camera.mainCamera.WorldToScreenPoint(position));

        Transform[] points = startBonus.GetNamedObjects();
        
        // With the quick start upgraded at least once, both icons may appear. The life appears
        // unless the helmet slot holds an outfit whose name starts with Cupid, and only when a
        // life slot is free. The quick start appears only when it can be used.
        if (quickStartIconPrefab.PowerUp.CurrentUpgradeIndex > 0)
        {
            StartIcon life = null;
            OutfitItem helm = OutfitManager.GetOutfitInTypeSlot(OutfitType.HELMET);
            if (helm == null || ! helm.outfitName.StartsWith("Cupid"))
                life = (lifeIconPrefab.PowerUp as FM2_BonusLife).IsSlotsAvailable() ? new StartIcon(lifeIconPrefab, points[1]) : null;
            StartIcon bull = (quickStartIconPrefab.PowerUp as FM2_QuickStart).IsCanUseQuickStart ? new StartIcon(quickStartIconPrefab, points[0]) : null;
            icons = new StartIcon[] { life, bull };
        }
        else
        {
            StartIcon life = (lifeIconPrefab.PowerUp as FM2_BonusLife).IsSlotsAvailable() ? new StartIcon(lifeIconPrefab, points[1]) : null;
            icons = new StartIcon[] { life, null };
        }
        startBonus.Play(ANIM_NAME_SHINE_SHOW);
        startBonusTime = 0.0f;
        
        // Opens the market overlay, disables the box button and hides pause only when the market
        // is not already shown; Hide checks the same flag to undo this.
        if (!MarketVisualModel.Instance.Showed)
        {
            MarketPlace.Instance.Show(-1);
            BoxButtonListener.GetInstance().enabled = false;
            InGamePauseButton.GetInstance().Hide();
        }

        // Awake leaves the component disabled; enabling it here starts the outer Update loop.
        enabled = true;
    }

    /// <summary>
    /// True while any icon is above 0.1 alpha, the same threshold below which icons stop taking
    /// input.
    /// </summary>
    public bool IconsInScreen
    {
        get
        {
            if (icons == null || icons.Length == 0)
                return false;
            
            for (int i = 0; i < icons.Length; ++i)
            {
                if (icons[i] != null && icons[i].Alpha > 0.1f)
                    return true;
            }
            return false;
        }
    }

    public static bool IsForceHideIcons
    {
        get
        {
            return forceHideIcons;
        }
    }

    /// <summary>
    /// Each StartIcon then fades to 0, and Update tears the panel down once no icon stays above 0.1
    /// alpha.
    /// </summary>
    public static void ForceHideIcons()
    {
        forceHideIcons = true;
    }

    /// <summary>
    /// Destroys only the icons and leaves startBonus and enabled as they are; the panel object is
    /// removed in Update.
    /// </summary>
    public void LevelEnd()
    {
        if (icons != null)
        {
            for (int i = 0; i < icons.Length; ++i)
            {
                if (icons[i] != null)
                {
                    icons[i].DestroyIcon();
                    icons[i] = null;
                }
            }
        }
        icons = null;
    }

	public void Hide()
	{
		 if (!MarketVisualModel.Instance.Showed)
        {
            MarketPlace.Instance.Hide();
            BoxButtonListener.GetInstance().enabled = true;
            InGamePauseButton.GetInstance().Show();
        }
	}

    public void PlayerDeath()
    {
    }

    public void PlayerFinish()
    {
    }

    public void PlayerDeathStart()
    {
    }

    private void Awake()
    {
		MainThread theMainThread = MainThread.GetInstance();
		if (theMainThread != null)
			theMainThread.AddListener(this);

		Instance = this;
        enabled = false;

        // LoadAdditionalLifes must run before firstRun is computed, since firstRun reads the
        // loaded life count.
        FM2_BonusLife.LoadAdditionalLifes();
        firstRun = !PlayerPrefsWrapper.HasKey("games_played") && FM2_BonusLife.AdditionalLifes < 1;
    }
    
    private void OnDestroy()
    {
        LevelEnd();
    }

    /// <summary>
    /// There are two phases. While startBonusTime is 0 or more, it counts up, and at
    /// iconsNormalTime it starts the out animation at half speed, sets the timer to -1 and hides
    /// the market. While the timer is negative, Update waits for that animation to end, or for a
    /// forced hide once every icon has faded below 0.1. It then destroys the icons and panel, sets
    /// StartIconsDone and disables itself. Icons are updated in both phases.
    /// </summary>
    private void Update()
    {
        if (startBonusTime < 0)
        {
            bool forceHide = IsForceHideIcons;
            if (forceHide && icons != null)
                for (int i = 0; i < icons.Length; ++i)
                    if (icons[i] != null && icons[i].Alpha > 0.1f)
                    {
                        forceHide = false;
                        break;
                    }
            
            
            if (forceHide || !startBonus.IsPlaying())
            {
                if (icons != null)
                {
                    for (int i = 0; i < icons.Length; ++i)
                    {
                        if (icons[i] != null)
                        {
                            icons[i].DestroyIcon();
                            icons[i] = null;
                        }
                    }
                }
                enabled = false;
                FM2_AdditionalLifesController.Instance.StartIconsDone = true;
                Destroy(startBonus.gameObject);
            }
        }
        else
        {
            if (startBonusTime >= iconsNormalTime)
            {
                startBonus.Play("out");
                startBonus.SetCurAnimSpeed(0.5f);
                startBonusTime = -1.0f;
				FM2_LevelStartMarket.Instance.Hide();
            }
            else
            {
                startBonusTime += Time.smoothDeltaTime;
            }
        }
        
        if (icons != null)
        {
            for (int i = 0; i < icons.Length; ++i)
            {
                if (icons[i] != null)
                {
                    bool wasPressed = false;
                    icons[i].Update(out wasPressed);
                    // A press sets the timer back to 0, so buying keeps the icons up for another
                    // full iconsNormalTime, even during the out phase.
                    if (wasPressed)
                        startBonusTime = 0.0f;
                }
            }
        }
    }
}
