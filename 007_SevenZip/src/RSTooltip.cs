/*
 * Missions panel used either on the result screen or in the pause menu. The type field decides
 * whether it registers as Instance or PauseInstance, and which icon manager and menu it reports
 * to. Show slides the whole panel up and fills the mission scrolls. After the panel lands,
 * HideAndShowLeaderboard starts a timed sequence in Update that slides the plate and each scroll
 * off to the left and shows a mission icon in place of each scroll. Calling Show again while
 * visible runs MoveScrolls instead, which slides them back; both sequences share the hided flags
 * and the time counter.
 */
using UnityEngine;

public class RSTooltip : MonoBehaviour, IInterpolationListener, IMainThread {
	[SerializeField] private RSStatistics statisticsPrefab;
	private RSStatistics statScores;
	private RSStatistics statOther;

	[SerializeField] private RSCoinResult[] coinsResult;
	[SerializeField] private inGameScroll[] scrolls;
	[SerializeField] private exSprite top,
									          bottom,
																		middle;
	[SerializeField] private Transform sheeps;
	[SerializeField] private exSpriteFont mainText;
	[SerializeField] private Transform plate, header;
	[SerializeField] private RSMissionsType type;
	private Vector3 plateNormalPos;
	private Vector3[] scrollsNormalPos;
	private Interpolator interShow;
	private SheepWingsTooltip[] wings;
	private InGameToolTipHead head;
	private Vector3 normalPos;
	private float time;
	private bool delay,
									showDelay,
									visible;
	/// <summary>
	/// Seconds the result screen waits before the slide-out. It is static so it can be set before
	/// Show. Update counts it down and coins move during the last two seconds.
	/// </summary>
	public static float delayBeforeShowLeaderboard = 0;
	private static RSTooltip instance,
													 pauseInstance;
	private Interpolator headerInterpolator;

	[SerializeField] private Interpolator switchToMissionsInterpolator;
	[SerializeField] private Interpolator switchToLeaderBoardInterpolator;
	private bool isNeedDelayWithStars;
	[SerializeField] RSProgress progressBar;
	protected MissionStarsPanel _starsPanel;
	
	/// <summary>
	/// Seconds after the slide-out starts at which the plate (index 0) and each scroll (1 to 3)
	/// begin to leave. All are 0.1, so every part starts on the same frame.
	/// </summary>
	private readonly float[] hideIntervals = new float[] {
		0.1f, 0.1f,   0.1f, 0.1f,   
	};
	/// <summary>
	/// Matching start times for the slide-back in MoveScrolls. All are 0.2, so the parts return
	/// together.
	/// </summary>
	private readonly float[] showIntervals = new float[] {
		0.2f, 0.2f,   0.2f, 0.2f,  
	};
	/// <summary>
	/// Slot 0 holds the plate's interpolator and slots 1 to 3 hold the scrolls' interpolators,
	/// filled in Awake. The hided array uses the same indexes to mark which part is currently slid
	/// out.
	/// </summary>
	private Interpolator[] inters = new Interpolator[4];
	private bool[] hided = new bool[4];

	/// <summary>
	/// Lets the coins be sent to their targets only once per Show.
	/// </summary>
	private bool canCoinsMoved = true;

	public static RSTooltip Instance {
		get {
			return instance;
		}
	}

	public static RSTooltip PauseInstance {
		get {
			return pauseInstance;
		}
	}
	
