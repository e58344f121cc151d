/*
 * Drives the end-of-run results panel. A textured quad slides into place, then a timer in Update
 * steps through sections for base coins, helmet bonus coins, combo coins and the total, and ends
 * with an optional record stamp. On the first showing after LevelStart, Show picks a win or lose
 * texture by location and loads it from an asset bundle; ShowWhithComics then lays out times and
 * records and starts the timer. Hide slides the panel away, and when that animation ends
 * InterpolationEnd hides the sprites and, unless the hide came from the market, hands control to
 * RSManager.ShowAfterResults. The afterMarket flag makes the section steps only re-enable their
 * groups and makes Update skip straight to the end.
 */
using UnityEngine;
using ObteTix.Content;

public class RSGameResult : MonoBehaviour, IInterpolationListener, IMainThread {

    [SerializeField]
    private string[] winTextures;

    [SerializeField]
    private string[] loseTextures;

    [SerializeField]
    private MeshRenderer render;

    [SerializeField]
    private Transform tooltip;
	
	[SerializeField]
	private Transform tooltipHeader;

    [SerializeField]
    private GameObject helmetIcon;
	
	[SerializeField]
	private exSpriteFont helmetName;
	
	[SerializeField]
	private exSpriteFont helmetPercent;
	
	[SerializeField]
	private Digit[] coins;   
	
	[SerializeField]
	private Digit[] additionalCoins;
	
	[SerializeField]
	private Digit[] comboCoins;
	
	[SerializeField]
	private Digit[] totalCoins;
	
	[SerializeField]
	private GameObject coinsParent;
	
	[SerializeField]
	private GameObject additionalCoinsParent;
	
	[SerializeField]
	private GameObject comboCoinsParent;
	
	[SerializeField]
	private GameObject distanceParent;
	
	[SerializeField]
	private exSpriteFont xCombo;
	
	[SerializeField]
	private Digit[] currentMillisecondseconds;
	
	[SerializeField]
	private exSprite currentColon;
	
	[SerializeField]
	private exSprite currentSSprite;
	
	[SerializeField]
	private Digit[] bestMilliseconds;
	
	[SerializeField]
	private exSprite bestColon;
	
	[SerializeField]
	private exSprite bestSSprite;
	
	[SerializeField]
	private exSpriteFont yourTime;
	
	[SerializeField]
	private exSpriteFont noWin;
	
	[SerializeField]
	private exSpriteFont notRecord;
	
	[SerializeField]
	private exSpriteFont serverProblems;
	       
    /// <summary>
    /// Slides the whole panel; this object is its listener, so the end of a Hide animation reaches
    /// InterpolationEnd.
    /// </summary>
    private Interpolator inter;
    /// <summary>
    /// Optional: stays null when tooltipHeader or its Interpolator is missing, and every use checks
    /// for that.
    /// </summary>
    private Interpolator headerInterpolator;

    /// <summary>
    /// Resting local position, captured in Awake before the panel is pushed 20 units up; every show
    /// animation returns here.
    /// </summary>
    private Vector3 startPosition;

    /// <summary>
    /// Section the reveal sequence has reached; ShowWhithComics resets it to None and NextState
    /// advances it by one.
    /// </summary>
    private GameResultState currentState;

    /// <summary>
    /// Used both as the delay between reveal steps and as the blend time for changing digits.
    /// </summary>
    private const float TIME_TO_CHANGE = 0.3f;

    private const int MAX_STATE = 5;

    /// <summary>
    /// Accumulates frame time between steps; ShowWhithComics starts it at -0.5, so the first step
    /// comes after 0.8 s and later steps every 0.3 s.
    /// </summary>
    private float time;

    public bool Showed { get; private set; }

    public static RSGameResult Instance { get; private set; }
	
	private Material material;
	
	/// <summary>
	/// Texture taken from the asset bundle; LevelStart destroys it with DestroyImmediate so the
	/// next level loads its own.
	/// </summary>
	private Texture texture;

