/*
 * Shows a row of star slots and animates earned mission stars into it. Each star flies from an
 * icon slot into the next free panel slot; once the panel is full and every flight has landed, all
 * panel stars fly to the current medal, the medal is shown, the row is rebuilt, and stars that
 * arrived while it was full are replayed. Three counters tie the animation callbacks together:
 * starsCount counts filled slots, starsCounter counts flights still heading to the panel, and
 * starsCounterToMedal counts flights still heading to the medal. Update separately runs a periodic
 * shine wave across the visible stars.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class MissionStarsPanel : MonoBehaviour
{
	[SerializeField] MissionStarSlotInPanel starSlotInPanelPrefab = null;
    [SerializeField] MissionStar starPrefab = null;
	
    Transform selfTransform;

    List<MissionStarSlotInPanel> slots = new List<MissionStarSlotInPanel>();
    List<MissionStar> stars = new List<MissionStar>();
    /// <summary>
    /// Stars that arrived while every visible slot was filled, kept with their source slot id so
    /// they can be flown in again after the medal empties the panel.
    /// </summary>
    Queue<DeferredStar> deferredStars = new Queue<DeferredStar>();
    int visibleSlotsCount;
    int starsCount;
    int starsCounter;
    int starsCounterToMedal;

    /// <summary>
    /// Seconds between shine waves; currentShineInterval counts down to zero and is parked at a
    /// large negative sentinel while a wave runs.
    /// </summary>
    private float shineInterval = 4.0f;
    private float currentShineInterval = 4.0f;

    public Transform SelfTransform {
        get {
            return selfTransform;
        }
    }

    public int VisibleSlotsCount
    {
        get { return visibleSlotsCount; }
    }

    public bool IsVisible {
        set {
            if (value) {
                SetupSlots(false);
            } else {
                HideAllSlots();
            }
        }
    }
    
	void Awake()
	{
        selfTransform = transform;
		
		MissionStarSlotInPanel slot = null;
        MissionStar star = null;
        // Builds a pool of ten slots with one star each, so at most ten slots can be shown;
        // SetupSlots indexes both lists by the same position.
        for (int i = 0; i < 10; i++) {
            slot = Instantiate(starSlotInPanelPrefab) as MissionStarSlotInPanel;
            slot.SelfTransform.parent = selfTransform;
            slots.Add(slot);          
            star = (MissionStar)Instantiate(starPrefab);
            star.SelfTransform.parent = slot.SelfTransform;
            star.SelfTransform.localPosition = new Vector3(-0.05f, 0f, -0.01f);
            star.SelfTransform.localScale = new Vector3(1.6f, 1.6f);
            stars.Add(star);
        }
        HideAllSlots();
        starsCount = Medals.Instance.StarsCountInPreviousTime;
	}

    void HideAllSlots() {
        foreach (MissionStarSlotInPanel item in slots) {
            item.gameObject.SetActiveRecursively(false);
        }
    }

    public void SetupSlots(bool afterAnimation) {
        HideAllSlots();
        if (afterAnimation) {
            // After the medal animation the counts must be refreshed before the slot count is read
            // below.
            Medals.Instance.RefreshCounts(LocationManager.GetPreloadedLocation());
        }
        visibleSlotsCount = Medals.Instance.StarsSlotsCountInPreviousTime;
        // Slots are centred 1.25 units apart: for 3 slots totalSpace is 2.5 and the slots sit at
        // -1.25, 0 and 1.25.
        float offset = 1.25f;
        float totalSpace = (visibleSlotsCount - 1) * offset;
        float startPos = -totalSpace / 2;
        for (long i = 0; i < visibleSlotsCount; i++) {
            slots[(int)i].SelfTransform.localPosition = new Vector3(startPos + offset * i, 0f, 0f);
            slots[(int)i].gameObject.active = true;
            stars[(int)i].IsVisible = i < starsCount;
        }
        currentShineInterval = this.shineInterval;
    }

    /// <summary>
    /// Replaying a star enqueues it again if the panel fills up again, so the loop stops after ten
    /// replays and drops whatever is still queued.
    /// </summary>
    private void ResumeStarsAnimation() {
        int maxResumeIterations = 10;
        while (deferredStars.Count > 0) {
            DeferredStar ds = deferredStars.Dequeue();
            PlayStarFlyFromIconSlot(ds.slotId, ds.star);
            maxResumeIterations--;
            if (maxResumeIterations <= 0) {
                Debug.LogWarning("Stars overflow");
                deferredStars.Clear();
                break;
            }
        }
    }

    /// <summary>
    /// Only the last star reaching the medal acts: it shows the medal, empties the panel, rebuilds
    /// it with refreshed counts and then replays the deferred stars, in that order so they find
    /// free slots.
    /// </summary>
    private void PlayAfterMoveToMedal() {
        starsCounterToMedal--;
        if (starsCounterToMedal <= 0) {
            MissionStarsManager.Instance.PlaySoundByIndex(5);
            starsCounterToMedal = 0;
            Medals.Instance.ShowMedalsOnCurrentLocation(true);
            starsCount = 0;
            SetupSlots(true);
            ResumeStarsAnimation();
        }
    }
    
    /// <summary>
    /// Acts only when the last flight has landed and the panel is full, sending every panel star to
    /// the last medal position and counting them in starsCounterToMedal.
    /// </summary>
    private void PlayDeferredStars() {
        starsCounter--;
        if (starsCounter <= 0) {
            starsCounter = 0;
            if (starsCount >= visibleSlotsCount) {
                if (RSTooltip.delayBeforeShowLeaderboard > 0f) {
                    // Extends the leaderboard tooltip delay for the medal animation, but only if a
                    // delay is already pending.
                    RSTooltip.delayBeforeShowLeaderboard += 2f;
                }
                for (int i = 0; i < starsCount; i++) {
                    starsCounterToMedal++;
                    stars[i].StartMoveFromPanelToMedal(
                        Medals.Instance.GetLastMedalPosition(LocationManager.GetPreloadedLocation()),
                        () => {
                        
                        this.PlayAfterMoveToMedal();
                    });
                }
                MissionStarsManager.Instance.PlaySoundByIndex(4);
            }
            
        }
    }

    public void PlayStarFlyFromIconSlot(int slotId, MissionStar starInIconSlot) {
        // When full, starsCount is clamped to the slot count and the star waits in the queue
        // instead of taking a slot.
        if (starsCount >= visibleSlotsCount) {
            starsCount = visibleSlotsCount;
            deferredStars.Enqueue(new DeferredStar(starInIconSlot, slotId));
        }
        else {
            starsCounter++;
            stars[starsCount].SelfTransform.localPosition = new Vector3(-0f, 0f, -0.01f);
            stars[starsCount].SelfTransform.localScale = new Vector3(1.6f, 1.6f);
            // Later icon slots start later: slot 0 waits 0.5 s and slot 2 waits 1.5 s.
            stars[starsCount].StartMoveFromIconToPanel(starInIconSlot, () => {
                this.PlayDeferredStars();
            }, (slotId+1) * 0.5f, slotId);
            starsCount++;
        }

        if (RSTooltip.delayBeforeShowLeaderboard > 0f)
        {
            RSTooltip.delayBeforeShowLeaderboard += 0.25f;
        }
    }
	
    /// <summary>
    /// Yields at least one frame even for a zero delay, then shines star i. The last star in the
    /// list, or the last visible one before a hidden one, restarts the countdown for the next wave;
    /// the index test comes first so stars[i+1] is never read past the end.
    /// </summary>
    private IEnumerator StarShineWithDelay(int i, float delay) {
        do {
            delay -= Time.fixedDeltaTime;
            yield return true;
        } while(delay > 0f);
        stars[i].PlayShineAnimation();
        if ((i == stars.Count - 1) || (stars[i].IsVisible && !stars[i+1].IsVisible)) {
            currentShineInterval = this.shineInterval;
        }
    }

    void Update() {
        if (currentShineInterval <= 0.0f) {
            // Fires once per countdown: visible star i shines 0.1 × i s later, and the sentinel
            // blocks this branch until StarShineWithDelay or SetupSlots resets the interval, so
            // with no visible star it stays parked.
            if (currentShineInterval > -100500f) {
                for (int i = 0; i < stars.Count; i++) {
                    if (stars[i].IsVisible) {
                        StartCoroutine(StarShineWithDelay(i, 0.1f * i));
                    }
                }
                currentShineInterval = -100500f;
            }
        } else {
            currentShineInterval -= Time.fixedDeltaTime;
        }
    }

    class DeferredStar {
        public MissionStar star;
        public int slotId;

        public DeferredStar(MissionStar star, int slotId) {
            this.star = star;
            this.slotId = slotId;
        }
    }
}
