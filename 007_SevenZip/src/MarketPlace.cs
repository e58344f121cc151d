/*
 * Runs the in-game market button: it prints the coin total in a sprite font, docks the stick, up,
 * down and arch sprites around that text, fades every child sprite in and out, and pulses the
 * plate with a badge on it. Awake builds the plate pivot and badge and ends hidden, Start adds a
 * hand pointer, and Update runs the pulse cycle, the fade, the pause button's inverse fade and the
 * coin count-up. SetCoin sets the total at once or counts toward it, and during sheep control the
 * unshown stars appear once counting stops. On each pulse the hand can play a few times per Show.
 */
using System;

using UnityEngine;


public class MarketPlace : MonoBehaviour, MarketVisualModel.MarketPlaceBadge
{
	private const float MIN_CHANGING_TIME = 0.001f;
	private const float MAX_CHANGING_TIME = 0.5f;
	private const float DELAY = 1f;
	private const string THREE_STARS_SOUND = "Hero/JumpOn/Happy";
	/// <summary>
	/// Sentinel -2 means not looked up yet; Awake resolves it once through GetFoldexIndex and
	/// ignores any exception.
	/// </summary>
	private static int soundThreeStars = -2;

	[SerializeField]
	private ParticleSystem particlePrefab;
	[SerializeField]
	private AnimationCurve curve;

	[SerializeField]
	private exSprite iconMarket;

	[SerializeField]
	private exSprite stick;
	/// <summary>
	/// Set in Awake to the arch sprite's object, so the last MarketPlace to wake owns it.
	/// </summary>
	public static GameObject ArchGameObject;

	[SerializeField]
	private exSprite arch;
	[SerializeField]
	private exSprite up;
	[SerializeField]
	private exSprite downSprite;

	[SerializeField]
	private exSprite buttonPlate;

	[SerializeField]
	private InGameMarketButton button;
	[SerializeField]
	private GameOverCoins gameOverCoins;
	private AudioSource source;
	private exSpriteFont textCoin;
	private exSprite[] sprites;
	private Mesh textMesh;
	/// <summary>
	/// Three flags, allocated by AnimateTo only when sheep control is on; ShowStar sets them, and
	/// when counting stops every unset star is shown as unhappy.
	/// </summary>
	private bool[] starsShowed;
	private bool sheepControlUpdate;

	/// <summary>
	/// coins is the value on screen and coinsTo is the target; Update moves coins toward coinsTo.
	/// </summary>
	private int coins = 0;
	private int coinsTo = 0;
	private int startDelta = 0;
	private int startCoins = 0;
	private int levelCoinsCount;
	private int stars = 0;

	private bool needAnimate;
	private float animateTime;
	/// <summary>
	/// Set to 1 by a non-animated SetCoin and read through Koef.
	/// </summary>
	private float koef;
	private float delay = 0f;

	/// <summary>
	/// X and Y give the plate pivot's local position in Awake.
	/// </summary>
	private const float plateCenterX = -0.6278224f;
	private const float plateCenterY = -0.7144794f;
	private const float plateCenterZ = 0.5f;

	private Transform plateCenter;
	private Transform plateTransform;
	private Transform iconTransform;

	private bool isSurvivalMode;

	/// <summary>
	/// Seconds the count-up waits before moving, taken from SetCoin's delay argument.
	/// </summary>
	private float currentDelay = 1f;

	public InGameMarketButton Button {
		get { return button; }
	}

	public float Koef {
		get { return koef; }
	}

	public static MarketPlace Instance { get; private set; }
	
	private exSprite[] pauseButtonSprites;

	/// <summary>
	/// spritesAlpha is the current fade and spritesTargetAlpha the goal (0, 0.5 or 1); Update moves
	/// one toward the other at 5 units per second.
	/// </summary>
	private float spritesAlpha;
	private float spritesTargetAlpha;

	//---------------------------------------------------------------
	// Market Hand Button
	//---------------------------------------------------------------

	// linked button object
	private MarketHandButton	buttonHand;
	
	// current and total count of animation plays
	private int	marketHandVisibleCountCurrent;
	/// <summary>
	/// Show resets the current count to 0, so the hand is tried on pulses where the old count is 0,
	/// 1 and 2, at most three times per Show.
	/// </summary>
	private int	marketHandVisibleCountTotal	= 3;

	// whether we are allowed to show
	public static bool	marketHandCanVisible;

	//---------------------------------------------------------------