    /// <summary>
    /// True until the bundle texture has been applied; while true Show loads the texture before
    /// displaying, afterwards it displays at once.
    /// </summary>
    private bool firstShow = true;
	
	private Mesh mesh;
	
	private const string STAMP_SOUND = "Objectives/Stamp";

    /// <summary>
    /// Builds an 8.6 by 3.6 unit quad centred on the origin, with UVs covering the whole texture
    /// and triangles 0-1-2 and 2-3-0, gives it its own material, and primes the slide-in animation.
    /// </summary>
    void Awake()
    {
        Instance = this;
        float width = 4.3f;
        float hight = 1.8f;

        mesh = new Mesh();

        Vector3[] vertexes = new Vector3[4];
        //settings uv-mapping parameters
        Vector2[] uvMap = new Vector2[4];
        //settings triangles
        int[] tris = new int[6];

        vertexes[0] = new Vector3(-1f * width, -1f * hight, 0f);
        vertexes[1] = new Vector3(1f * width, -1f * hight, 0f);
        vertexes[2] = new Vector3(1f * width, 1f * hight, 0f);
        vertexes[3] = new Vector3(-1f * width, 1f * hight, 0f);

        uvMap[0] = new Vector2(0f, 0f);
        uvMap[1] = new Vector2(1f, 0f);
        uvMap[2] = new Vector2(1f, 1f);
        uvMap[3] = new Vector2(0f, 1f);


        tris[0] = 0;
        tris[1] = 1;
        tris[2] = 2;

        tris[3] = 2;
        tris[4] = 3;
        tris[5] = 0;

        mesh.vertices = vertexes;
        mesh.uv = uvMap;
        mesh.triangles = tris;
		
		// The mesh and material are created at runtime, so OnDestroy has to destroy them
		// explicitly; Unity does not free them with the object.
		material = new Material(Shader.Find("Custom/Atlas/Flat"));
		render.GetComponent<MeshFilter>().sharedMesh = mesh;
		render.sharedMaterial = material;
		
        startPosition = transform.localPosition;

        inter = GetComponent<Interpolator>();
        inter.SetTo(transform.localPosition);
        // Raising the panel 20 units and using that as the from point makes the first animation
        // bring it down to startPosition.
        transform.localPosition = transform.localPosition + new Vector3(0,20,0);
        inter.SetFrom(transform.localPosition);
        inter.SetState(InterpolationState.ShowUp);
        inter.SetListener(this);
		
		// The header animates between its current position and a point 2 units higher.
		if (tooltipHeader != null)
		{
			headerInterpolator = tooltipHeader.GetComponent<Interpolator>();
			if (headerInterpolator != null)
			{
				headerInterpolator.SetFrom(tooltipHeader.localPosition);
            	headerInterpolator.SetTo(tooltipHeader.localPosition + new Vector3(0, 2));
			}
		}
    }

    void Start()
    {
        // The panel starts hidden and inactive, and registers with MainThread only when that
        // singleton already exists.
        HideSprites();
        gameObject.SetActiveRecursively(false);

        if (MainThread.GetInstance() != null)
        {
            MainThread.GetInstance().AddListener(this);
        }
    }
    void OnDestroy()
    {
		Destroy(material);
		Destroy(mesh);
    }
    public void LevelStart()
    {
		// Resetting firstShow makes the next Show fetch a texture again for the new level's
		// outcome and location.
		firstShow = true;
		DestroyImmediate(texture, true);
    }