	public void Show() {
		delay = false;
		showDelay = false;
		// The full setup runs only when the panel is hidden. When it is already visible, Show only
		// slides the scrolls back in through AnimateShow.
		if(!visible) {
			foreach(exSprite spr in top.transform.GetComponentsInChildren<exSprite>()) {
				spr.enabled = true;
			}
			foreach(exSprite spr in bottom.transform.GetComponentsInChildren<exSprite>()) {
				spr.enabled = true;
			}
			foreach(exSprite spr in middle.transform.GetComponentsInChildren<exSprite>()) {
				spr.enabled = true;
			}
			for(int i = 0; i < scrolls.Length; ++i) {
				scrolls[i].SetMission(i);
				scrolls[i].Show(type == RSMissionsType.ResultScreen);
			}
			for(int i = 0; i < scrolls.Length; ++i) {
				Vector3 pos = scrollsNormalPos[i];
				scrolls[i].transform.localPosition = pos;
			}
			plate.localPosition = plateNormalPos;
			head.Text = "MISSIONS";
			if( progressBar != null ) {
				// These values were captured in LevelStart, so the bar can show the progress made
				// during the level.
				progressBar.oldRank = rankInStart;
				progressBar.oldMissions = missionStarsInStart;
				progressBar.Show();
			}
			mainText.text = string.Empty;
			mainText.ForceUpdateMesh(mainText.transform.GetComponent<MeshFilter>().mesh);
			foreach(exSprite spr in sheeps.GetComponentsInChildren<exSprite>()) {
				spr.enabled = true;
			}
			head.Show();
			mainText.enabled = true;
			wings[0].NeedTooltipControl = false;
			interShow.SetTo(normalPos);
			// Starts 12 units below the resting position and slides up. The ShowUp end event then
			// starts the slide-out if no leaderboard delay is pending.
			transform.localPosition = normalPos - new Vector3(0, 12, 0);
			interShow.SetFrom(transform.localPosition);
			interShow.SetState(InterpolationState.ShowUp);
			interShow.Play();
			visible = true;
			canCoinsMoved = true;
			
			LocationType location = LocationManager.GetPreloadedLocation();
			// True when this level changed the count of completed missions. This keeps Update from
			// dropping the rest of the leaderboard delay when no coins move.
			isNeedDelayWithStars
				= Medals.Instance.GetCurrentCompletedMissionsCount(location)
				!= Medals.Instance.GetPreviousCompletedMissionsCount(location);
			
		}
		else
			AnimateShow();
		Medals.Instance.ShowMedalsOnLocation(LocationManager.GetPreloadedLocation());
		starsPanel.IsVisible = true;
	}
	
	/// <summary>
	/// Starts the timed slide-out that Update runs, by raising delay and clearing the time and
	/// every hided flag.
	/// </summary>
	public void HideAndShowLeaderboard() {
		starsPanel.IsVisible = false;
		showDelay = false;
		delay = true;
		time = 0;
		for(int i = 0; i < hided.Length; ++i) {
			hided[i] = false;
		}
		Medals.Instance.HideAllMedals();
	}
	
	/// <summary>
	/// Turns every part off at once and stops all four slide interpolators, with no animation.
	/// Awake calls it so the panel starts hidden.
	/// </summary>
	public void ForceHide() {
		starsPanel.IsVisible = false;
		delay = false;
		showDelay = false;
		foreach(exSprite spr in top.transform.GetComponentsInChildren<exSprite>()) {
			spr.enabled = false;
		}
		foreach(exSprite spr in bottom.transform.GetComponentsInChildren<exSprite>()) {
			spr.enabled = false;
		}
		foreach(exSprite spr in middle.transform.GetComponentsInChildren<exSprite>()) {
			spr.enabled = false;
		}
		foreach(exSprite spr1 in sheeps.GetComponentsInChildren<exSprite>()) {
			spr1.enabled = false;
		}
		foreach(inGameScroll scroll in scrolls) {
			scroll.Hide();
		}
		foreach(exSprite spr in sheeps.GetComponentsInChildren<exSprite>()) {
			spr.enabled = false;
		}
		head.Hide();
		mainText.enabled = false;
		visible = false;
		foreach(Interpolator inter in inters) {
			inter.Stop();
		}
		if(coinsResult != null) {
			foreach(var coinResult in coinsResult) {
				coinResult.Hide(true);
			}
		}
		if(statScores != null) {
			statScores.gameObject.SetActiveRecursively(false);
		}
		if(statOther != null) {
			statOther.gameObject.SetActiveRecursively(false);
		}

		if(progressBar != null) {
			progressBar.Hide();
		}
		Medals.Instance.HideAllMedals();
	}
	