	public bool NeedUpdate ()
	{
		return IsShowed;
	}

	public void UpdateBadge ( int count )
	{
		badge.SetValue( count );
	}

	public bool IsShowed {
		get {
			// Update enables the text only when the fade target is 1, so this is true only after a
			// fade-in has started showing the sprites.
			return textCoin.enabled;
		}
	}

	/// <summary>
	/// A coin of -1 means read the total from GameInfo.
	/// </summary>
	public void Show ( int coin = -1 )
	{
		marketHandCanVisible = false;

		// paused is true when there is no pause menu or it is not paused; only then do the icon
		// and plate get full opacity and the button get registered with BoxButtonListener,
		// otherwise they stay at 0.7 alpha.
		bool paused = InGamePauseMenu.GetInstance() == null || !InGamePauseMenu.GetInstance().Paused;
		Color odc = new Color( 1, 1, 1, paused ? 1f : 0.7f );
		iconMarket.color = odc;
		buttonPlate.color = odc;

		if ( paused )
			BoxButtonListener.GetInstance().AddButton( button, 1 );

		needAnimate = false;
		if (coin == -1) {
			coins = GameInfo.GetTotalCoin();
			SetCoin(coins);
		}
		else {
			coins = coin;
			SetCoin(coin);
		}

		// If the sprites are hidden the fade starts from 0, not from a stale alpha.
		if ( !sprites[ 0 ].enabled )
			spritesAlpha = 0;
		spritesTargetAlpha = 1;

		badge.SetValue( 0 );
		// Starting in PAUSE with time 0 makes the first pulse come after one pulsePause; z -0.5
		// moves the plate forward.
		pulseTime = 0;
		pulseState = PulseState.PAUSE;
		plateCenter.localScale = Vector3.one;
		Vector3 pos = plateCenter.localPosition;
		pos.z = -0.5f;
		plateCenter.localPosition = pos;
		button.Out();
		if(MarketVisualModel.Instance != null)
			MarketVisualModel.Instance.UpdateBadges();

		DockSprites();

		marketHandVisibleCountCurrent = 0;
	}
	
	/// <summary>
	/// Press is allowed only while fading toward full visibility, not toward 0 or the 0.5 dim.
	/// </summary>
	public bool CanPress {
		get {
			return spritesTargetAlpha == 1;
		}
	}

	public void Hide() {
		// HIDE stops the pulse logic, but Update calls Show again on the next frame while
		// MarketVisualModel is showing.
		pulseState = PulseState.HIDE;
		if(BoxButtonListener.GetInstance() != null)
			BoxButtonListener.GetInstance().RemoveButton( button );

		if ( !sprites[ 0 ].enabled )
			spritesAlpha = 0;
		spritesTargetAlpha = 0;
		badge.SetValue( 0 );

		DockSprites();
		
		if(buttonHand)
			buttonHand.StopHand();
	}

	/// <summary>
	/// Without animate, coin is the new total; with animate, coin is a delta added to coinsTo.
	/// Example: coinsTo 100, SetCoin(20, true) counts to 120, and SetCoin(-150, true) counts to 0
	/// because AnimateTo clamps at 0.
	/// </summary>
	public void SetCoin( int coin, bool animate = false, bool sheepControl = false, float delay = 1f ) {
		currentDelay = delay;
		if ( !animate ) {
			ChangeSprite( coin );
			koef = 1;
			coins = coinsTo = coin;
		} else {
			AnimateTo( coin, sheepControl );
		}
	}

	/// <summary>
	/// Bounds are cached from the shared mesh and are in mesh space, not world space.
	/// </summary>
	private Bounds ArchBounds {
		get {
			if (archMF == null) archMF = arch.GetComponent<MeshFilter>();
			return archMF.sharedMesh.bounds;
		}
	}

	private Bounds StickBounds {
		get {
			if (stickMF == null) stickMF = stick.GetComponent<MeshFilter>();
			return stickMF.sharedMesh.bounds;
		}
	}

	private Bounds UpBounds {
		get {
			if (upMF == null) upMF = up.GetComponent<MeshFilter>();
			return upMF.sharedMesh.bounds;
		}
	}

	private Bounds DownBounds {
		get {
			if (downMF == null) downMF = downSprite.GetComponent<MeshFilter>();
			return downMF.sharedMesh.bounds;
		}
	}

	private MeshFilter archMF;
	private MeshFilter stickMF;
	private MeshFilter upMF;
	private MeshFilter downMF;