    public void LevelEnd()
    {
        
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
	
	/// <summary>
	/// Kept as a field because ShowWhithComics reads the loaded items from it once the load
	/// callback fires.
	/// </summary>
	private AssetBundleLoader.BundleReceiver bundleReceiver;
	
    public void Show()
    {
        if (Showed)
        {
            return;
        }
		
		// After the first showing the texture is already on the material, so no bundle load is
		// needed.
		if (!firstShow)
		{
			ShowWhithComics();
			return;
		}
		
		bool win = (MainThread.GetInstance().SurvivalGameState == MainThread.SurvivalGameStates.Win);
		int currLocationIndex = (int)LocationManager.GetLastChoosedLocation();
		string[] textures = new string[1];
		
		// Falls back to the first entry when the location index is past the end of the array;
		// index 3 with two win textures uses winTextures[0].
		if (win)
		{
			if (winTextures.Length > currLocationIndex)
			{
				textures[0] = winTextures[currLocationIndex];
			}
			else
			{
				textures[0] = winTextures[0];
			}
		}
		else
		{
			if (loseTextures.Length > currLocationIndex)
			{
				textures[0] = loseTextures[currLocationIndex];
			}
			else
			{
				textures[0] = loseTextures[0];
			}
		}
		
		// The receiver calls ShowWhithComics when loading finishes, and that call reads item 0 as
		// the texture.
		bundleReceiver = new AssetBundleLoader.BundleReceiver((LocationType)currLocationIndex,textures, delegate() {
			ShowWhithComics();
		});
		
		bundleReceiver.Load();
    }
	
	/// <summary>
	/// Set by Hide. When true, the reveal steps skip rewriting digits, Update jumps to the last
	/// step, and the end of the hide animation does not call RSManager.ShowAfterResults.
	/// </summary>
	public bool afterMarket;
	
	private void ShowWhithComics()
	{
	    if (Showed)
        {
            return;
        }
		
		bool win = (MainThread.GetInstance().SurvivalGameState == MainThread.SurvivalGameStates.Win);

		// Only the first call after a load takes the texture; clearing firstShow also stops later
		// Show calls from loading again.
		if (firstShow)
		{
			texture = (Texture)bundleReceiver.items[0].obj;
			material.mainTexture = texture;
			firstShow = false;
		}
		
        SetInterpolatorSpeed(2f);
        gameObject.SetActiveRecursively(true);
        // All four coin groups stay hidden until NextState reveals them one by one.
        HideInfo();
		
		Showed = true;
		
		foreach (exSpriteBase sprite in tooltip.GetComponentsInChildren<exSpriteBase>())
		{
			sprite.enabled = true;
		}
        RSGRStamp.Instance.Hide();
		
		// Slides up from 15 units below the resting position.
		inter.SetTo(startPosition); 
        inter.SetFrom(startPosition - new Vector3(0, 15, 0));
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();
		
		if (headerInterpolator != null)
		{
			headerInterpolator.SetState(InterpolationState.ShowUp);
            headerInterpolator.Play();
		}
		
		render.enabled = true;
        RSShareButton.GetInstance().Show();
        RSGRNextButton.GetInstance().Show();
		
		// The current-run time and its separators appear only on a win; a loss shows the noWin
		// label instead.
		yourTime.enabled = currentColon.enabled = currentSSprite.enabled = win;
		noWin.enabled = !win;
		
		if (win)
		{
			foreach (Digit d in currentMillisecondseconds)
			{
				d.Sprite.enabled = true;
			}
	
			SetTime(TimeCounter.Instance.GameMilliseconds, currentMillisecondseconds);
		}
		else
		{
			foreach (Digit d in currentMillisecondseconds)
			{
				d.Sprite.enabled = false;
			}
		}
		
		// With a connection, the weekly best is shown when above zero and notRecord otherwise;
		// without a connection, only the server-problems label appears.
		var weekRecord = Client.Instance.WeekTimeOnLocation(LocationManager.GetPreloadedLocation());
		
		if (NetworkHandler.ConnectionExists)
		{
			if (weekRecord > 0)
			{
				foreach (Digit d in bestMilliseconds)
				{
					d.Sprite.enabled = true;
				}
                bestColon.enabled = bestSSprite.enabled = true;
	
				SetTime(weekRecord, bestMilliseconds);
				notRecord.enabled = false;
			}
			else
			{
				foreach (Digit d in bestMilliseconds)
				{
					d.Sprite.enabled = false;
				}
                bestColon.enabled = bestSSprite.enabled = false;
				notRecord.enabled = true;	
			}
			
			serverProblems.enabled = false;
		}
		else
		{
			foreach (Digit d in bestMilliseconds)
			{
				d.Sprite.enabled = false;
			}
            bestColon.enabled = bestSSprite.enabled = false;
			notRecord.enabled = false;
			
			serverProblems.enabled = true;
		}
        // The negative start adds 0.5 s to the first step delay; enabling the component lets
        // Update drive the reveal sequence.
        time = -0.5f;
        enabled = true;
		
        currentState = GameResultState.None;
	}

    /// <summary>
    /// Passing fromMarket true stops the results flow from moving on to the after-results screen
    /// when the hide animation ends.
    /// </summary>
    public void Hide(bool fromMarket = false)
    {
        Showed = false;
        afterMarket = fromMarket;
		
        if (headerInterpolator != null)
		{
			headerInterpolator.SetState(InterpolationState.ShowUp);
            headerInterpolator.Play();
		}
		
		inter.SetTo(transform.localPosition);
        inter.SetFrom(startPosition + new Vector3(0, 15, 0));

        // Only a panel whose interpolator was last in ShowUp animates out; otherwise it is
        // deactivated at once without playing an animation.
        if (inter.GetState() == InterpolationState.ShowUp)
        {
            inter.SetState(InterpolationState.Hide);
            inter.Play();
        }
        else
        {
            gameObject.SetActiveRecursively(false);
        }
        RSGRStamp.Instance.Hide();
    }

    private void HideSprites()
    {
        render.enabled = false;
        foreach (exSpriteBase sprite in tooltip.GetComponentsInChildren<exSpriteBase>())
        {
            sprite.enabled = false;
        }
        RSShareButton.GetInstance().Hide();
        RSGRNextButton.GetInstance().Hide();
    }

    public void SetInterpolatorSpeed(float speed)
    {
        if (inter != null)
        {
		    inter.Speed = speed;
        }
    }

    #region IInterpolationListener implementation

    /// <summary>
    /// A finished Hide animation hides the sprites and buttons, deactivates the panel and, unless
    /// the hide came from the market, moves the results flow on.
    /// </summary>
    public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
    {
        if (state == InterpolationState.Hide)
        {
            HideSprites();
            gameObject.SetActiveRecursively(false);
            if (!afterMarket)
            {              
                RSManager.ShowAfterResults();
            }
        }
    }

    #endregion

    #region Helmets

    private void HideInfo()
    {
        coinsParent.SetActiveRecursively(false);
        additionalCoinsParent.SetActiveRecursively(false);
        comboCoinsParent.SetActiveRecursively(false);
        distanceParent.SetActiveRecursively(false);
    }

    /// <summary>
    /// Base coins are the total minus combo coins, helmet bonus coins and
    /// Germes.StatTotalCoinMultiplied; a total of 500 with 60, 40 and 20 gives 380.
    /// </summary>
    private void ShowCoins()
    {
        coinsParent.SetActiveRecursively(true);
		
		if (afterMarket)
		{
			return;
		}
		
        SetCoinInternal(GameInfo.GetInstance().GetCoin() -
            GameInfo.GetInstance().ComboCoinCount - GameInfo.GetInstance().HelmetAdditionCoins - Germes.StatTotalCoinMultiplied, coins);
    }

    private void ShowAdditionalCoins()
    {
        additionalCoinsParent.SetActiveRecursively(true);
		
		if (afterMarket)
		{
			return;
		}
		
		var helmet = OutfitManager.GetOutfitInTypeSlot(OutfitType.HELMET, null);
		helmetPercent.text = string.Empty;
        if (helmet == null)
        {
            SetCoinInternal(GameInfo.GetInstance().HelmetAdditionCoins, additionalCoins);
			
			helmetName.text = "Bonus Helmet:";
        }
        else
        {
			helmetName.text = helmet.outfitName + ":";
			
			int amount = 0;
			// Combo coins above the combo line's integer share count as helmet bonus: 60 combo
			// coins with a multiplier of 3 add 60 - 20 = 40 here, while ShowCombo shows 20. With a
			// helmet and a multiplier above 1, the base, bonus and combo lines add up to the total
			// that ShowDistance shows.
			if (PropertiesResolverCoins.ValuePerComboMultiplier > 1)
			{
				amount += GameInfo.GetInstance().ComboCoinCount - 
                    GameInfo.GetInstance().ComboCoinCount / PropertiesResolverCoins.ValuePerComboMultiplier;
			}
			
			amount += GameInfo.GetInstance().HelmetAdditionCoins;
			amount += Germes.StatTotalCoinMultiplied;

			SetCoinInternal(amount, additionalCoins);

            // The built icon replaces the placeholder, which is destroyed; the field then points
            // at the new icon, so a later call replaces that one.
            var icon = helmet.BuildUIIcon().transform;

            icon.parent = helmetIcon.transform.parent;
            icon.localPosition = helmetIcon.transform.localPosition;
            Destroy(helmetIcon);
            helmetIcon = icon.gameObject;
            helmetIcon.layer = LayerMask.NameToLayer("UI_Components");
            helmetIcon.transform.localScale *= 0.54f;
			
			var temp = helmetIcon.transform.position;
			float width;
			float height;
			float otherWidth;
			float otherHeight;
			
			float[] countLinesWidth;
			float[] countLinesHeight;  
			 
			// Places the icon and the percent text right of the name, at twice the measured text
			// width plus a fixed gap of 0.85 or 1.5.
			helmetName.CalculateSize(out countLinesWidth, out countLinesHeight, out width, out height,
				out otherWidth, out otherHeight);
			
			temp.x = helmetName.transform.position.x + width * 2 + 0.85f;
			helmetIcon.transform.position = temp;
			
			temp = helmetPercent.transform.position;
			temp.x = helmetName.transform.position.x + width * 2 + 1.5f;
			helmetPercent.transform.position = temp;


            
        }
    }

    private void ShowCombo()
    {
        comboCoinsParent.SetActiveRecursively(true);
		
		if (afterMarket)
		{
			return;
		}
		
        SetCoinInternal(GameInfo.GetInstance().ComboCoinCount / 
            PropertiesResolverCoins.ValuePerComboMultiplier, comboCoins);
		
		// Shows one more than ComboMax, or 0 when ComboMax is 0; ComboMax 4 gives "(best x5):".
		xCombo.text = "(best x" + (GameInfo.GetInstance().ComboMax > 0 ? 
			GameInfo.GetInstance().ComboMax + 1 : 0) + "):";
    }

    private void ShowDistance()
    {
        distanceParent.SetActiveRecursively(true);
		
		if (afterMarket)
		{
			return;
		}
		
        SetCoinInternal(GameInfo.GetInstance().GetCoin(), totalCoins);
    }

    /// <summary>
    /// Writes count into the digits least significant first from index 0, dropping digits beyond
    /// the array length. For 305 in five slots: 5, 0, 3, then slots 3 and 4 get 0 with
    /// SetBlend(true, 0f). Zero writes a single 0 in slot 0; a negative count leaves every slot in
    /// the blended state.
    /// </summary>
    private void SetCoinInternal(int count, Digit[] coinsToChange)
    {
		int tempCount = count;
        int index = 0;
        int length = coinsToChange.Length;
        while (tempCount > 0 && index < length)
        {
            int number = tempCount % 10;
            tempCount = tempCount / 10;

            coinsToChange[index].SetBlend(false, TIME_TO_CHANGE);
            coinsToChange[index].SetNumber(number, true);
            index++;
        }

        if (count == 0)
        {
            coinsToChange[index].SetBlend(false, TIME_TO_CHANGE);
            coinsToChange[index].SetNumber(0, true);
            index++;
        }

        while (index < length)
        {
            coinsToChange[index].SetBlend(true, 0f);
            coinsToChange[index].SetNumber(0, true);
            index++;
        }
    }
	
	/// <summary>
	/// Same digit layout as SetCoinInternal, but the value is clamped to 999999, SetNumber gets
	/// false, and zero has no special case, so 0 leaves every slot blended. 12345 in six slots
	/// fills 5, 4, 3, 2, 1 and blends slot 5.
	/// </summary>
	private void SetTime(long secondsRunning, Digit[] millisecondsDigits)
    {
        if (secondsRunning > 999999)
        {
            secondsRunning = 999999;
        }

        long temp = secondsRunning;

        int index = 0;
        int length = millisecondsDigits.Length;
        while (temp > 0 && index < length)
        {
            long number = temp % 10;
            temp = temp / 10;

            millisecondsDigits[index].SetBlend(false, TIME_TO_CHANGE);
            millisecondsDigits[index].SetNumber((int)number, false);
            
			index++;
        }

        while (index < length)
        {
            millisecondsDigits[index].SetBlend(true, TIME_TO_CHANGE);
            millisecondsDigits[index].SetNumber(0, false);
            index++;
        }
    }

    #endregion

    /// <summary>
    /// Advances one section and plays the stamp sound on every step except the stamp step.
    /// </summary>
    private void NextState()
    {
        currentState = currentState + 1;
        if (currentState != GameResultState.Stamp)
		{
			SoundsPlayer.Instance.PlayFolder(UISourcesStorage.Instance.AudioSourceGameResult,
				STAMP_SOUND, QueueType.NotEnqueueForce);
		}
		
        switch (currentState)
        {
            case GameResultState.Coins:
                ShowCoins();
                break;
            case GameResultState.AdditionalCoins:
                ShowAdditionalCoins();
                break;
            case GameResultState.ComboCoins:
                ShowCombo();
                break;
            case GameResultState.Distance:
                ShowDistance();
                break;
			// The stamp shows when a week time is stored and it is below GameInfo.StartRecrod, or
			// StartRecrod is 0. Update then stays off until the stamp raises StampEnded; otherwise
			// the sequence ends at once.
			case GameResultState.Stamp:
			
			long oldRecord = Client.Instance.WeekTimeOnLocation(LocationManager.GetPreloadedLocation());
			var startRecord = GameInfo.StartRecrod;
			if (oldRecord != 0 && (oldRecord < startRecord || startRecord == 0))
			{
				RSGRStamp.Instance.Show();
		        RSGRStamp.Instance.StampEnded += StopAnimation;
				enabled = false;
			}
			else
			{
				StopAnimation();
			}
			
			break;
        }
    }
	
	/// <summary>
	/// Ends the reveal: stops Update, unlocks the next and share buttons and stops the stamp
	/// animation.
	/// </summary>
	private void StopAnimation()
	{
		enabled = false;
		RSGRNextButton.GetInstance().Enabled = true;
        RSShareButton.GetInstance().Enabled = true;
        RSGRStamp.Instance.StopAnimation();
	}

    #region Update()

    void Update()
    {
		// A click, or a return from the market, finishes the sequence at once by stepping until
		// the state's integer value reaches MAX_STATE; afterMarket is then cleared so this happens
		// once.
		if (Input.GetMouseButtonDown(0) || afterMarket)
		{
			StopAnimation();
			int startState = (int)currentState;
			while ((int)currentState < MAX_STATE)
			{
				NextState();
				startState++;
			}
			
			afterMarket = false;
		}
		
        // Normal pace: one NextState each time the accumulated time reaches TIME_TO_CHANGE.
        time += Time.deltaTime;
        if (time >= TIME_TO_CHANGE)
        {
            time = 0f;
            NextState();
        }

        
    }
    #endregion
}