	/// <summary>
	/// Events are ignored while the panel is hidden. The panel's own slide reports through
	/// interShow, and the last scroll reports through inters[3]. The slide-out plays the ShowUp
	/// state and the slide-back plays Hide, so ShowUp on inters[3] means everything has left and
	/// Hide means everything is back.
	/// </summary>
	public void InterpolationEnd(InterpolationState state, Interpolator interpolator) {
		if(!visible)
			return;
		switch(state) {
			case InterpolationState.ShowUp :
					if(interpolator == interShow) {
						wings[0].NeedTooltipControl = false;
						if(delayBeforeShowLeaderboard <= 0) {
						  HideAndShowLeaderboard();
						}
					}
					else if(interpolator == inters[3]) {
						switch(type) {
							case RSMissionsType.ResultScreen :
								RSMissionIconManager.Instance.AllIconsOpened();
								break;
							case RSMissionsType.Pause :
								RSMissionIconManager.PauseInstance.AllIconsOpened();
								break;
						}
					}
				break;
			case InterpolationState.Hide :
				if(interpolator == interShow) {
					wings[0].NeedTooltipControl = false;
				} else if(interpolator == inters[3]) {
					switch(type) {
						case RSMissionsType.ResultScreen :
							RSManager.MissionAnimationEnd(true);
							break;
						case RSMissionsType.Pause :
							InGamePauseMenu.GetInstance().MissionAnimationEnd(true);
							break;
					}
				}
				break;
		}
	}
	
	/// <summary>
	/// Routes to the icon manager instance that matches this panel's type.
	/// </summary>
	private void ShowMissionIcon(int pos, IconType icon, bool compleated) {
		switch(type) {
			case RSMissionsType.ResultScreen :
				RSMissionIconManager.Instance.Show(pos, icon, compleated);
				break;
			case RSMissionsType.Pause :
				RSMissionIconManager.PauseInstance.Show(pos, icon, compleated);
				break;
		}
	}
	
	private void HideMissionIcon(int pos) {
		switch(type) {
			case RSMissionsType.ResultScreen :
				RSMissionIconManager.Instance.Hide(pos);
				break;
			case RSMissionsType.Pause :
				RSMissionIconManager.PauseInstance.Hide(pos);
				break;
		}
	}
	
	/// <summary>
	/// Restarts the time counter and sets showDelay, so Update calls MoveScrolls each frame until
	/// the last scroll is back.
	/// </summary>
	private void AnimateShow() {
		showDelay = true;
		time = 0;
		wings[0].NeedTooltipControl = false;
	}
	
	/// <summary>
	/// Refreshes the first three scrolls from TaskController. A scroll with a task switches to its
	/// description, and one without a task is hidden.
	/// </summary>
	public void UpdateTasks() {
		for(int i = 0; i < 3; ++i) {
			if(TaskController.Instance.GetTask(i) != null) {
				scrolls[i].State = MissionScrollState.Description;
				scrolls[i].Show(type == RSMissionsType.ResultScreen);
			} else
				scrolls[i].Hide();
		}
	}