	private Transform atchT;
	private Transform stickT;
	private Transform upT;
	private Transform downT;

	private Transform ArchTransform {
		get {
			if (atchT == null) atchT = arch.transform;
			return atchT;
		}
	}

	private Transform StickTransform {
		get {
			if (stickT == null) stickT = stick.transform;
			return stickT;
		}
	}

	private Transform UpTransform {
		get {
			if (upT == null) upT = up.transform;
			return upT;
		}
	}

	private Transform DownTransform {
		get {
			if (downT == null) downT = downSprite.transform;
			return downT;
		}
	}

	private Transform selfTransform;

	private Transform SelfTransform {
		get {
			if (selfTransform == null) selfTransform = transform;
			return selfTransform;
		}
	}

	/// <summary>
	/// Once full docking has run, ChangeSprite only re-docks the arch.
	/// </summary>
	private bool DockSpritesDone;

	/// <summary>
	/// Puts up and down just left of the stick, up aligned to the stick's top and down to its
	/// bottom, then the arch left of up, top aligned; each sprite keeps its own z. Mesh-space
	/// bounds are added to world positions unscaled, so it does nothing unless this object's local
	/// scale is one.
	/// </summary>
	private void DockSprites(){
		if (SelfTransform.localScale != Vector3.one) return;
		DockSpritesDone = true;
		Vector3 pos = ArchTransform.position;
		Bounds a = ArchBounds;
		Bounds st = StickBounds;
		Bounds u = UpBounds;
		Bounds d = DownBounds;
		Vector3 stn = StickTransform.position;
		Vector3 dp  = DownTransform.position;
		Vector3 up = UpTransform.position;
		
		up = stn + new Vector3(st.center.x - (st.size.x)*0.5f - (u.size.x)*0.5f -  u.center.x, st.center.y + (st.size.y)*0.5f - (u.size.y)*0.5f -  u.center.y, up.z - stn.z);
		UpTransform.position = up;
		
		dp = stn + new Vector3(st.center.x - (st.size.x)*0.5f - (d.size.x)*0.5f - d.center.x, st.center.y - (st.size.y)*0.5f + (d.size.y)*0.5f - d.center.y, dp.z - stn.z); 
		DownTransform.position = dp;
		
		pos = up + new Vector3(u.center.x - (u.size.x)*0.5f - (a.size.x)*0.5f - a.center.x, u.center.y + (u.size.y)*0.5f - (a.size.y)*0.5f - a.center.y, pos.z - up.z);
		ArchTransform.position = pos;
	}
	
	/// <summary>
	/// Same arch placement as DockSprites, used when only the arch needs to follow up.
	/// </summary>
	private void DockArch(){
		if (SelfTransform.localScale != Vector3.one) return;
		Vector3 pos = ArchTransform.position;
		Bounds a = ArchBounds;
		Bounds u = UpBounds;
		Vector3 up = UpTransform.position;
		
		pos = up + new Vector3(u.center.x - (u.size.x)*0.5f - (a.size.x)*0.5f - a.center.x, u.center.y + (u.size.y)*0.5f - (a.size.y)*0.5f - a.center.y, pos.z - up.z);
		ArchTransform.position = pos;
	}

	/// <summary>
	/// When the text already shows the value, only re-dock; otherwise rebuild the text mesh and
	/// move the arch left by the text width.
	/// </summary>
	private void ChangeSprite( int coin ) {
		if (textCoin.text == coin.ToString()) {
			if (DockSpritesDone) {
				DockArch();
			} else {
				DockSprites();
			}
			return;
		}

		textCoin.text = coin.ToString();
		textCoin.ForceUpdateMesh( textMesh );
		Vector3 pos = ArchTransform.localPosition;
		pos.x = textCoin.transform.localPosition.x - textMesh.bounds.size.x;
		ArchTransform.localPosition = pos;
		Vector2 scale = up.scale;
		// Stretches up so it fills the gap to the arch's near edge. Example: up x 2, arch x 0.5,
		// arch scale 1 and width 1, up width 1 gives scale x (1.5 - 0.5) / 1 = 1.
		scale.x = ( (UpTransform.localPosition.x - pos.x) - (arch.scale.x * arch.width * 0.5f) ) / up.width;
		up.scale = up.scale = downSprite.scale = scale;
		up.ForceUpdateMesh( up.GetComponent<MeshFilter>().sharedMesh );
		downSprite.ForceUpdateMesh( downSprite.GetComponent<MeshFilter>().sharedMesh );
		
		// Each nonzero multiple of ten plays a coin sound, so counting through 120 plays one;
		// DefaultScene uses the UI click source.
		if ( coin % 10 == 0 && coin != 0 ) {
			SoundsPlayer.Instance.PlayClip( Application.loadedLevelName == "DefaultScene" ? UISourcesStorage.Instance.AudioSourceClick : source, SoundsManager.Instance.GetRandomClipFromFolder( "Objects/Coin/Take" ), QueueType.NotEnqueueForce );
			source.volume = 1;
		}
		DockArch();
	}

