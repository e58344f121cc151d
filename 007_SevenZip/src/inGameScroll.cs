/*
 * Shows one mission slot on a scroll panel. SetMission binds the slot index and fills the icon,
 * text and progress; Show lays out the buttons, text and star for the current MissionScrollState;
 * Hide switches the panel off. The mission is read from TaskController on every access through
 * currentObjective, so the scroll keeps no copy of it. At level end a Success scroll animates its
 * well-done stamp in Update, delayed behind earlier completed slots, and then plays the stamp
 * sound. Level start and end reach it as a MainThread listener registered in Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class inGameScroll : MonoBehaviour, IMainThread {
	private const string MEGASTAR_NAME = "megastar_for_icons";
	private const string NORMSTAR_NAME = "star_for_icons";
	public const string STAMP_SOUND = "Objectives/Stamp";
	/// <summary>
	/// Descriptions longer than this get one line break at the last space at or before this index.
	/// </summary>
	private const int MAX_CHARS_IN_STRING = 30;
	private const float ANIMATION_TIME = 0.12f;
	private const float DELAY = 0.5f;
	
	[SerializeField]
	private IconController icon;
	[SerializeField]
	private InGameScrollProgressBar progressBar;
	[SerializeField]
	private exSpriteFont text;
	[SerializeField]
	private InGameCancelMissionButton cancelButton;
	[SerializeField]
	private InGameScrollBackButton backButton;
	[SerializeField]
	private exSprite[] starsArray;
	[SerializeField]
	private exSprite wellDoneSprite;
	[SerializeField]
	private InGameScrollTittle tittle;
	[SerializeField]
	private RSCoinResult coinResult;

    /// <summary>
    /// Reloaded from delayBeforeShowWellDone on every Show; the stamp animation waits until this
    /// countdown runs out.
    /// </summary>
    private float delayBeforeShowWellDoneValue;

    [SerializeField]
    private float delayBeforeShowWellDone = 0.25f;
	

    public Task CurrentObjective
    {
        get
        {
            return currentObjective;
        }
    }
    /// <summary>
    /// Looks the task up by slotId on every read; Show and SetMission treat null as an empty slot
    /// and hide the scroll.
    /// </summary>
    private Task currentObjective
    {
        get
        {
            return TaskController.Instance.GetTask(slotId);
        }
    }

	public bool Enabled { get; set; }
	
    public MissionScrollState State
    {
        get
        {
            return currentState;
        }
        set
        {
            currentState = value;
        }
    }
	
	private int slotId;
    private bool needAnimateWellDone = false;
    private float animationTime = 0f;
	
    private Vector2 normalWellDoneScale;
    private Vector2 bigWellDone;

    private MissionScrollState currentState;

	private bool m_gameEnded;

    private bool canTittleSwitchVisibility;

    /// <summary>
    /// Does nothing while canTittleSwitchVisibility is false, which LevelStart sets; when allowed,
    /// it shows the award as a coin title.
    /// </summary>
    public void SetTittleVisible(bool visible)
    {
        if (!canTittleSwitchVisibility)
        {
            return;
        }

        if (visible)
        {
            tittle.Show(ScrollTittleType.Coins, currentObjective.Award.ToString());
        }
        else
        {
            tittle.Hide();
        }
    }

	private void Awake() {
		MainThread.GetInstance().AddListener(this);
        m_gameEnded = false;
		
		normalWellDoneScale = wellDoneSprite.scale;
		// The stamp starts at three times its normal size and shrinks back over ANIMATION_TIME.
		bigWellDone = normalWellDoneScale * 3.0f;
	}
	
	protected MissionStarSlot _starSlot;
	protected MissionStar _star;
	
	/// <summary>
	/// Each read calls CreateStarSlotForIcon for this slotId and places the result 0.7 units below
	/// the icon at 0.6 scale.
	/// </summary>
	protected MissionStarSlot starSlot {
		get {
            _starSlot = MissionStarsManager.Instance.CreateStarSlotForIcon(transform, Vector3.zero, slotId);
			_starSlot.SelfTransform.position = icon.transform.position + new Vector3(0f, -0.7f);
			_starSlot.SelfTransform.localScale = new Vector3(0.6f, 0.6f, 1f);
			return _starSlot;
		}
	}
	
	/// <summary>
	/// Reads starSlot first, so each read also places the slot again before requesting the star at
	/// a small offset from it, scaled 1.2.
	/// </summary>
	protected MissionStar star {
		get {
            _star = MissionStarsManager.Instance.CreateStarForIcon(starSlot.SelfTransform, new Vector3(-0.05f, 0f, -0.01f), slotId);
			_star.SelfTransform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
			return _star;
		}
	}
	
	void Update() {
		if (needAnimateWellDone) {

            if (delayBeforeShowWellDoneValue > 0f)
            {
                delayBeforeShowWellDoneValue -= Time.deltaTime;
                return;
            }
 
            // Under a zero timeScale deltaTime is 0, so fixedDeltaTime is used instead to keep the
            // animation advancing.
            animationTime += (Time.deltaTime == 0) ? Time.fixedDeltaTime : Time.deltaTime;
            
            int missionsInCompletion = 0;
			
			// Each completed slot before this one delays the stamp by ANIMATION_TIME, so stamps
			// land in slot order; slot 2 with slots 0 and 1 done starts after 0.5 + 2 * 0.12 =
			// 0.74 s.
			for (int i = 0; i < slotId; ++i) {
                if (TaskController.Instance.GetTask(i).CurrentProgress >= 1) {
					++missionsInCompletion;
				}
			}
			
			float correctionTime = ANIMATION_TIME * missionsInCompletion;
			float timeToAnimate = DELAY + correctionTime;
			
            if (animationTime < timeToAnimate) {
				return;
			}
			
            // When the 0.12 s shrink is over, the stamp snaps to normal size and the coin result
            // shows if all medals were already collected. The flag then clears and the stamp sound
            // plays once on this slot's audio source.
            if (animationTime - timeToAnimate >= ANIMATION_TIME) {
				wellDoneSprite.scale = normalWellDoneScale;

                if (coinResult != null && Medals.Instance.IsAllMedalsCollectedOnCurrentLocationInPreviousTime)
                {
					coinResult.SetText(currentObjective.Award.ToString());
					coinResult.Show();
				}
												
				needAnimateWellDone = false;
                SoundsPlayer.Instance.PlayFolder(
					UISourcesStorage.Instance.AudioSourceScrolls[slotId],
					STAMP_SOUND, QueueType.NotEnqueueForce
				);
			}
						
			// Lerps from 3x to normal size by the elapsed fraction of ANIMATION_TIME; this still
			// runs in the finishing frame, and the cleared flag stops later updates.
			wellDoneSprite.scale = MathUtil.LerpClamp(bigWellDone, normalWellDoneScale, (animationTime - timeToAnimate) / ANIMATION_TIME);
			wellDoneSprite.ForceUpdateMesh(wellDoneSprite.GetComponent<MeshFilter>().sharedMesh);
		}
	}
	
	/// <summary>
	/// At level start every scroll returns to Description, and title switching is locked.
	/// </summary>
	public void LevelStart() {
		m_gameEnded = false;
        currentState = MissionScrollState.Description;
        canTittleSwitchVisibility = false;
	}
    
    public void LevelEnd(){
		m_gameEnded = true;
	}
    
    public void PlayerDeath() {}
    
    public void PlayerFinish() {}
    
    public void PlayerDeathStart() {}

	/// <summary>
	/// The slot is stored first because currentObjective reads it; an empty slot hides the scroll
	/// instead.
	/// </summary>
	public void SetMission(int slotId) {
		this.slotId = slotId;
		if (currentObjective == null) {
			Hide();
			return;
		}
		
		SetMissionText();
		icon.SetIcon(currentObjective.IconTypeInUI);
        icon.SetStarsByDifficult(1);
        progressBar.SetProgress(currentObjective.CurrentProgress);
	}
	
	public void SetActiveButtons(bool active) {
		if (cancelButton != null) {
			if (active) {
				cancelButton.Show();
			} else {
				cancelButton.Hide();
			}
		}
	}

    public void Show(bool gameEnd = false)
    {
        delayBeforeShowWellDoneValue = delayBeforeShowWellDone;
		
        var sprites = transform.GetComponentsInChildren<exPlane>();
        foreach(var s in sprites) {
            s.enabled = true;
        }
        
        if (currentObjective == null) {
            Hide();
            return;
        }
        
        // A completed mission moves to Success unless it is already ThankYou, so a thank-you
        // screen is kept.
        if (currentObjective.CurrentProgress >= 1 && currentState != MissionScrollState.ThankYou) {
            currentState = MissionScrollState.Success;
        }

        icon.SetIcon(currentObjective.IconTypeInUI);
        progressBar.SetProgress(currentObjective.CurrentProgress);
        
        wellDoneSprite.enabled = false;
        // The stamp animates only when shown at game end in Success; otherwise the Success branch
        // shows it at full size at once.
        needAnimateWellDone = gameEnd && (currentState == MissionScrollState.Success);
        animationTime = 0f;
		SetActiveButtons(gameEnd);
		starSlot.IsVisible = true;
        // The star shows only when CurrentProgress is at least 1, Progress is below 2, and not all
        // medals were collected before; that is the case where the reward is a star rather than
        // coins.
        bool isStarVisible = currentObjective.CurrentProgress >= 1f &&
            currentObjective.Progress < 2f && !Medals.Instance.IsAllMedalsCollectedOnCurrentLocationInPreviousTime;
        
		star.IsVisible = isStarVisible;
        
        // The fly animation plays only while the result screen is shown and flagged as shown after
        // results.
        if (isStarVisible &&
            RSManager.CurState == ResultScreenState.ShowResultScreen &&
            RSManager.IsShowedAfterResults)
        {
          	MissionStarsManager.Instance.PlayStarFlyFromIconSlot(slotId, star);
        }
		
        // Each state sets the icon, buttons, progress bar and text itself; Terms, Confirm and
        // NoMoney are reset to Description by Hide.
        switch (currentState) {
            case MissionScrollState.Description: {
                    icon.EnableIcon();
                    SetMissionText();
                    backButton.Hide();
                    if (gameEnd) {
                        cancelButton.Show();
                    } else {
                        cancelButton.Hide();
                    }
                    progressBar.Show();
                    tittle.Hide();
                }
                break;
                
            case MissionScrollState.Terms: {
                    icon.DisableIcon();
                    backButton.Show();
                    cancelButton.Show();
                    progressBar.Hide();
                    SetBuyText();
                    icon.SetStarsByDifficult(0);
                    tittle.Hide();
                }
                break;
                
            case MissionScrollState.Confirm: {
                    icon.DisableIcon();
                    backButton.Show();
                    progressBar.Hide();
                    cancelButton.Show();
                    icon.SetStarsByDifficult(0);
                    SetText("Are you sure?");
                    tittle.Hide();
                    
                }
                break;
                
            case MissionScrollState.ThankYou: {
                    icon.EnableIcon();
                    icon.SetStarsByDifficult(0);
                    backButton.Hide();
                    progressBar.Hide();
                    if (m_gameEnded) {
                        cancelButton.Show();
                    } else {
                        cancelButton.Hide();
                    }
                    SetText("Thank you!");
                    tittle.Hide();
                
                    // Here the star and its flight depend on Progress below 2 alone, without the
                    // medal check used above.
                    if (currentObjective.Progress < 2f) {
                        star.IsVisible = true;
                        MissionStarsManager.Instance.PlayStarFlyFromIconSlot(slotId, star);
                    }
                }
                break;
            case MissionScrollState.NoMoney: {
                    icon.EnableIcon();
                    backButton.Hide();
                    progressBar.Hide();
                    cancelButton.Show();
                    SetText("No money - no honey, darling!\nRun it yourself!");
                    tittle.Hide();
                    
                }
                break;
            case MissionScrollState.Success: {
                    icon.EnableIcon();
                    backButton.Hide();
                    progressBar.Hide();
                    if (m_gameEnded) {
                        cancelButton.Show();
                    } else {
                        cancelButton.Hide();
                    }
                    SetMissionText();
                    // At game end the stamp starts at zero scale, so it stays invisible through
                    // the delay until Update jumps it to 3x and shrinks it.
                    wellDoneSprite.scale = gameEnd ? Vector2.zero : normalWellDoneScale;
                    wellDoneSprite.ForceUpdateMesh(wellDoneSprite.GetComponent<MeshFilter>().sharedMesh);
                    wellDoneSprite.enabled = true;
                    
                }
                break;

        }
    }

    public void Hide()
    {
        var sprites = transform.GetComponentsInChildren<exPlane>();
        foreach(var s in sprites) {
            s.enabled = false;
        }
        
        needAnimateWellDone = false;
        
        // Terms, Confirm and NoMoney fall back to Description, while Description, ThankYou and
        // Success are kept, so the next Show reopens them.
        switch (currentState) {
            case MissionScrollState.Description: {
                } break;
            case MissionScrollState.Terms: {
                    currentState = MissionScrollState.Description;
            } break;
            case MissionScrollState.Confirm: {
                    currentState = MissionScrollState.Description;
            } break;
            case MissionScrollState.ThankYou: {
            } break;
            case MissionScrollState.NoMoney: {
                    currentState = MissionScrollState.Description;
            } break;
            case MissionScrollState.Success: {
            } break;
        }
        tittle.Hide();
        cancelButton.Hide();
		
		// Both getters go through MissionStarsManager again before their visibility is cleared.
		starSlot.IsVisible = false;
		star.IsVisible = false;
    }
	
	private void HideStars() {
		foreach (var s in starsArray) {
			s.enabled = false;
		}
	}
	
	private void SetMissionText() {
		string t = currentObjective != null ? currentObjective.Description : String.Empty;
		if (t.Length > MAX_CHARS_IN_STRING) {
			// Scans back from index 30, which is valid since the length exceeds 30, and turns the
			// first space found into a line break; a text with no space from 1 to 30 stays on one
			// line.
			for (int i = MAX_CHARS_IN_STRING; i > 0; --i) {
				if (t[i] == '\u0020') {
					t = t.Remove(i, 1);
					t = t.Insert(i, "\n");
					break;
				}
			}
		}
		
        string reward = string.Empty;
        // The reward is the coin award once all medals of the location were collected before, and
        // one star otherwise.
        if (Medals.Instance.IsAllMedalsCollectedOnCurrentLocationInPreviousTime) {
            reward = currentObjective.Award + " coins";
        }
        else {
            reward = "1 star";
        }

        // A text already broken gets ". Reward: ..." on its second line; a one-line text gets the
        // reward on a new line.
        t += (currentObjective != null) ? ((t.Contains("\n")) ? ". " : ".\n") + "Reward: " + reward
			: String.Empty;
		text.text = t;
	}
	
	private void SetBuyText() {
        string reward = string.Empty;
        if (Medals.Instance.IsAllMedalsCollectedOnCurrentLocationInPreviousTime)
        {
            reward = currentObjective.Award + " coins";
        }
        else
        {
            reward = "1 star";
        }

        // Uses the same reward rule as the mission text, plus the task's SkipCost.
        string t = "Finish it and get " + reward + "!\nOr you can skip it for " + currentObjective.SkipCost + " coins.";
		text.text = t;
	}
	
	private void SetText(string newText) {
		text.text = newText;
	}
}