	private void Update() {
		if(visible) {
			if(type == RSMissionsType.ResultScreen) {
				// The leaderboard countdown applies only to the result-screen panel.
				if(delayBeforeShowLeaderboard > 0) {
					delayBeforeShowLeaderboard -= Time.deltaTime;
					// When two seconds or less remain, the coins are sent to their targets once.
					// If none moved and no mission was newly completed, the remaining wait is
					// dropped to zero.
					if(delayBeforeShowLeaderboard <= 2 && canCoinsMoved) {
						if(coinsResult != null) {
							int count = 0;
							foreach(var coinResult in coinsResult) {
								count += coinResult.MoveToTarget() ? 1 : 0;
							}
							if(count < 1 && !isNeedDelayWithStars)
								delayBeforeShowLeaderboard = 0;
						}
						canCoinsMoved = false;
					}
				} else {
					// This value marks that AfterFirstDelay has already run, so the call happens a
					// single time. The mark stays until delayBeforeShowLeaderboard is set again.
					if(delayBeforeShowLeaderboard != -100500f) {
						RSManager.AfterFirstDelay();
						delayBeforeShowLeaderboard = -100500f;
					}
				}
			}
			if(delay) {
				// Uses fixedDeltaTime while the time scale is zero, because deltaTime is then zero
				// and the sequence would stall on the pause menu.
				time += Time.timeScale == 0 ? Time.fixedDeltaTime : Time.deltaTime;
				if(!hided[0] && time >= hideIntervals[0]) {
					wings[0].NeedTooltipControl = false;
					hided[0] = true;
					for(int i = 0; i < scrolls.Length; ++i) {
						scrolls[i].SetActiveButtons(false);
					}
					Interpolator inter = inters[0];
					inter.SetFrom(plateNormalPos);
					// Slides the plate left by the camera width plus a margin, so it ends up off
					// screen.
					inter.SetTo(plateNormalPos - new Vector3(UIComponentCamera.cameraWidth + 6.65f, 0));
					inter.SetState(InterpolationState.ShowUp);
					inter.Play();
					if(headerInterpolator) {
						headerInterpolator.SetState(InterpolationState.ShowUp);
						headerInterpolator.Play();
					}
				}
				// Called with false on every frame while delay is set. The call with true comes
				// from InterpolationEnd once the last scroll has left.
				switch(type) {
					case RSMissionsType.ResultScreen :
						RSManager.MissionAnimationEnd(false);
						break;
					case RSMissionsType.Pause :
						InGamePauseMenu.GetInstance().MissionAnimationEnd(false);
						break;
				}
				// Each scroll i-1 hides its title, shows a mission icon marking whether its
				// objective reached full progress, and slides off. Handling the last scroll clears
				// delay and ends the sequence.
				for(int i = 1; i < hided.Length; ++i) {
					if(!hided[i] && time >= hideIntervals[i]) {
						scrolls[i - 1].SetTittleVisible(false);
						if(scrolls[i - 1].CurrentObjective != null)
							ShowMissionIcon(i - 1, IconType.Death, scrolls[i - 1].CurrentObjective.CurrentProgress >= 1);
						hided[i] = true;
						Interpolator inter = inters[i];
						inter.SetFrom(scrollsNormalPos[i - 1]);
						inter.SetTo(scrollsNormalPos[i - 1] - new Vector3(UIComponentCamera.cameraWidth + 2.65f, 0));
						inter.SetState(InterpolationState.ShowUp);
						inter.Play();
						if(i == hided.Length - 1) {
							delay = false;
						}
						// Listening to the scroll interpolators is how InterpolationEnd sees
						// inters[3] finish.
						inter.SetListener(this);
					}
				}
			}
			if(showDelay) {
				time += Time.timeScale == 0 ? Time.fixedDeltaTime : Time.deltaTime;
				MoveScrolls();
			}
		}
	}