	private void AnimateTo( int coin, bool sheepControl ) {
		sheepControlUpdate = sheepControl;
		stars = 0;
		needAnimate = true;
		// The target never goes below zero, and the count-up restarts its delay from 0.
		coinsTo = Math.Max( 0, coinsTo + coin );
		delay = animateTime = 0;
		startDelta = coinsTo - coins;
		startCoins = coins;
		if ( sheepControl ) {
			levelCoinsCount = LevelController.Instance.MissionGenerator.CoinsCount;
			starsShowed = new bool[3];
		}
		// Button input is disabled while counting, outside level 0.
		if(Application.loadedLevel != 0)
			BoxButtonListener.GetInstance().enabled = false;
	}

	/// <summary>
	/// Happy stars add to the count and emit five particles at the game-over coins; the first star
	/// also plays the level-end music.
	/// </summary>
	private void ShowStar( int index, bool happy ) {
		starsShowed[ index ] = true;
		if ( happy ) stars++;
		if ( happy ) ParticleEffectManager.EmitParticle( particlePrefab, 5, gameOverCoins.transform.position );
		GameOverStars.Instance.ShowOneStar( index, happy );
		if ( index == 0 ) SoundsPlayer.Instance.PlayClip( PlayerSourcesStorage.Instance.AudioSourceSay, "Music/theme_level_good_end", QueueType.NotEnqueueForce );
		if ( index == 2 ) {
			int clip = 0;
			switch ( stars ) {
				case 0: case 1:
					break;
				case 2:
					break;
				default :
					clip = soundThreeStars;
					break;
			}
		}

	}
	
	/// <summary>
	/// HIDE means shown logic is off; while shown, Update alternates PAUSE and PULSE.
	/// </summary>
	private enum PulseState { PULSE, PAUSE, HIDE };
	
