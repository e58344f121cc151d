/*
 * Keeps a fixed catalogue of objectives and assigns some of them to three slots. It tracks
 * progress on the slotted objectives and stores both per-objective progress and the slot
 * assignment in player prefs. RestoreObjectives builds the catalogue once, LoadProgress applies
 * saved JSON to it, and TryLoadSlots puts saved IDs back into slots. LevelStart runs that sequence
 * before SetNewObjective fills empty or completed slots. Gameplay code reports events through the
 * ChangeProgress and SetZeroProgress methods, which touch only unfinished slotted objectives and
 * notify registered listeners on completion. The cloud methods export and import the same state as
 * ID lists and progress messages.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EvreRio.Net.Protocol;

public class ObjectiveController : MonoBehaviour, IMainThread {
	/// <summary>
	/// Player-prefs key for the JSON array that holds every objective's progress. SaveObjectives
	/// and SetObjectives write it; LoadOrRestoreObjectives and GetObjectives read it.
	/// </summary>
	const string OBJECTIVES_KEY = "Missions";
	/// <summary>
	/// Combined with a slot index, for example "Slot_2", to store the ID of the unfinished
	/// objective in that slot.
	/// </summary>
	const string SLOT_PREFIX = "Slot_";
	/// <summary>
	/// Number of slots. The two-entry groups array in SetNewObjective and its special handling of
	/// slot 2 both assume this is 3.
	/// </summary>
	public const int MAX_ACTIVE = 3;
	public const float MULTY_START = 1.2f;
	private static ObjectiveController m_instance = null;
	/// <summary>
	/// A slot is null until filled. Filled slots reference the same objects held in m_objectives,
	/// so progress added through a slot is what SaveObjectives later writes.
	/// </summary>
	private Objective[] m_slots = new Objective[MAX_ACTIVE];
	/// <summary>
	/// The full catalogue, filled once by RestoreObjectives; every lookup by ID searches it in
	/// order.
	/// </summary>
	private List<Objective> m_objectives = new List<Objective>();
	/// <summary>
	/// Receives ObjectiveCompleated calls in registration order; nothing here removes entries.
	/// </summary>
	private List<IObjectiveEvent> m_listeners = new List<IObjectiveEvent>();

	/// <summary>
	/// Award and ransom amounts per tier, indexed 0 to 3. A tier-n catalogue entry uses index n-1;
	/// most per-run chains take the Trial tables.
	/// </summary>
	private static readonly int[] awardHit = new int[] { 100, 250, 500, 1000 };
	private static readonly int[] awardHitTrial = new int[] { 50, 100, 250, 500 };
	private static readonly int[] ransomHit = new int[] { 200, 500, 100, 2000 };
	private static readonly int[] ransomHitTrial = new int[] { 100, 200, 500, 1000 };

	/// <summary>
	/// Creates the controller lazily on a new GameObject when none exists. Unity runs Awake inside
	/// AddComponent, so m_instance is already set before the assignment here.
	/// </summary>
	public static ObjectiveController Instance {
		get {
			if (m_instance == null) {
				GameObject go = new GameObject("ObjectiveController");
				m_instance = go.AddComponent<ObjectiveController>();
			}
			return m_instance;
		}
	}

	public Objective[] Slots {
		get { return m_slots; }
	}

	/// <summary>
	/// Awake overwrites m_instance, so a later instance replaces an earlier one as the value
	/// Instance returns. Registration with MainThread happens only if MainThread already exists at
	/// this moment.
	/// </summary>
	void Awake() {
		m_instance = this;
		if (MainThread.GetInstance() != null) {
			MainThread.GetInstance().AddListener(m_instance);
		}
	}

	/// <summary>
	/// Loading must come first so that saved slots are back in place before the loop decides which
	/// slots need a new objective.
	/// </summary>
	public void LevelStart() {
		LoadOrRestoreObjectives();
		TryLoadSlots();
		for (int i=0; i<m_slots.Length; i++) {
			// A slot restored with a completed objective is refilled here, as is a slot that
			// stayed empty.
			if (m_slots[i] == null || m_slots[i].Comleated) {
				SetNewObjective(i);
			}
		}
	}

	public void LevelEnd() {
		Save();
	}

	/// <summary>
	/// Runs the same loading as LevelStart without refilling slots; a slot with no saved ID keeps
	/// whatever it already held.
	/// </summary>
	public void LoadObjectivesFromLocalStorage() {
		LoadOrRestoreObjectives();
		TryLoadSlots();
	}

	/// <summary>
	/// Writes the slot map first and then the per-objective progress JSON.
	/// </summary>
	public void Save() {
		SaveSlotsInfo();
		SaveObjectives();
	}

	public void PlayerDeath() {
	}

	public void PlayerFinish() {
	}

	public void PlayerDeathStart() {
	}

	/// <summary>
	/// Pays the reward for each completed slot: coins, the objective-coin total, mission stars
	/// equal to Difficult, a counter and achievement progress. Nothing here records that a slot was
	/// paid, and completed slots stay in place until LevelStart replaces them.
	/// </summary>
	public void SaveObjectivesProgress() {
		Objective[] slots = this.Slots;
		for (int i = 0; i < slots.Length; i++) {
			if (slots [i].Comleated) {
				int award = slots [i].Award;
				GameInfo.SetTotalCoin (GameInfo.GetTotalCoin () + award);
				GameInfo.GetInstance ().AddTotalCoinObjectives (award);
				GameInfo.MissionStars += slots [i].Difficult;
				// Stored count of completed missions. Each completed slot raises it by one, and
				// the new value is submitted as a stat under the same name.
				int num = PlayerPrefsWrapper.GetInt ("mission_max", 0);
				num++;
				PlayerPrefsWrapper.SetInt ("mission_max", num);
				SollenexSDK.Instance.SubmitStat ("mission_max", num);
				// Fixed increments added once per completed slot.
				AchievementsListener.AddProgress ("ACHIEVEMENT_ID_PLACEHOLDER_1", 3.3333333333333335);
				AchievementsListener.AddProgress ("ACHIEVEMENT_ID_PLACEHOLDER_2", 0.33333333333333331);
			}
		}
	}

	/// <summary>
	/// Picks a replacement for one slot in two stages. It first looks for a priority-driven choice
	/// that follows how many objectives are already completed. Otherwise it picks at random from
	/// progressively looser candidate lists, then installs the result through ChangeObjective. An
	/// out-of-range slotId is ignored.
	/// </summary>
	public void SetNewObjective(int slotId) {
		if (slotId < 0 || slotId >= m_slots.Length) {
			return;
		}
		// The outgoing objective is kept so it can be excluded from the candidates and deactivated
		// by ChangeObjective.
		Objective former = m_slots[slotId];
		m_slots[slotId] = null;
		List<Objective> variants = new List<Objective>();
		// True for slots 1 and 2. A candidate's Global flag must equal this value, so slot 0 draws
		// non-global objectives and slots 1 and 2 draw global ones.
		var bCanBeGlobal = (slotId != 0);
		// Starts at 5 and drops to the lowest Difficult among the candidates. It is used later to
		// prefer the easiest candidates.
		int minDif = 5;
		// These counts cover the whole catalogue, including active and unavailable objectives,
		// because they are tallied before any filter below.
		int completedSimple = 0;
		int completedGlobal = 0;
		var priorities = new List<int>();
		var mapPriorityOb = new Dictionary<int, Objective>();
		foreach (Objective objective in m_objectives) {
			if (objective.Comleated) {
				if (objective.Global) {
					completedGlobal++;
				} else {
					completedSimple++;
				}
			}
			// A candidate must be repeatable or unfinished, not already in a slot, have its
			// prerequisites completed, match the slot's global rule, and differ from the outgoing
			// objective.
			if (objective.Comleated && !objective.Periodical) {
				continue;
			}
			if (objective.Active) {
				continue;
			}
			if (!IsAvailable(objective)) {
				continue;
			}
			if (objective.Global != bCanBeGlobal) {
				continue;
			}
			if (former != null && objective.ID == former.ID) {
				continue;
			}
			variants.Add(objective);
			// For each non-negative priority, the first candidate in catalogue order is kept and
			// later ones with the same priority are ignored. Negative priorities never enter the
			// map.
			if (objective.Priority >= 0 && !mapPriorityOb.ContainsKey(objective.Priority)) {
				mapPriorityOb.Add(objective.Priority, objective);
			}
			if (objective.Difficult < minDif) {
				minDif = objective.Difficult;
			}
		}
		// Turns each count into the next position. For example, 2 completed non-global objectives
		// make slot 0 look up priority 3.
		completedGlobal++;
		completedSimple++;
		// This branch handles the first global pick, when no global objective is completed yet and
		// a priority-0 candidate exists. Slot 2 takes priority 1 when it exists, and slot 1 takes
		// priority 0, so the two global slots start with different objectives.
		if (bCanBeGlobal && completedGlobal == 1 && mapPriorityOb.ContainsKey(0)){
			if (mapPriorityOb.ContainsKey(1)) {
				ChangeObjective(slotId, (slotId != 2) ? mapPriorityOb[0] : mapPriorityOb[1], former);
			} else {
				ChangeObjective(slotId, mapPriorityOb[0], former);
			}
			return;
		} else {
			// For global slots, this undoes the increment so completedGlobal again equals the
			// number completed. For example, 3 done gives 3.
			if (bCanBeGlobal) {
				completedGlobal--;
			}
			// Index of the other global slot: 2 when filling slot 0 or 1, and 1 when filling slot
			// 2.
			int num = (slotId != 2) ? 2 : 1;
			// If the other slot or the outgoing objective already has the priority equal to the
			// count, the target moves one step further. For example, filling slot 1 with 3 global
			// objectives done while slot 2 holds priority 3 looks up priority 4.
			if ((Slots[num] != null && Slots[num].Priority == completedGlobal) || (former != null && former.Priority == completedGlobal)) {
				completedGlobal++;
			}
		}
		// Non-global slots look up completedSimple (count plus one); global slots look up the
		// adjusted completedGlobal. When the map has no entry at that priority, selection falls
		// through to the random stage.
		if (mapPriorityOb.ContainsKey((!bCanBeGlobal) ? completedSimple : completedGlobal)){
			ChangeObjective(slotId, mapPriorityOb[(!bCanBeGlobal) ? completedSimple : completedGlobal], former);
			return;
		}
		Debug.Log("Random objective, completed = " + ((!bCanBeGlobal) ? completedSimple : completedGlobal));
		Objective newObjective = null;
		//check repeats
		string[] groups = new string[2];
		int gid = 0;
		for (int j=0; j < MAX_ACTIVE; j++) {
			if (j != slotId) {
				groups[gid] = (m_slots[j] != null) ? m_slots[j].GroupID : string.Empty;
				gid++;
			}
		}
		//only diff <= candidat diff
		var allVariants = new List<Objective>(variants);
		variants = new List<Objective>();
		// First random pool: candidates whose group differs from both other slots, whose
		// difficulty equals the lowest candidate difficulty, and whose priority is zero or
		// negative.
		foreach (Objective objective in allVariants) {
			if ((objective.GroupID != groups[0] && objective.GroupID != groups[1]) && 
			    objective.Difficult <= minDif &&
			    objective.Priority <= 0) {
				variants.Add(objective);
			}
		}
		// Second pool: the same group rule with any difficulty, but only unprioritized (negative)
		// entries.
		if (variants.Count == 0) {
			variants = new List<Objective>();
			foreach (Objective objective in allVariants) {
				if ((objective.GroupID != groups[0] && objective.GroupID != groups[1]) && 
				    objective.Priority < 0){
					variants.Add(objective);
				}
			}
		}
		// Third pool: every catalogue entry that is not active and has priority zero or below. It
		// ignores completion, prerequisites, the global rule and groups.
		if (variants.Count == 0) { 
			variants = new List<Objective>();
			foreach (Objective objective in m_objectives) {
				if (!objective.Active && objective.Priority <= 0) {
					variants.Add(objective);
				}
			}
			Debug.Log("NO OBJECTIVES!! USE ALL ACTIVE");
		}
		// Random.Range with int arguments excludes the upper bound, so each entry of the pool is
		// equally likely.
		int variantsNum = variants.Count;
		if (variantsNum > 0) {
			int rid = UnityEngine.Random.Range(0, variantsNum);
			newObjective = variants[rid];
		} else {
			// Last resort: any catalogue entry, active or not.
			newObjective = m_objectives[UnityEngine.Random.Range(0, m_objectives.Count)];
			Debug.Log("NO OBJECTIVES!!");
		}
		ChangeObjective(slotId, newObjective, former);
	}

	/// <summary>
	/// Deactivates the outgoing objective, resets the incoming one's progress to 0, marks it active
	/// and stores it in the slot. Only the slot map is persisted here; the progress JSON waits for
	/// Save or SaveObjectives.
	/// </summary>
	void ChangeObjective(int slotId, Objective newObjective, Objective oldObjective) {
		if (oldObjective != null) {
			oldObjective.Active = false;
		}
		newObjective.Progress = 0;
		newObjective.Active = true;
		m_slots[slotId] = newObjective;
		SaveSlotsInfo();
	}

	/// <summary>
	/// Finds the slot holding this exact object by reference and refills it. Returns false when the
	/// object is in no slot.
	/// </summary>
	public bool SetNewObjective(Objective ob) {
		for (int i=0; i<m_slots.Length; i++) {
			if (m_slots[i] == ob) {
				SetNewObjective(i);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Acts only while a survival level is playing. It resets every unfinished slot with this ID;
	/// completed slots keep their progress.
	/// </summary>
	public void SetZeroProgressByName(string objectiveID) {
		if (!GameInfo.GetInstance().IsSurvival || !MainThread.GetInstance().IsLevelPlaying) {
			return;
		}
		for (int i=0; i<m_slots.Length; i++) {
			if (m_slots[i] != null && m_slots[i].ID == objectiveID && !m_slots[i].Comleated) {
				m_slots[i].Progress = 0;
			}
		}
	}

	/// <summary>
	/// Same as SetZeroProgressByName but matched on GroupID, so several slots can be reset by one
	/// call.
	/// </summary>
	public void SetZeroProgressByGroup(string objectiveGroup) {
		if (!GameInfo.GetInstance().IsSurvival || !MainThread.GetInstance().IsLevelPlaying) {
			return;
		}
		for (int i=0; i<m_slots.Length; i++) {
			if (m_slots[i] != null && m_slots[i].GroupID == objectiveGroup && !m_slots[i].Comleated) {
				m_slots[i].Progress = 0;
			}
		}
	}

	/// <summary>
	/// Without force, the change applies only while a survival level is playing and stays in memory
	/// until Save runs. With force, the mode check is skipped and both the slot map and the
	/// progress JSON are written at once.
	/// </summary>
	public void ChangeProgressByName(string objectiveID, float deltaProgress, bool force = false) {
		if (!force) {
			if (!GameInfo.GetInstance().IsSurvival || !MainThread.GetInstance().IsLevelPlaying) {
				return;
			}
		}
		for (int i=0; i<m_slots.Length; i++) {
			if (m_slots[i] != null && m_slots[i].ID == objectiveID && !m_slots[i].Comleated) {
				AddProgress(i, deltaProgress);
			}
		}
		if (force) {
			Save();
		}
	}

	/// <summary>
	/// Group variant of ChangeProgressByName; every unfinished slot in the group receives the full
	/// delta.
	/// </summary>
	public void ChangeProgressByGroup(string objectiveGroup, float deltaProgress, bool force = false) {
		if (!force) {
			if (!GameInfo.GetInstance().IsSurvival || !MainThread.GetInstance().IsLevelPlaying) {
				return;
			}
		}
		for (int i=0; i<m_slots.Length; i++) {
			if (m_slots[i] != null && m_slots[i].GroupID == objectiveGroup && !m_slots[i].Comleated) {
				AddProgress(i, deltaProgress);
			}
		}
		if (force) {
			Save();
		}
	}

	/// <summary>
	/// Callers pass only unfinished slots, so listeners hear about an objective once: on the delta
	/// that makes Comleated true. The UI flash happens on every call, whether or not the objective
	/// completes.
	/// </summary>
	void AddProgress(int slotId, float deltaProgress) {
		m_slots[slotId].Progress += deltaProgress;
		ObjectivesUI.Instance.Flash(slotId);
		if (m_slots[slotId].Comleated) {
			CompleateObjective(m_slots[slotId]);
		}
	}

	/// <summary>
	/// Notifies every registered listener in the order they were added.
	/// </summary>
	void CompleateObjective(Objective obj) {
		foreach (IObjectiveEvent listener in m_listeners) {
			listener.ObjectiveCompleated(obj);
		}
	}

	/// <summary>
	/// Charges the slot's Ransom through PurchaseForCoin, and nothing changes if the purchase
	/// fails. On success the objective is forced complete, its Difficult is added to mission stars
	/// and the progress JSON is saved. The award coins are not paid here and the slot is not
	/// refilled.
	/// </summary>
	public bool BuyObjectiveSlot(int slotId) {
		if (slotId < 0 || slotId >= m_slots.Length) {
			return false;
		}
		if (!GameInfo.PurchaseForCoin(m_slots[slotId].Ransom)) {
			return false;
		}
		m_slots[slotId].ForceSetComplete();
		GameInfo.MissionStars += m_slots[slotId].Difficult;
		SaveObjectives();
		return true;
	}

	/// <summary>
	/// Finds the slot by object reference; returns false when the object occupies no slot.
	/// </summary>
	public bool BuyObjectiveSlot(Objective ob) {
		for (int i=0; i<m_slots.Length; i++) {
			if (m_slots[i] == ob) {
				return BuyObjectiveSlot(i);
			}
		}
		return false;
	}

	/// <summary>
	/// Stores an ID only for unfinished slots and deletes the key for empty or completed ones.
	/// After a reload those slots stay null and LevelStart refills them.
	/// </summary>
	void SaveSlotsInfo() {
		for (int i=0; i<m_slots.Length; i++) {
			if (m_slots[i] != null && !m_slots[i].Comleated) {
				PlayerPrefsWrapper.SetString(SLOT_PREFIX + i, m_slots[i].ID);
			} else {
				PlayerPrefsWrapper.DeleteKey(SLOT_PREFIX + i);
			}
		}
	}

	/// <summary>
	/// Reverses SaveSlotsInfo. A missing key (null default) or an ID not found in the catalogue
	/// leaves the slot unchanged. A completed objective is placed but not marked active.
	/// </summary>
	void TryLoadSlots() {
		for (int i=0; i<m_slots.Length; i++) {
			string objectiveId = PlayerPrefsWrapper.GetString(SLOT_PREFIX + i, null);
			if (objectiveId != null) {
				Objective ob = null;
				foreach (Objective objective in m_objectives) {
					if (objective.ID == objectiveId) {
						ob = objective;
						break;
					}
				}
				if (ob != null) {
					m_slots[i] = ob;
					if (!m_slots[i].Comleated) {
						m_slots[i].Active = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Expects a JSON array of objects whose "i" field holds an objective ID, and hands each
	/// element to the matching objective's LoadProgressFromJSON. Entries with unknown IDs are
	/// skipped. Active flags are cleared on the objectives passed during each search, so
	/// TryLoadSlots must run afterwards to re-activate slotted ones.
	/// </summary>
	private void LoadProgress(string textJSON) {
		try {
			JSONObject json = new JSONObject(textJSON);
			json.type = JSONObject.Type.ARRAY;
			for (int i=0; i<json.list.Count; i++) {
				string oid = json[i].GetField("i").str;
				Objective ob = null;
				foreach (Objective objective in m_objectives) {
					objective.Active = false;
					if (objective.ID == oid) {
						ob = objective;
						break;
					}
				}
				if (ob != null) {
					ob.LoadProgressFromJSON(json[i]);
				}
			}
		} catch (UnityException e) {
			Debug.Log("exception in LoadProgress: " + e.StackTrace);
		}
	}

	/// <summary>
	/// The catalogue must exist before the saved progress is applied to it. An empty stored string
	/// means nothing was saved, and the catalogue keeps its built-in state.
	/// </summary>
	private void LoadOrRestoreObjectives() {
		RestoreObjectives();
		string textJSON = PlayerPrefsWrapper.GetString(OBJECTIVES_KEY, string.Empty);
		if (textJSON != string.Empty) {
			LoadProgress(textJSON);
		}
	}

	/// <summary>
	/// Returns early once filled, so repeated calls keep the in-memory progress instead of
	/// rebuilding it.
	/// </summary>
	private void RestoreObjectives() {
		if (m_objectives.Count > 0) {
			return;
		}
		// trial runBestRunnerHit
		m_objectives.Add(new Objective("1_1", "RunnerHit", string.Empty, "Jump on Runner %n% times in a run", 0, 5, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.Runners, -1));
		m_objectives.Add(new Objective("1_2", "RunnerHit", string.Empty, "Jump on Runner %n% times in a run", 0, 15, new string[]{ "1_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.Runners, -1));
		m_objectives.Add(new Objective("1_3", "RunnerHit", string.Empty, "Jump on Runner %n% times in a run", 0, 30, new string[]{ "1_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.Runners, -1));
		m_objectives.Add(new Objective("1_4", "RunnerHit", string.Empty, "Jump on Runner %n% times in a run", 0, 60, new string[]{ "1_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.Runners, -1));
		m_objectives.Add(new Objective("2_1", "RunnerHit", string.Empty, "Jump on Runner %n% times", 0, 25, new string[]{}, awardHit[0], ransomHit[0], true, false, false, 1, IconType.Runners, -1));
		m_objectives.Add(new Objective("2_2", "RunnerHit", string.Empty, "Jump on Runner %n% times", 0, 50, new string[]{ "2_1" }, awardHit[1], ransomHit[1], true, false, false, 2, IconType.Runners, -1));
		m_objectives.Add(new Objective("2_3", "RunnerHit", string.Empty, "Jump on Runner %n% times", 0, 250, new string[]{ "2_2" }, awardHit[2], ransomHit[2], true, false, false, 3, IconType.Runners, -1));
		m_objectives.Add(new Objective("2_4", "RunnerHit", string.Empty, "Jump on Runner %n% times", 0, 375, new string[]{ "2_3" }, awardHit[3], ransomHit[3], true, true, false, 4, IconType.Runners, -1));
		// trial sheepHit
		m_objectives.Add(new Objective("3_1", "SheepHit", string.Empty, "Jump on Sheep %n% times in a run", 0, 3, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.Sheeps, -1));
		m_objectives.Add(new Objective("3_2", "SheepHit", string.Empty, "Jump on Sheep %n% times in a run", 0, 5, new string[]{ "3_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.Sheeps, -1));
		m_objectives.Add(new Objective("3_3", "SheepHit", string.Empty, "Jump on Sheep %n% times in a run", 0, 10, new string[]{ "3_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.Sheeps, -1));
		m_objectives.Add(new Objective("3_4", "SheepHit", string.Empty, "Jump on Sheep %n% times in a run", 0, 25, new string[]{ "3_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.Sheeps, -1));
		m_objectives.Add(new Objective("4_1", "SheepHit", string.Empty, "Jump on Sheep %n% times", 0, 15, new string[]{}, awardHit[0], ransomHit[0], true, false, false, 1, IconType.Sheeps, -1));
		m_objectives.Add(new Objective("4_2", "SheepHit", string.Empty, "Jump on %n% times", 0, 25, new string[]{ "4_1" }, awardHit[1], ransomHit[1], true, false, false, 2, IconType.Sheeps, -1));
		m_objectives.Add(new Objective("4_3", "SheepHit", string.Empty, "Jump on Sheep %n% times", 0, 75, new string[]{ "4_2" }, awardHit[2], ransomHit[2], true, false, false, 3, IconType.Sheeps, -1));
		m_objectives.Add(new Objective("4_4", "SheepHit", string.Empty, "Jump on Sheep %n% times", 0, 100, new string[]{ "4_3" }, awardHit[3], ransomHit[3], true, true, false, 4, IconType.Sheeps, -1));
		// trial barrierHit
		m_objectives.Add(new Objective("5_1", "BarrierHit", string.Empty, "Knock over %n% Barrier in a run", 0, 1, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.Barriers, -1));
		m_objectives.Add(new Objective("5_2", "BarrierHit", string.Empty, "Knock over %n% Barriers in a run", 0, 5, new string[]{ "5_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.Barriers, -1));
		m_objectives.Add(new Objective("5_3", "BarrierHit", string.Empty, "Knock over %n% Barriers in a run", 0, 10, new string[]{ "5_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.Barriers, -1));
		m_objectives.Add(new Objective("5_4", "BarrierHit", string.Empty, "Knock over %n% Barriers in a run", 0, 15, new string[]{ "5_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.Barriers, -1));
		m_objectives.Add(new Objective("6_1", "BarrierHit", string.Empty, "Knock over %n% Barriers", 0, 5, new string[]{}, awardHit[0], ransomHit[0], true, false, false, 1, IconType.Barriers, -1));
		m_objectives.Add(new Objective("6_2", "BarrierHit", string.Empty, "Knock over %n% Barriers", 0, 15, new string[]{ "6_1" }, awardHit[1], ransomHit[1], true, false, false, 2, IconType.Barriers, -1));
		m_objectives.Add(new Objective("6_3", "BarrierHit", string.Empty, "Knock over %n% Barrierss", 0, 40, new string[]{ "6_2" }, awardHit[2], ransomHit[2], true, false, false, 3, IconType.Barriers, -1));
		m_objectives.Add(new Objective("6_4", "BarrierHit", string.Empty, "Knock over %n% Barriers", 0, 75, new string[]{ "6_3" }, awardHit[3], ransomHit[3], true, true, false, 4, IconType.Barriers, -1));
		// trial weigtlifyterHit
		m_objectives.Add(new Objective("7_1", "PowerLifterHit", string.Empty, "Jump on Weightlifter %n% times in a run", 0, 3, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.PowerLifters, -1));
		m_objectives.Add(new Objective("7_2", "PowerLifterHit", string.Empty, "Jump on Weightlifter %n% times in a run", 0, 6, new string[]{ "7_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.PowerLifters, -1));
		m_objectives.Add(new Objective("7_3", "PowerLifterHit", string.Empty, "Jump on Weightlifter %n% times in a run", 0, 10, new string[]{ "7_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.PowerLifters, -1));
		m_objectives.Add(new Objective("7_4", "PowerLifterHit", string.Empty, "Jump on Weightlifter %n% times in a run", 0, 20, new string[]{ "7_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.PowerLifters, -1));
		m_objectives.Add(new Objective("8_1", "PowerLifterHit", string.Empty, "Jump on Weightlifter %n% times", 0, 7, new string[]{}, awardHit[0], ransomHit[0], true, false, false, 1, IconType.PowerLifters, -1));
		m_objectives.Add(new Objective("8_2", "PowerLifterHit", string.Empty, "Jump on Weightlifter %n% times", 0, 15, new string[]{ "8_1" }, awardHit[1], ransomHit[1], true, false, false, 2, IconType.PowerLifters, -1));
		m_objectives.Add(new Objective("8_3", "PowerLifterHit", string.Empty, "Jump on Weightlifter %n% times", 0, 40, new string[]{ "8_2" }, awardHit[2], ransomHit[2], true, false, false, 3, IconType.PowerLifters, -1));
		m_objectives.Add(new Objective("8_4", "PowerLifterHit", string.Empty, "Jump on Weightlifter %n% times", 0, 100, new string[]{ "8_3" }, awardHit[3], ransomHit[3], true, true, false, 4, IconType.PowerLifters, -1));
		// trial roperHit
		m_objectives.Add(new Objective("9_1", "RoperHit", string.Empty, "Jump on Rope pullers %n% times in a run", 0, 2, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.Ropers, -1));
		m_objectives.Add(new Objective("9_2", "RoperHit", string.Empty, "Jump on Rope pullers %n% times in a run", 0, 5, new string[]{ "9_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.Ropers, -1));
		m_objectives.Add(new Objective("9_3", "RoperHit", string.Empty, "Jump on Rope pullers %n% times in a run", 0, 10, new string[]{ "9_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.Ropers, -1));
		m_objectives.Add(new Objective("9_4", "RoperHit", string.Empty, "Jump on Rope pullers %n% times in a run", 0, 17, new string[]{ "9_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.Ropers, -1));
		m_objectives.Add(new Objective("a_1", "RoperHit", string.Empty, "Jump on Rope pullers %n% times", 0, 7, new string[]{}, awardHit[0], ransomHit[0], true, false, false, 1, IconType.Ropers, -1));
		m_objectives.Add(new Objective("a_2", "RoperHit", string.Empty, "Jump on Rope pullers %n% times", 0, 15, new string[]{ "a_1" }, awardHit[1], ransomHit[1], true, false, false, 2, IconType.Ropers, -1));
		m_objectives.Add(new Objective("a_3", "RoperHit", string.Empty, "Jump on Rope pullers %n% times", 0, 30, new string[]{ "a_2" }, awardHit[2], ransomHit[2], true, false, false, 3, IconType.Ropers, -1));
		m_objectives.Add(new Objective("a_4", "RoperHit", string.Empty, "Jump on Rope pullers %n% times", 0, 50, new string[]{ "a_3" }, awardHit[3], ransomHit[3], true, true, false, 4, IconType.Ropers, -1));
		// trial bullmanHit
		m_objectives.Add(new Objective("b_1", "BullmanHit", string.Empty, "Jump on Bull Man %n% times in a run", 0, 1, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.BullMans, -1));
		m_objectives.Add(new Objective("b_2", "BullmanHit", string.Empty, "Jump on Bull Man %n% times in a run", 0, 3, new string[]{ "b_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.BullMans, -1));
		m_objectives.Add(new Objective("b_3", "BullmanHit", string.Empty, "Jump on Bull Man %n% times in a run", 0, 7, new string[]{ "b_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.BullMans, -1));
		m_objectives.Add(new Objective("b_4", "BullmanHit", string.Empty, "Jump on Bull Man %n% times in a run", 0, 10, new string[]{ "b_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.BullMans, -1));
		m_objectives.Add(new Objective("c_1", "BullmanHit", string.Empty, "Jump on Bull Man %n% times", 0, 5, new string[]{}, awardHit[0], ransomHit[0], true, false, false, 1, IconType.BullMans, -1));
		m_objectives.Add(new Objective("c_2", "BullmanHit", string.Empty, "Jump on Bull Man %n% times", 0, 15, new string[]{ "c_1" }, awardHit[1], ransomHit[1], true, false, false, 2, IconType.BullMans, -1));
		m_objectives.Add(new Objective("c_3", "BullmanHit", string.Empty, "Jump on Bull Man %n% times", 0, 30, new string[]{ "c_2" }, awardHit[2], ransomHit[2], true, false, false, 3, IconType.BullMans, -1));
		m_objectives.Add(new Objective("c_4", "BullmanHit", string.Empty, "Jump on Bull Man %n% times", 0, 50, new string[]{ "c_3" }, awardHit[3], ransomHit[3], true, true, false, 4, IconType.BullMans, -1));
		// trial metr
		m_objectives.Add(new Objective("d_1", "DeathOnMeters", string.Empty, "Die between 300m and 400m", 0, 1, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.Death, -1));
		m_objectives.Add(new Objective("d_2", "DeathOnMeters", string.Empty, "Die between 1000m and 1100m", 0, 1, new string[]{ "d_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.Death, -1));
		m_objectives.Add(new Objective("d_3", "DeathOnMeters", string.Empty, "Die between 2000m and 2100m", 0, 1, new string[]{ "d_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.Death, -1));
		m_objectives.Add(new Objective("d_4", "DeathOnMeters", string.Empty, "Die between 3000m and 3100m", 0, 1, new string[]{ "d_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.Death, -1));
		// trial combo
		m_objectives.Add(new Objective("e_1", "Combo", string.Empty, "Make 4 combos", 0, 1, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.Combo, -1));
		m_objectives.Add(new Objective("e_2", "Combo", string.Empty, "Make 7 combos", 0, 1, new string[]{ "e_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.Combo, -1));
		m_objectives.Add(new Objective("e_3", "Combo", string.Empty, "Make 10 combos", 0, 1, new string[]{ "e_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.Combo, -1));
		m_objectives.Add(new Objective("e_4", "Combo", string.Empty, "Make 13 combos", 0, 1, new string[]{ "e_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.Combo, -1));
		// trial sheepCombo
		m_objectives.Add(new Objective("f_1", "ComboSheep", string.Empty, "Make 3 combos while riding a sheep", 0, 1, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.SheepCombo, -1));
		m_objectives.Add(new Objective("f_2", "ComboSheep", string.Empty, "Make 4 combos while riding a sheep", 0, 1, new string[]{ "f_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.SheepCombo, -1));
		m_objectives.Add(new Objective("f_3", "ComboSheep", string.Empty, "Make 6 combos while riding a sheep", 0, 1, new string[]{ "f_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.SheepCombo, -1));
		m_objectives.Add(new Objective("f_4", "ComboSheep", string.Empty, "Make 9 combos while riding a sheep", 0, 1, new string[]{ "f_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.SheepCombo, -1));
		// trial cloak
		m_objectives.Add(new Objective("g_2", "Cloak", string.Empty, "Get the cape twice in a run", 0, 2, new string[]{}, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.Cloak, -1));
		m_objectives.Add(new Objective("g_3", "Cloak", string.Empty, "Get the cape %n% times in a run", 0, 3, new string[]{ "g_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.Cloak, -1));
		m_objectives.Add(new Objective("g_4", "Cloak", string.Empty, "Get the cape %n% times in a run", 0, 5, new string[]{ "g_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.Cloak, -1));
		// classic cloak
		m_objectives.Add(new Objective("h_2", "Cloak", string.Empty, "Get the cape %n% times", 0, 5, new string[]{}, awardHit[1], ransomHit[1], true, false, false, 2, IconType.Cloak, -1));
		m_objectives.Add(new Objective("h_3", "Cloak", string.Empty, "Get the cape %n% times", 0, 10, new string[]{ "h_2" }, awardHit[2], ransomHit[2], true, false, false, 3, IconType.Cloak, -1));
		m_objectives.Add(new Objective("h_4", "Cloak", string.Empty, "Get the cape %n% times", 0, 15, new string[]{ "h_3" }, awardHit[3], ransomHit[3], true, true, false, 4, IconType.Cloak, -1));
		// trial coins
		m_objectives.Add(new Objective("i_1", "CoinsTrial", string.Empty, "Get %n% coins in a run", 0, 100, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.Coin, -1));
		m_objectives.Add(new Objective("i_2", "CoinsTrial", string.Empty, "Get %n% coins in a run", 0, 300, new string[]{ "i_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.Coin, -1));
		m_objectives.Add(new Objective("i_3", "CoinsTrial", string.Empty, "Get %n% coins in a run", 0, 1000, new string[]{ "i_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.Coin, -1));
		m_objectives.Add(new Objective("i_4", "CoinsTrial", string.Empty, "Get %n% coins in a run", 0, 3000, new string[]{ "i_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.Coin, -1));
		// trial catchHermes
		m_objectives.Add(new Objective("j_2", "HermesCatch", string.Empty, "Catch Hermes once in run", 0, 1, new string[]{}, awardHit[1], ransomHit[1], false, false, false, 2, IconType.HermesRun, -1));
		m_objectives.Add(new Objective("j_3", "HermesCatch", string.Empty, "Catch Hermes twice in run", 0, 2, new string[]{ "j_2" }, awardHit[2], ransomHit[2], false, false, false, 3, IconType.HermesRun, -1));
		m_objectives.Add(new Objective("j_4", "HermesCatch", string.Empty, "Catch Hermes %n% times in run", 0, 3, new string[]{ "j_3" }, awardHit[3], ransomHit[3], false, true, false, 4, IconType.HermesRun, -1));
		// classic chatchHermes
		m_objectives.Add(new Objective("k_3", "HermesCatch", string.Empty, "Catch Hermes %n% times", 0, 5, new string[]{}, awardHit[2], ransomHit[2], true, false, false, 3, IconType.HermesRun, -1));
		m_objectives.Add(new Objective("k_4", "HermesCatch", string.Empty, "Catch Hermes %n% times", 0, 10, new string[]{ "k_3" }, awardHit[3], ransomHit[3], true, true, false, 4, IconType.HermesRun, -1));
		// trial no damage on Hermes
		m_objectives.Add(new Objective("l_4", "WinHermesNoDamage", string.Empty, "Beat Hermes without receiving damage", 0, 1, new string[]{}, awardHit[3], ransomHit[3], false, true, false, 4, IconType.HermesFight, -1));
		// trial to beat Hermes
		m_objectives.Add(new Objective("m_3", "WinHermes", string.Empty, "Beat Hermes once in a run", 0, 1, new string[]{}, awardHit[2], ransomHit[2], false, false, false, 3, IconType.HermesFight, -1));
		m_objectives.Add(new Objective("m_4", "WinHermes", string.Empty, "Beat Hermes %n% times in a run", 0, 3, new string[]{ "m_3" }, awardHit[3], ransomHit[3], false, true, false, 4, IconType.HermesFight, -1));
		// classic to beat Hermes
		m_objectives.Add(new Objective("n_3", "WinHermes", string.Empty, "Beat Hermes %n% times", 0, 5, new string[]{}, awardHit[2], ransomHit[2], true, false, false, 3, IconType.HermesFight, -1));
		m_objectives.Add(new Objective("n_4", "WinHermes", string.Empty, "Beat Hermes %n% times", 0, 10, new string[]{ "n_3" }, awardHit[3], ransomHit[3], true, true, false, 4, IconType.HermesFight, -1));
		// trial sheepRun
		m_objectives.Add(new Objective("o_1", "SheepRunTrial", string.Empty, "Ride on Sheep %n%m in a row", 0, 100, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.SheepRider, -1));
		m_objectives.Add(new Objective("o_2", "SheepRunTrial", string.Empty, "Ride on Sheep %n%m in a row", 0, 250, new string[]{ "o_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.SheepRider, -1));
		m_objectives.Add(new Objective("o_3", "SheepRunTrial", string.Empty, "Ride on Sheep %n%m in a row", 0, 500, new string[]{ "o_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.SheepRider, -1));
		m_objectives.Add(new Objective("o_4", "SheepRunTrial", string.Empty, "Ride on Sheep %n%m in a row", 0, 1000, new string[]{ "o_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.SheepRider, -1));
		// classic sheepRun
		m_objectives.Add(new Objective("p_1", "SheepRun", string.Empty, "Ride on Sheep %n%m", 0, 500, new string[]{}, awardHit[0], ransomHit[0], true, false, false, 1, IconType.SheepRider, -1));
		m_objectives.Add(new Objective("p_2", "SheepRun", string.Empty, "Ride on Sheep %n%m", 0, 1500, new string[]{ "p_1" }, awardHit[1], ransomHit[1], true, false, false, 2, IconType.SheepRider, -1));
		m_objectives.Add(new Objective("p_3", "SheepRun", string.Empty, "Ride on Sheep %n%m", 0, 3000, new string[]{ "p_2" }, awardHit[2], ransomHit[2], true, false, false, 3, IconType.SheepRider, -1));
		m_objectives.Add(new Objective("p_4", "SheepRun", string.Empty, "Ride on Sheep %n%m", 0, 5000, new string[]{ "p_3" }, awardHit[3], ransomHit[3], true, true, false, 4, IconType.SheepRider, -1));
		// movement in the air
		m_objectives.Add(new Objective("r_1", "NoGround", string.Empty, "Fly %n%m without touching the ground", 0, 50, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.OffGround, -1));
		m_objectives.Add(new Objective("r_2", "NoGround", string.Empty, "Fly %n%m without touching the ground", 0, 150, new string[]{ "r_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.OffGround, -1));
		m_objectives.Add(new Objective("r_3", "NoGround", string.Empty, "Fly %n%m without touching the ground", 0, 300, new string[]{ "r_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.OffGround, -1));
		m_objectives.Add(new Objective("r_4", "NoGround", string.Empty, "Fly %n%m without touching the ground", 0, 500, new string[]{ "r_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.OffGround, -1));
		m_objectives.Add(new Objective("s_1", "NoGround", string.Empty, "Fly %n%m in a run", 0, 150, new string[]{}, awardHitTrial[0], ransomHitTrial[0], false, false, false, 1, IconType.OffGround, -1));
		m_objectives.Add(new Objective("s_2", "NoGround", string.Empty, "Fly %n%m in a run", 0, 300, new string[]{ "s_1" }, awardHitTrial[1], ransomHitTrial[1], false, false, false, 2, IconType.OffGround, -1));
		m_objectives.Add(new Objective("s_3", "NoGround", string.Empty, "Fly %n%m in a run", 0, 500, new string[]{ "s_2" }, awardHitTrial[2], ransomHitTrial[2], false, false, false, 3, IconType.OffGround, -1));
		m_objectives.Add(new Objective("s_4", "NoGround", string.Empty, "Fly %n%m in a run", 0, 1000, new string[]{ "s_3" }, awardHitTrial[3], ransomHitTrial[3], false, true, false, 4, IconType.OffGround, -1));
		m_objectives.Add(new Objective("t_1", "NoGround", string.Empty, "Fly %n%m", 0, 500, new string[]{}, awardHit[0], ransomHit[0], true, false, false, 1, IconType.OffGround, -1));
		m_objectives.Add(new Objective("t_2", "NoGround", string.Empty, "Fly %n%m", 0, 1000, new string[]{ "t_1" }, awardHit[1], ransomHit[1], true, false, false, 2, IconType.OffGround, -1));
		m_objectives.Add(new Objective("t_3", "NoGround", string.Empty, "Fly %n%m", 0, 3000, new string[]{ "t_2" }, awardHit[2], ransomHit[2], true, false, false, 3, IconType.OffGround, -1));
		m_objectives.Add(new Objective("t_4", "NoGround", string.Empty, "Fly %n%m", 0, 5000, new string[]{ "t_3" }, awardHit[3], ransomHit[3], true, true, false, 4, IconType.OffGround, -1));
	}

	/// <summary>
	/// There is no duplicate check; a listener added twice is notified twice.
	/// </summary>
	public void AddListener(IObjectiveEvent me) {
		m_listeners.Add(me);
	}

	/// <summary>
	/// Serializes every catalogue entry through SaveJSON into one array and replaces the stored
	/// value under OBJECTIVES_KEY.
	/// </summary>
	void SaveObjectives() {
		var allprogress = new JSONObject();
		allprogress.type = JSONObject.Type.ARRAY;
		foreach (Objective item in m_objectives) {
			allprogress.Add(item.SaveJSON());
		}
		PlayerPrefsWrapper.SetString(OBJECTIVES_KEY, allprogress.print());
	}

	/// <summary>
	/// Counts completed objectives across the whole catalogue, not just the slotted ones.
	/// </summary>
	public int GetCompletedObjectivesCount() {
		int res = 0;
		foreach (Objective item in m_objectives) {
			if (item.Comleated) {
				res++;
			}
		}
		return res;
	}

	/// <summary>
	/// Rebuilds progress from cloud data. Each objective becomes inactive unless it appears in
	/// active, in which case it takes that progress. The done list is applied second, so an ID in
	/// both lists ends inactive at ProgressMaxValue. Slots are not changed here; the result is
	/// saved as progress JSON.
	/// </summary>
	public void RestoreObjectivesFromCloud(string[] done, ActiveObjectiveMsg[] active) {
		RestoreObjectives();
		foreach (Objective ob in m_objectives) {
			ob.Active = false;
			for (int i=0; i<active.Length; i++) {
				if (active[i].objectiveCode == ob.ID) {
					ob.Active = true;
					ob.Progress = active[i].progress;
					break;
				}
			}
			for (int i=0; i<done.Length; i++) {
				if (done[i] == ob.ID) {
					ob.Active = false;
					ob.Progress = ob.ProgressMaxValue;
					break;
				}
			}
		}
		SaveObjectives();
	}

	/// <summary>
	/// Returns the IDs that RestoreObjectivesFromCloud expects as its done argument.
	/// </summary>
	public string[] SaveCompletedObjectivesToCloud() {
		List<string> res = new List<string>();
		foreach (Objective ob in m_objectives) {
			if (ob.Comleated) {
				res.Add(ob.ID);
			}
		}
		return res.ToArray();
	}

	/// <summary>
	/// Returns one message per active objective, matching the active argument of
	/// RestoreObjectivesFromCloud.
	/// </summary>
	public ActiveObjectiveMsg[] SaveActiveObjectivesToCloud() {
		List<ActiveObjectiveMsg> res = new List<ActiveObjectiveMsg>();
		foreach (Objective ob in m_objectives) {
			if (ob.Active) {
				res.Add(ob.SaveProgressToCloud());
			}
		}
		return res.ToArray();
	}

	/// <summary>
	/// Raw stored progress JSON, or an empty string when nothing was saved.
	/// </summary>
	public static string GetObjectives() {
		return PlayerPrefsWrapper.GetString(OBJECTIVES_KEY, string.Empty);
	}

	/// <summary>
	/// Replaces the stored JSON without touching the in-memory catalogue. The new text takes effect
	/// when LoadOrRestoreObjectives next reads it.
	/// </summary>
	public static void SetObjectives(string text) {
		PlayerPrefsWrapper.SetString(OBJECTIVES_KEY, text);
	}

	/// <summary>
	/// Every listed prerequisite must be completed. An ID not found in the catalogue does not
	/// block, and an empty list means the objective is available.
	/// </summary>
	private bool IsAvailable(Objective objective) {
		for (int i=0; i<objective.NeedCompleated.Length; i++) {
			Objective needed = null;
			// The scan has no break, so if two catalogue entries share an ID, the last one
			// decides.
			foreach(Objective check in m_objectives) {
				if (check.ID == objective.NeedCompleated[i]) {
					needed = check;
				}
			}
			if (needed != null && !needed.Comleated) {
				return false;
			}
		}
		return true;
	}
}