	/// <summary>
	/// Reverses the slide-out for each part flagged in hided once time reaches 0.2 s. The plate
	/// plays Hide and the scroll buttons become active again. For each scroll, the icon is removed,
	/// the title is restored and the Hide state is played. Handling the last scroll clears
	/// showDelay.
	/// </summary>
	public void MoveScrolls() {
		if(hided[0] && time >= showIntervals[0]) {
			if(headerInterpolator) {
				headerInterpolator.SetState(InterpolationState.ShowUp);
				headerInterpolator.Play();
			}
			hided[0] = false;
			for(int i = 0; i < scrolls.Length; ++i) {
				scrolls[i].SetActiveButtons(type == RSMissionsType.ResultScreen);
			}
			Interpolator inter = inters[0];
			inter.SetState(InterpolationState.Hide);
			inter.Play();
		}
		for(int i = 1; i < hided.Length; ++i) {
			if(hided[i] && time >= showIntervals[i]) {
				hided[i] = false;
				scrolls[i - 1].SetTittleVisible(true);
				Interpolator inter = inters[i];
				switch(type) {
					case RSMissionsType.ResultScreen :
						RSMissionIconManager.Instance.Hide(i - 1);
						break;
					case RSMissionsType.Pause :
						RSMissionIconManager.PauseInstance.Hide(i - 1);
						break;
				}
				inter.SetState(InterpolationState.Hide);
				inter.Play();
				if(i == hided.Length - 1)
					showDelay = false;
				inter.SetListener(this);
			}
		}
	}
	
	private void Awake() {
		// The type field picks which static slot this panel fills, so a result-screen panel and a
		// pause panel can exist side by side.
		switch(type) {
			case RSMissionsType.ResultScreen :
				instance = this;
				break;
			case RSMissionsType.Pause :
				pauseInstance = this;
				break;
		}
		head = GetComponentInChildren<InGameToolTipHead>();
		interShow = GetComponent<Interpolator>();
		interShow.SetListener(this);
		normalPos = transform.localPosition;
		wings = sheeps.GetComponentsInChildren<SheepWingsTooltip>();
		foreach(SheepWingsTooltip wing in wings) {
			wing.NeedTooltipControl = false;
		}
		plateNormalPos = plate.transform.localPosition;
		scrollsNormalPos = new Vector3[scrolls.Length];
		inters[0] = plate.GetComponent<Interpolator>();
		for(int i = 0; i < scrolls.Length; ++i) {
			scrollsNormalPos[i] = scrolls[i].transform.localPosition;
			// The inters array has four slots, so this loop needs at most three scrolls.
			inters[i + 1] = scrolls[i].transform.GetComponent<Interpolator>();
		}
		if(header != null) {
			headerInterpolator = header.GetComponent<Interpolator>();
			if(headerInterpolator != null) {
				headerInterpolator.SetFrom(header.transform.localPosition);
				// The header's interpolator moves between its current position and a point 2 units
				// to the right.
				headerInterpolator.SetTo(header.transform.localPosition + new Vector3(2, 0));
			}
		}
		// Registers as an IMainThread listener. LevelStart is the only callback here that does
		// work.
		MainThread.GetInstance().AddListener(this);
		ForceHide();
	}

	private int missionStarsInStart;
	private GloryRank rankInStart;

	/// <summary>
	/// Takes a snapshot of stars and rank at level start for the progress bar in Show.
	/// </summary>
	public void LevelStart() {
		missionStarsInStart = GameInfo.MissionStars;
		rankInStart = Glory.CurrentRank;
	}

	public void LevelEnd() {
	}

	public void PlayerDeath() {
	
	}
	
	public void PlayerFinish() {

	}

	public void PlayerDeathStart() {
	
	}

	/// <summary>
	/// Created on first use under the middle sprite, then placed and scaled. Later reads return the
	/// same panel.
	/// </summary>
	protected MissionStarsPanel starsPanel {
		get{
			if (_starsPanel == null){
				_starsPanel = MissionStarsManager.Instance.CreateStarsPanel(
							start: 10,
							root: middle.transform,
							localPosition: Vector3.zero);
				_starsPanel.SelfTransform.localPosition = new Vector3(0f, 3.3f, -5f);
				_starsPanel.SelfTransform.localScale = new Vector3(0.6f, 0.6f, 1f);
			}
			return _starsPanel;
		}
	}
}