	private MarketGUI_Badge badge;
	private AnimationCurve pulseCurve;
	private float pulseLength;
	private float pulsePause;
	private float pulseTime;
	private PulseState pulseState = PulseState.HIDE;
	private void Update() {
		// Outside level 0, a PerseyStart player that cannot open the market dims the button to
		// half; otherwise the fade restarts from the first sprite's real alpha.
		if ( Application.loadedLevel != 0 ) {
			PlayObject cpc = GameInfo.GetInstance().Player;
			if(cpc is PerseyStart) BoxButtonListener.GetInstance().enabled = true;
			if ( cpc is PerseyStart && !( cpc as PerseyStart ).CanOpenMarket && spritesTargetAlpha != 0 ) {
				spritesTargetAlpha = 0.5f;
			} else {
				spritesAlpha = sprites[ 0 ].color.a;
			}
		}
		if(MarketVisualModel.Instance.Showed && pulseState == PulseState.HIDE) Show();
		if(pulseState != PulseState.HIDE) {
			// The badge is active only while the market view is closed and the badge has a value.
			badge.ActiveBadge = (!MarketVisualModel.Instance.Showed && !badge.Empty);
			if ( pulseState == PulseState.PULSE ) {
				// Scale follows the curve over normalized pulse time 0 to 1.
				plateCenter.localScale = Vector3.one * pulseCurve.Evaluate( pulseTime / pulseLength );
			}

			pulseTime += Time.deltaTime;
			switch(pulseState) {
			case PulseState.PULSE :
				if(pulseTime >= pulseLength) {
					pulseTime = 0;
					pulseState = PulseState.PAUSE;
					Vector3 pos = plateCenter.localPosition;
					// At the end of a pulse the plate goes back to z 0.5 and unit scale.
					pos.z = 0.5f;
					plateCenter.localPosition = pos;
					plateCenter.localScale = Vector3.one;
				}
				break;
			case PulseState.PAUSE :
				if(pulseTime >= pulsePause) {
					pulseTime = 0;
					pulseState = PulseState.PULSE;
					Vector3 pos = plateCenter.localPosition;
					pos.z = -0.5f;
					plateCenter.localPosition = pos;

					// Post-increment compares the old count. Passing true skips the badge check in
					// PlayActiveHand; if it returns false, the count jumps to the total so no more
					// tries happen until the next Show.
					bool playHand = ( marketHandVisibleCountCurrent++ < marketHandVisibleCountTotal );
					if (marketHandCanVisible && RSMain.Active && playHand
						&& !MarketHandButton.PlayActiveHand( playHand )) {
						// No hand
						// Prevent task scheduling
						marketHandVisibleCountCurrent = marketHandVisibleCountTotal;
					}
				}
				break;
			}
		}

		if ( spritesTargetAlpha != spritesAlpha ) {
			// Moves 5 alpha per second toward the target and snaps when a step would overshoot: at
			// 0.98 with a step of 0.083, alpha becomes 1.
			float delta = Time.smoothDeltaTime * 5 * ( spritesTargetAlpha > spritesAlpha ? 1 : -1 );
			if ( Math.Abs( delta ) <= Math.Abs( spritesTargetAlpha - spritesAlpha ) ) {
				spritesAlpha = Math.Min( 1, Math.Max( 0, spritesAlpha + delta ) );
			} else {
				spritesAlpha = spritesTargetAlpha;
			}
			Color targetColor = new Color( 1, 1, 1, spritesAlpha );
			foreach ( exSprite sprite in sprites ) {
				if ( sprite != null ) sprite.color = targetColor;
			}
			textCoin.botColor = textCoin.topColor = targetColor;
			// Enabled state changes only when visibility and enabled state differ, and is set to
			// whether the target is 1.
			if (spritesAlpha > 0 != sprites[0].enabled) {
				bool targetState = spritesTargetAlpha == 1;
				foreach ( exSprite sprite in sprites ) {
					if ( sprite != null ) sprite.enabled = targetState;
				}
				textCoin.enabled = targetState;
			}
			
			// Runs only on the frame the fade reaches 1, since this block needs the two values to
			// differ first.
			if ( spritesTargetAlpha == 1 && spritesAlpha == 1 ) MarketVisualModel.Instance.UpdateBadges();
		}
		
		if ( pauseButtonSprites != null && pauseButtonSprites.Length > 0 ) {
			foreach ( exSprite sprite in pauseButtonSprites ) {
				if ( sprite != null ) {
					Color col = sprite.color;
					// The pause button fades opposite to the market sprites.
					col.a = 1 - spritesAlpha;
					sprite.color = col;
				}

			}
		}
		if ( needAnimate ) {
			// is come to reviveDialog and click to buy coins
			if ( InputSwitcher.GetPointerDown(0) && RevivalTimer321.Instance != null && !RevivalTimer321.Instance.IsResurrect() && RSManager.CurState != RevivalSolutionState.NONE ) {
				coinsTo = GameInfo.TotalCoin;
				coins = coinsTo;
				ChangeSprite( coins );
				DockArch();
				return;
			}
			
			// The start delay adds Time.fixedDeltaTime once per rendered frame.
			if (delay < currentDelay  ) {
				delay = delay + Time.fixedDeltaTime;
				DockArch();
				return;
			}
			// Counting is done: unshown stars appear unhappy, and input comes back only if the
			// market view is closed and may change.
			if ( coins == coinsTo ) { // stop animation
				if ( sheepControlUpdate ) {
					for ( int i = 0; i < starsShowed.Length; i++ ) {
						if(!starsShowed[ i ]) 
							ShowStar( i, false );
					}
				}
				needAnimate = false;
				sheepControlUpdate = false;
				if(!MarketVisualModel.Instance.Showed && MarketVisualModel.Instance.CanChangeShowed) {
					BoxButtonListener.GetInstance().enabled = true;
				}
			} else { // change value
				// Each frame moves a tenth of the remaining gap, at least 1. Example: 0 toward 55
				// goes 5, 10, 14 and so on, then single steps once the gap is under 20.
				coins += ((int)Mathf.Sign( coinsTo - coins ) * (int)Math.Max( 1, Math.Abs( coinsTo - coins ) * 0.1f ));
				// During a resurrect the count is capped at the total minus objective coins;
				// otherwise at GameInfo.TotalCoin.
				if ( RevivalTimer321.Instance != null && RevivalTimer321.Instance.IsResurrect() ) {
					if ( coins > GameInfo.GetTotalCoin() - GameInfo.GetInstance().GetTotalCoinObjectives() )
						coins = GameInfo.GetTotalCoin() - GameInfo.GetInstance().GetTotalCoinObjectives();
				} else {
					if ( coins > GameInfo.TotalCoin ) coins = GameInfo.TotalCoin;
				}
				ChangeSprite( coins );
				DockArch();
			}
		}
		DockArch();
	}

