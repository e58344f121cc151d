/*
 * Activates and plays a santa model when its state checker fires, and deactivates the model when
 * the animation cycle ends. OnEnable prepares the model and keeps it inactive. UpdateStateOperator
 * arms a single checker whose value is 25 more than the current run value and restarts the
 * operator. The checker event then shows and plays the model. The IMainThread hooks do nothing.
 */
using UnityEngine;

public class SantaScene : MonoBehaviour, IAnimEventListener, IStateCheckOperatorListener, IMainThread {
	[SerializeField]
	private ModelSheme santaScene;
	static string ANIM_NAME = "anim";

	void Awake() {
		StateCheckOpertator stateOperator = gameObject.GetComponent<StateCheckOpertator>();
		stateOperator.SetListener(this);
		stateOperator.SetCheckingType(StateCheckOpertator.CheckType.Forward);
	}
	
	// Use this for initialization
	void Start () {
		santaScene.AddCycleEvent(ANIM_NAME, this);
		MainThread.GetInstance().AddListener(this);
	}
	
	void OnEnable() {
		santaScene.Initialize();
		santaScene.gameObject.SetActiveRecursively(false);
	}

	void UpdateStateOperator() {
		StateCheckOpertator stateOperator = gameObject.GetComponent<StateCheckOpertator>();
		float run = GameInfo.GetInstance().GetRun();
		// For example, a run of 100 gives a checker value of 125.
		float meter = run + 25f;
		SateChekerMeterTime[] checkers = new SateChekerMeterTime[] {
			new SateChekerMeterTime(1, meter, -1)
		};
		stateOperator.SetStateCheckers(checkers);
		stateOperator.Restart();
	}
	
	// IStateCheckOperatorListener impl
	public void IStateCheckerEvent(AStateChecker checker) {
		santaScene.gameObject.SetActiveRecursively(true);
		santaScene.Play();
	}
	
	// IAnimEventListener impl
	public void AnimEvent(string eventName, ModelSheme mdScheme) {
	}
	
	public void AnimCycleEvent(string animName, ModelSheme mdScheme) {
		santaScene.gameObject.SetActiveRecursively(false);
	}
	
	// IMainThread impl
	public void LevelStart() {
	}
	
	public void LevelEnd() {
	}
		
	public void PlayerDeath() {
	}
		
	public void PlayerFinish() { 
	}
	
	public void PlayerDeathStart() {
	}
}