	private void SetLayerToBadge ( Transform root, int layer ) {
		root.gameObject.layer = layer;
		foreach ( Transform tr in root ) {
			SetLayerToBadge( tr, layer );
		}
	}

	private void Awake() {
		// textCoin and textMesh must be set before SetCoin, since ChangeSprite uses both.
		ArchGameObject = arch.gameObject;
		Instance = this;
		sprites = GetComponentsInChildren<exSprite>();
		source = GetComponent<AudioSource>();
		if ( source == null ) source = gameObject.AddComponent<AudioSource>();
		isSurvivalMode = LevelController.IsSurvival;
		textCoin = GetComponentInChildren<exSpriteFont>();
		textMesh = textCoin.GetComponent<MeshFilter>().sharedMesh;
		try {
			if ( soundThreeStars == -2 ) soundThreeStars = SoundsPlayer.Instance.GetFoldexIndex( THREE_STARS_SOUND );
		} catch ( Exception ) {}
		coins = GameInfo.GetTotalCoin();
		SetCoin(coins);		
		// A nonzero start differs from Hide's target 0 when the sprites begin enabled, so the
		// first Update fades and disables them.
		spritesAlpha = 0.0001f;

		// Only direct children are searched; the break is reached only on a non-matching child
		// after both are found.
		foreach ( Transform tr in transform ) {
			if ( tr.name == "Plate" ) plateTransform = tr;
			else if ( tr.name == "Icon" ) iconTransform = tr;
			else if ( plateTransform != null && iconTransform != null ) break;
		}
		// The plate and icon are moved under a new pivot so pulse scaling and z shifts move them
		// together with the badge.
		plateCenter = new GameObject( "plate center" ).transform;
		plateCenter.parent = transform;
		plateCenter.localPosition = new Vector3( plateCenterX, plateCenterY, 3.5f );
		plateTransform.parent = plateCenter;
		iconTransform.parent = plateCenter;
		badge = MarketGUI_Badge.CreateBadge(MarketVisualModel.Instance.BadgeModel, MarketVisualModel.Instance.CategoryTextFont, MarketVisualModel.Instance.CategoryTextMaterial, plateCenter, new Vector3(0.3595986f, 0.3825893f, -2.021601f));
		badge.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
		SetLayerToBadge( badge.transform, LayerMask.NameToLayer( "UI_Components" ) );

		MarketVisualModel.Instance.AddMarketPlace(this);
		pulseCurve = MarketVisualModel.Instance.MarketPlacePulseCurve;
		pulseLength = MarketVisualModel.Instance.MarketPlacePulseLength;
		pulsePause = MarketVisualModel.Instance.MarketPlacePulsePause;
		pulseTime = 0;
		GameObject pauseObject = GameObject.Find( "PauseButton" );
		if ( pauseObject != null ) pauseButtonSprites = pauseObject.GetComponentsInChildren<exSprite>();
		// The button starts hidden until Show or MarketVisualModel.Showed brings it up.
		Hide();
	}

	void Start ()
	{
		// The hand is created only when both MarketVisualModel and MainThread exist; otherwise
		// buttonHand stays null and the hand calls do nothing.
		if ( MarketVisualModel.Instance && MainThread.GetInstance() != null) {
			ModelSheme handInstance = (ModelSheme)Instantiate(MarketVisualModel.Instance.ButtonHand);
			buttonHand = handInstance.GetComponent<MarketHandButton>();
			buttonHand.Initialize();
			if ( RSMarketButton.GetInstance() == null ) {
				buttonHand.transform.parent = plateCenter;
				buttonHand.transform.localPosition = new Vector3( -0.05f, 0f, -2.5f );
			}
			else {
				buttonHand.transform.parent = RSMarketButton.GetInstance().transform;
				buttonHand.transform.localPosition = new Vector3( -0.1f, 0.8f, 1f );
				// Under RSMarketButton the hand is enlarged and flipped vertically by the negative
				// Y scale.
				buttonHand.transform.localScale = new Vector3( 1.2f, -1.2f, 1f );
			}
		}

	}
}
